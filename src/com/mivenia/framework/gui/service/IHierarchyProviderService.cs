namespace com.mivenia.framework.gui.service {
	/// <summary>
	/// A hierarchy provider offered as application service.
	/// </summary>
	public interface IHierarchyProviderService : IHierarchyProvider, IApplicationService {
	}
}
