using System.Drawing;

namespace com.mivenia.FastForward.Properties
{
	/// <summary>
	/// The program's images. The image files are lost: each is a blank placeholder.
	/// </summary>
	internal static class Resources
	{
		internal static Bitmap openfolderHS
		{
			get { return new Bitmap(16, 16); }
		}

		internal static Bitmap Outlook
		{
			get { return new Bitmap(16, 16); }
		}
	}
}
