/*
 * Loads an Image or Icon by file name, and exposes fixed error, warning, info and question
 * pictures, each as both an Icon and an Image.
 */
using System.Drawing;

namespace com.mivenia.framework.gui {
	public interface IImageService {
		Image GetImage(string fileName);
		Icon GetIcon(string fileName);

		Icon ErrorIcon { get; }
		Icon WarningIcon { get; }
		Icon InfoIcon { get; }
		Icon QuestionIcon { get; }

		Image ErrorImage { get; }
		Image WarningImage { get; }
		Image InfoImage { get; }
		Image QuestionImage { get; }
	}
}
