/*
 * Tests the SMTP client against a listener on a local port. Each test builds mails with NewMail,
 * sends them through a server from Server, and reads back what arrived with Parse. It covers
 * bodies, headers and attachments, three login mechanisms, asynchronous and batch sending, saving
 * to a file, dot lines, code-only replies and a refused recipient. A received subject carries the
 * Marker suffix, so subject checks add it or strip it. xUnit builds a fresh instance per test, so
 * each test gets its own listener and attachment file, both removed by Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using EASendMail;
using Xunit;

namespace FastForward.Tests.EASendMail
{
	public class SmtpClientTests : IDisposable
	{
		private const string Marker = " (trial version)";
		private readonly SmtpListener m_listener = new SmtpListener();
		private readonly string m_file = Path.Combine(Path.GetTempPath(), "ff-anhang-" + Guid.NewGuid().ToString("N") + ".bin");
		/// <summary>
		/// 256 bytes, 0 through 255, so the attachment holds every byte value and any text
		/// conversion would show up.
		/// </summary>
		private readonly byte[] m_bytes = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();

		public SmtpClientTests()
		{
			File.WriteAllBytes(m_file, m_bytes);
		}

		public void Dispose()
		{
			m_listener.Dispose();
			File.Delete(m_file);
		}

		private SmtpMail NewMail(string subject, string text)
		{
			SmtpMail mail = new SmtpMail("TryIt");
			mail.From = new MailAddress("Absender", "from@example.test");
			mail.To.Add(new MailAddress("to@example.test"));
			mail.Subject = subject;
			mail.TextBody = text;
			return mail;
		}

		private SmtpServer Server(SmtpListener listener)
		{
			return new SmtpServer("127.0.0.1", listener.Port);
		}

		private static SmtpMail Parse(byte[] data)
		{
			SmtpMail mail = new SmtpMail("TryIt");
			mail.LoadMessage(data);
			return mail;
		}

		[Fact]
		public void SendMail_TextHtmlToCcAndAttachment_ArrivesIntact()
		{
			SmtpMail mail = NewMail("Grüße aus dem Büro", "Hallo,\r\nanbei die Datei.");
			// The quoted display name contains a comma that must not split the list, so two
			// recipients result; the Cc adds a third, giving the three addresses checked below.
			mail.To = new AddressCollection("\"Meier, Anna\" <anna@example.test>, bert@example.test", true);
			mail.Cc.Add(new MailAddress("Carla Müller", "carla@example.test"));
			mail.HtmlBody = "<p>Hallo,<br>anbei die Datei.</p>";
			mail.AddAttachment(m_file);

			new SmtpClient().SendMail(Server(m_listener), mail);

			SmtpListener.Message received = m_listener.Messages.Single();
			Assert.Equal("from@example.test", received.From);
			Assert.Equal(new[] { "anna@example.test", "bert@example.test", "carla@example.test" }, received.Recipients);
			SmtpMail parsed = Parse(received.Data);
			Assert.Equal("Grüße aus dem Büro" + Marker, parsed.Subject);
			Assert.Equal("Hallo,\r\nanbei die Datei.", parsed.TextBody);
			Assert.Equal("<p>Hallo,<br>anbei die Datei.</p>", parsed.HtmlBody);
			Assert.Equal("Meier, Anna", (parsed.To[0] as MailAddress).Name);
			Assert.Equal("carla@example.test", (parsed.Cc[0] as MailAddress).Address);
			// an encoded name stands without quotes (RFC 2047)
			Assert.Equal("Carla Müller", (parsed.Cc[0] as MailAddress).Name);
			Assert.DoesNotContain("\"=?", System.Text.Encoding.ASCII.GetString(received.Data));
			// Single proves that the text and HTML bodies are not listed among MimeParts, only the
			// attachment.
			MimePart attachment = parsed.MimeParts.Cast<MimePart>().Single();
			Assert.Equal(Path.GetFileName(m_file), attachment.Name);
			Assert.Equal(m_bytes, attachment.UnencodeContent);
		}

		[Theory]
		[InlineData(SmtpAuthType.AuthLogin, "LOGIN")]
		[InlineData(SmtpAuthType.AuthPlain, "PLAIN")]
		[InlineData(SmtpAuthType.AuthCRAM5, "CRAM-MD5")]
		public void SendMail_Auth_LogsInAndRefusesWrongPassword(SmtpAuthType authType, string mechanism)
		{
			using (SmtpListener listener = new SmtpListener("user@example.test", "geheim"))
			{
				SmtpServer server = Server(listener);
				server.User = "user@example.test";
				server.Password = "geheim";
				server.AuthType = authType;
				new SmtpClient().SendMail(server, NewMail("Anmeldung", "Text"));
				Assert.Equal(mechanism, listener.Messages.Single().Auth);

				// With a wrong password the server answers 535, the client throws, and no second
				// message is stored.
				server.Password = "falsch";
				SmtpServerException error = Assert.Throws<SmtpServerException>(() => new SmtpClient().SendMail(server, NewMail("Anmeldung", "Text")));
				Assert.Equal("535", error.ErrorCode);
				Assert.Single(listener.Messages);
			}
		}

		[Fact]
		public void BeginSendMail_CallsBackAndEndSendMailReportsTheError()
		{
			using (SmtpListener locked = new SmtpListener("user", "geheim"))
			{
				SmtpClient smtp = new SmtpClient();
				// One signal per callback, so the wait returns only after both sends have ended,
				// whether they succeeded or failed.
				CountdownEvent done = new CountdownEvent(2);
				SmtpClientAsyncResult ok = smtp.BeginSendMail(Server(m_listener), NewMail("Asynchron", "Text"), ar => done.Signal(), null);
				// This listener requires a login that the server object does not supply, so the
				// send is refused.
				SmtpClientAsyncResult failed = smtp.BeginSendMail(Server(locked), NewMail("Abgelehnt", "Text"), ar => done.Signal(), null);
				Assert.True(done.Wait(10000), "callbacks");

				smtp.EndSendMail(ok);
				Assert.Equal("Asynchron" + Marker, Parse(m_listener.Messages.Single().Data).Subject);
				// The error of a failed send is held until EndSendMail, which throws it.
				Assert.Throws<SmtpServerException>(() => smtp.EndSendMail(failed));
			}
		}

		[Fact]
		public void BatchSendMail_SendsEveryMailAndReportsEach()
		{
			SmtpMail[] mails = Enumerable.Range(1, 3).Select(i => NewMail("Stapel " + i, "Text")).ToArray();
			List<string> reported = new List<string>();
			SmtpClient smtp = new SmtpClient();
			// Runs once per mail: ep carries any send error, and the conversation text shows that
			// the DATA step ran.
			smtp.OnBatchSendMail += (object sender, SmtpServer server, SmtpMail mail, Exception ep, ref bool cancel) =>
			{
				Assert.Null(ep);
				Assert.Contains("DATA", (sender as SmtpClient).SmtpConversation);
				reported.Add(mail.Subject);
			};

			smtp.BatchSendMail(2, new[] { Server(m_listener) }, mails);

			// Mails may be reported and received in any order, so both lists are sorted before
			// comparing.
			Assert.Equal(new[] { "Stapel 1", "Stapel 2", "Stapel 3" }, reported.OrderBy(s => s));
			Assert.Equal(new[] { "Stapel 1", "Stapel 2", "Stapel 3" }, m_listener.Messages.Select(m => Parse(m.Data).Subject.Replace(Marker, "")).OrderBy(s => s));
			// mails made one after the other have their own Message-IDs
			Assert.Equal(3, m_listener.Messages.Select(m => System.Text.Encoding.ASCII.GetString(m.Data).Split('\n').Single(l => l.StartsWith("Message-ID:"))).Distinct().Count());
		}

		[Fact]
		public void SaveAs_LoadMessage_KeepsMailAndAttachment()
		{
			SmtpMail mail = NewMail("Gespeichert", "Zeile 1\r\nZeile 2");
			mail.AddAttachment(m_file);
			string eml = m_file + ".eml";
			try
			{
				// Saves to an .eml file and reads it back; the finally block removes the file even
				// when an assertion fails.
				mail.SaveAs(eml, true);
				SmtpMail loaded = new SmtpMail("TryIt");
				loaded.LoadMessage(eml);

				Assert.Equal("Gespeichert" + Marker, loaded.Subject);
				Assert.Equal("Zeile 1\r\nZeile 2", loaded.TextBody);
				Assert.Equal("from@example.test", loaded.From.Address);
				Assert.Equal(m_bytes, (loaded.MimeParts[0] as MimePart).UnencodeContent);
			}
			finally
			{
				File.Delete(eml);
			}
		}

		[Fact]
		public void SendMail_BodyLineOfASingleDot_ArrivesIntact()
		{
			// In SMTP, a line holding a single dot would end the message data unless escaped, so
			// the body must come back unchanged, including the line of two dots.
			new SmtpClient().SendMail(Server(m_listener), NewMail("Punkt", ".\r\nvor\r\n.\r\n..\r\nnach"));

			Assert.Equal(".\r\nvor\r\n.\r\n..\r\nnach", Parse(m_listener.Messages.Single().Data).TextBody);
		}

		[Fact]
		public void SendMail_ReplyOfTheCodeAlone_IsTaken()
		{
			// The listener now answers with the reply code and no text, and the client must still
			// accept each reply.
			m_listener.CodeOnlyReplies = true;
			new SmtpClient().SendMail(Server(m_listener), NewMail("Knapp", "Text"));
			Assert.Single(m_listener.Messages);
		}

		[Fact]
		public void SendMail_RefusedRecipient_KeepsItsError()
		{
			m_listener.RefusedRecipients.Add("weg@example.test");
			SmtpMail mail = NewMail("Teilweise", "Text");
			mail.To.Add(new MailAddress("weg@example.test"));
			SmtpClient smtp = new SmtpClient();
			// With this flag the send goes on past the refused recipient. The mail reaches the
			// accepted address, and the refused one is collected in RecipientsFailed with its
			// server error in Tag.
			smtp.RcptToErrorContinue = true;

			smtp.SendMail(Server(m_listener), mail);

			Assert.Equal(new[] { "to@example.test" }, m_listener.Messages.Single().Recipients);
			MailAddress failed = smtp.RecipientsFailed.Cast<MailAddress>().Single();
			Assert.Equal("weg@example.test", failed.Address);
			Assert.Equal("550", Assert.IsType<SmtpServerException>(failed.Tag).ErrorCode);
		}
	}
}
