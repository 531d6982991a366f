namespace com.mivenia.framework.gui {
	/// <summary>
	/// Marker interface of the services managed by the root and dialog service managers.
	/// </summary>
	public interface IApplicationService {
	}
}
