/*
 * Supplies the application's standard error, warning, info and question graphics as icons and
 * images, plus any other entry looked up by key, all drawn from two ImageLists passed in at
 * construction. The public service forwards every call to a private Images holder, which keeps
 * both lists. That holder loads the eight standard graphics once in its constructor and caches
 * them, so the standard properties hand out the same objects on every call. Lookups by key instead
 * build a new object each time.
 */
using System.Drawing;
using System.Windows.Forms;
namespace com.mivenia.framework.gui.service
{
	public class ImageService: IImageService
	{
		/*++++++++++++++++++++++++++++++++++++++++++++++
		| Data
		--------------------------------*/
		private Images _myImages;

		/// <summary>
		/// Both lists must already hold their entries when this runs, because all eight standard
		/// graphics are loaded here at once.
		/// </summary>
		public ImageService(ImageList lstIcons, ImageList lstBitmaps)
		{
			_myImages = new Images(lstIcons,lstBitmaps);
		}
		public Icon ErrorIcon
		{
			get
			{
				return _myImages.ErrorIcon;
			}
		}
		public Image ErrorImage
		{
			get
			{
				return _myImages.ErrorImage;
			}
		}
		public Icon WarningIcon
		{
			get
			{
				return _myImages.WarningIcon;
			}
		}
		public Image WarningImage
		{
			get
			{
				return _myImages.WarningImage;
			}
		}
		public Icon InfoIcon
		{
			get
			{
				return _myImages.InfoIcon;
			}
		}
		public Image InfoImage
		{
			get
			{
				return _myImages.InfoImage;
			}
		}
		public Icon QuestionIcon
		{
			get
			{
				return _myImages.QuestionIcon;
			}
		}
		public Image QuestionImage
		{
			get
			{
				return _myImages.QuestionImage;
			}
		}

		/// <summary>
		/// Unlike the cached standard properties, each call returns a new Bitmap copy of the entry
		/// in the bitmap list.
		/// </summary>
		public Image GetImage(string fileName)
		{
			return _myImages.GetImage(fileName);
		}
		/// <summary>
		/// Reads the icon list rather than the bitmap list, converting the entry to an Icon on
		/// every call.
		/// </summary>
		public Icon GetIcon(string fileName)
		{
			return _myImages.GetIcon(fileName);
		}

		#region Images
		private class Images
		{
			private ImageList _lstImages_Icons;
			private ImageList _lstImages_Bitmaps;
			
			private Icon _ErrorIcon;
			private Icon _WarningIcon;
			private Icon _InfoIcon;
			private Icon _QuestionIcon;

			private Image _ErrorImage;
			private Image _WarningImage;
			private Image _InfoImage;
			private Image _QuestionImage;

			/// <summary>
			/// Keys ending in .ico are read from the icon list and keys ending in .png from the
			/// bitmap list. Each key must be present, or building the Bitmap fails and so does the
			/// whole service.
			/// </summary>
			public Images(ImageList lstIcons, ImageList lstBitmaps)
			{
				_lstImages_Icons = lstIcons;
				_lstImages_Bitmaps = lstBitmaps;

				_ErrorIcon		= LoadIcon("Error.ico");
				_WarningIcon	= LoadIcon("Warning.ico");
				_InfoIcon		= LoadIcon("Info.ico");
				_QuestionIcon	= LoadIcon("Question.ico");

				_ErrorImage		= LoadBitmap("Error.png");
				_WarningImage	= LoadBitmap("Warning.png");
				_InfoImage		= LoadBitmap("Info.png");
				_QuestionImage	= LoadBitmap("Question.png");
			}
			public Image GetImage(string fileName)
			{
				return new Bitmap(_lstImages_Bitmaps.Images[fileName]);
			}
			public Icon GetIcon(string fileName)
			{
				return ToIcon(new Bitmap(_lstImages_Icons.Images[fileName]));
			}

			public Icon ErrorIcon
			{
				get
				{
					return _ErrorIcon;
				}
			}
			public Image ErrorImage
			{
				get
				{
					return _ErrorImage;
				}
			}
			public Icon WarningIcon
			{
				get
				{
					return _WarningIcon;
				}
			}
			public Image WarningImage
			{
				get
				{
					return _WarningImage;
				}
			}
			public Icon InfoIcon
			{
				get
				{
					return _InfoIcon;
				}
			}
			public Image InfoImage
			{
				get
				{
					return _InfoImage;
				}
			}
			public Icon QuestionIcon
			{
				get
				{
					return _QuestionIcon;
				}
			}
			public Image QuestionImage
			{
				get
				{
					return _QuestionImage;
				}
			}
			private Bitmap LoadBitmap(string fileName)
			{
				return new Bitmap(_lstImages_Bitmaps.Images[fileName]);
			}
			private Icon LoadIcon(string fileName)
			{
				return ToIcon(new Bitmap(_lstImages_Icons.Images[fileName]));
			}
			/// <summary>
			/// Turns the bitmap into a native icon handle and wraps that handle in an Icon.
			/// </summary>
			private Icon ToIcon(Bitmap img)
			{
				return Icon.FromHandle(img.GetHicon());
			}
		}
		#endregion
	}
	}
