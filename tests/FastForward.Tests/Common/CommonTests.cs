/*
 * Exercises the shared helpers: zipping and unzipping files, stopping a zip through a cancelled
 * BackgroundWorker, encrypting a string with a password, and picking a free file name. Each test
 * works in its own random temporary folder created by NewDir.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using com.mivenia.framework.common;
using Xunit;
using Assert = Xunit.Assert;

namespace FastForward.Tests.Common
{
	public class CommonTests
	{
		private static string NewDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void ZippedFilesUnzipEqual()
		{
			string dir = NewDir();
			string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.bin");
			File.WriteAllText(a, "Grüße aus Outlook");
			// 5000 bytes that count from 0 to 255 over and over, because the cast to byte wraps;
			// for example, i = 256 gives 0.
			File.WriteAllBytes(b, Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray());
			string zip = Path.Combine(dir, "export.zip");

			Assert.True(Compressor.CompressFiles(new[] { a, b }, zip));
			// With both flags false, a second call onto the existing archive returns false, and
			// the extraction below still finds both files, so the first archive is left as it was.
			Assert.False(Compressor.CompressFiles(new[] { a }, zip, false, false));

			string outDir = NewDir();
			string[] extracted = Compressor.DecompressFile(zip, outDir);
			Assert.Equal(2, extracted.Length);
			Assert.Equal(File.ReadAllText(a), File.ReadAllText(Path.Combine(outDir, "a.txt")));
			Assert.Equal(File.ReadAllBytes(b), File.ReadAllBytes(Path.Combine(outDir, "b.bin")));
		}

		[Fact]
		public void CancelledZipStops()
		{
			string dir = NewDir();
			string a = Path.Combine(dir, "a.txt");
			File.WriteAllText(a, "x");
			var worker = new BackgroundWorker { WorkerSupportsCancellation = true };
			// Cancellation is requested before the call, so the compressor sees it at once, sets
			// e.Cancel and returns false, and the source file stays in place.
			worker.CancelAsync();
			var e = new DoWorkEventArgs(null);

			Assert.False(Compressor.CompressFiles(new[] { a }, Path.Combine(dir, "c.zip"), true, true, worker, e));
			Assert.True(e.Cancel);
			Assert.True(File.Exists(a));
		}

		[Fact]
		public void EncryptedStringDecryptsOnlyWithItsPassword()
		{
			string secret = Encrypter.EncryptString("Passwort für den Mailserver", "key");
			Assert.NotEqual("Passwort für den Mailserver", secret);
			Assert.Equal("Passwort für den Mailserver", Encrypter.DecryptString(secret, "key"));
			// Decrypting with the wrong password yields an empty string rather than an exception.
			Assert.Equal("", Encrypter.DecryptString(secret, "other"));
		}

		[Fact]
		public void UniqueFilenameNumbersAClash()
		{
			string dir = NewDir();
			// The name contains a colon and a slash, yet the result stays directly in dir, so
			// those characters do not act as path separators.
			string first = Io.UniqueFilename(dir, "Termin: A/B", ".ics");
			Assert.Equal(dir, Path.GetDirectoryName(first));
			File.WriteAllText(first, "");
			string second = Io.UniqueFilename(dir, "Termin: A/B", ".ics");
			Assert.EndsWith("(1).ics", second);
		}
	}
}
