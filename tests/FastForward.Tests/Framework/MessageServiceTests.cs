/*
 * Checks the host's message service in two ways. A status bar message shows the resource text for
 * its key. An answer recorded as suppressed is stored to a file and loaded into a second host's
 * service, and there ShowQuestionBox returns it and the status bar echoes it.
 */
using System.IO;
using com.mivenia.framework.gui;
using com.mivenia.framework.gui.message;
using Xunit;

namespace FastForward.Tests.Framework
{
	[Collection("WinForms")]
	public class MessageServiceTests
	{
		[Fact]
		public void StatusBarShowsLabelsAndAStoredAnswerSuppressesTheQuestion()
		{
			// The finally block deletes this temporary file even when an assertion fails.
			string file = Path.GetTempFileName();
			try
			{
				using (GuiTestHost host = new GuiTestHost())
				{
					IMessageService messages = host.MessageService;
					messages.StatusbarMessage("Compress");
					Assert.Equal("Packe", host.Status.Text);

					messages.SuppressMessage("ERR_KONTAKT_HEADER", "ERR_KONTAKT_NO_LICENSEKEY", MessageResult.No);
					messages.StoreSuppressedMessages(file);
				}
				using (GuiTestHost host = new GuiTestHost())
				{
					IMessageService messages = host.MessageService;
					messages.LoadSuppressedMessages(file);
					Assert.Single(messages.SuppressedMessages);

					Assert.Equal(MessageResult.No, messages.ShowQuestionBox("ERR_KONTAKT_HEADER", "ERR_KONTAKT_NO_LICENSEKEY"));
					Assert.Equal("Es wurde kein Lizenzschlüssel erhalten.->No", host.Status.Text);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
