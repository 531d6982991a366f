// Placeholder for the program's image resources: the designer's Resources.resx is not in the first commit,
// so each image a page names is a blank bitmap.
using System.Drawing;

namespace com.mivenia.FastForward.Properties
{
	internal static class Resources
	{
		private static Bitmap Blank()
		{
			return new Bitmap(16, 16);
		}

		internal static Bitmap Button_Play_24x24
		{
			get { return new Bitmap(24, 24); }
		}

		internal static Bitmap DeleteHS
		{
			get { return Blank(); }
		}

		internal static Bitmap FindHS
		{
			get { return Blank(); }
		}

		internal static Bitmap openfolderHS
		{
			get { return Blank(); }
		}

		internal static Bitmap Outlook
		{
			get { return Blank(); }
		}

		internal static Bitmap Refresh
		{
			get { return Blank(); }
		}

		internal static Bitmap saveHS
		{
			get { return Blank(); }
		}
	}
}
