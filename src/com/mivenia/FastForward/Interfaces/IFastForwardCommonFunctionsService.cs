using com.mivenia.framework.gui;

namespace com.mivenia.FastForward.Interfaces {
	/// <summary>
	/// Functions the pages share, implemented by Services.FastForwardCommonFunctionsService.
	/// </summary>
	public interface IFastForwardCommonFunctionsService : IApplicationService {
		/// <summary>Warns when the licence is only temporary.</summary>
		/// <returns>true if the unlicensed (temporary) version is active</returns>
		bool IsTemporaryLicense();
	}
}
