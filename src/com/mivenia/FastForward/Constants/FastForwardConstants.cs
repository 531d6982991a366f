/*
 * Holds the fixed file names for suppressed messages and the export timestamp.
 */
namespace com.mivenia.FastForward.Constants
{
	public class FastForwardConstants
	{
		public const string FileNameSuppressedMessages = "FFSuppressedMessages.txt";
		public const string FileNameExportTimeStamp = "ff-timestamp.txt";

		public FastForwardConstants()
		{
		}
	}
}
