/*
 * Writes one line per level through a logger and checks where each lands. Info and warning lines
 * go to separate files, errors go to their own file, and the debug file gets the info and error
 * lines too. It then saves a copy of the warning file and clears it, and warnings written after
 * that still arrive.
 */
using System.IO;
using com.mivenia.framework.common.logging;
using Xunit;

namespace FastForward.Tests.Common
{
	public class LoggingTests
	{
		/// <summary>
		/// Shares read and write access so the read works while the logger may still hold the file
		/// open for writing.
		/// </summary>
		private static string Read(string file)
		{
			using (var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (var reader = new StreamReader(stream))
			{
				return reader.ReadToEnd();
			}
		}

		[Fact]
		public void EachLevelLandsInItsFile_ClearEmptiesAndSaveCopies()
		{
			ILog log = LogManager.GetLogger(typeof(LoggingTests));
			log.Info("info-line");
			log.Warn("warn-line");
			log.Error("error-line");

			Assert.Contains("info-line", Read(LogManager.InfoFile));
			Assert.DoesNotContain("warn-line", Read(LogManager.InfoFile));
			Assert.Contains("warn-line", Read(LogManager.WarningFile));
			Assert.Contains("error-line", Read(LogManager.ErrorFile));
			string debug = Read(LogManager.DebugFile);
			Assert.Contains("info-line", debug);
			Assert.Contains("error-line", debug);

			string saved = LogManager.SaveWarning(Path.GetTempPath());
			Assert.Contains("warn-line", File.ReadAllText(saved));

			LogManager.ClearWarning();
			Assert.DoesNotContain("warn-line", Read(LogManager.WarningFile));
			log.Warn("after-clear");
			Assert.Contains("after-clear", Read(LogManager.WarningFile));
		}
	}
}
