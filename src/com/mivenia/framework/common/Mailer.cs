/*
 * The static settings hold for every send, so they must be filled before SendEmail runs. Each call
 * splits the attachment list once and then takes either the Outlook path, which returns early, or
 * the SMTP path. Neither path catches errors, and the success log is written only after the send
 * call returns.
 */
namespace com.mivenia.framework.common
{
	using System;
	using com.mivenia.framework.common.logging;
	using EASendMail;
	using Outlook = Microsoft.Office.Interop.Outlook;

	/// <summary>
	/// Sends the program's mails, either through the SMTP server that IEinstellungenDTOService.ConfigureMailer()
	/// set up, or through Outlook (<see cref="UseOutlook"/>). Failures are thrown to the caller.
	/// </summary>
	public static class Mailer
	{
		private static readonly ILog _logger = LogManager.GetLogger(typeof(Mailer));

		/// <summary>Separator of the file names in the attachments argument.</summary>
		public const char AttachmentSeparator = ';';

		/// <summary>
		/// When true, the SMTP and proxy settings and the from argument are not used.
		/// </summary>
		public static bool UseOutlook { get; set; }

		public static string Server { get; set; }

		public static int Port { get; set; }

		public static string User { get; set; }

		public static string Password { get; set; }

		public static SmtpAuthType AuthType { get; set; }

		public static SmtpConnectType ConnectType { get; set; }

		public static string ProxyServer { get; set; }

		public static int ProxyPort { get; set; }

		public static string ProxyUser { get; set; }

		public static string ProxyPassword { get; set; }

		public static SocksProxyProtocol ProxyProtocol { get; set; }

		/// <summary>
		/// Passed to the SMTP client only when non-empty.
		/// </summary>
		public static string LogFileName { get; set; }

		public static void SendEmail(string from, string to, string subject, string body)
		{
			SendEmail(from, to, subject, body, null);
		}

		/// <param name="attachments">file names separated by <see cref="AttachmentSeparator"/>; null or empty for none</param>
		public static void SendEmail(string from, string to, string subject, string body, string attachments)
		{
			using (LogManager.GetTracer(_logger))
			{
				// Empty entries are dropped. For example, "a.txt;;b.txt" yields two files.
				string[] files = string.IsNullOrEmpty(attachments) ? new string[0] : attachments.Split(new char[] { AttachmentSeparator }, StringSplitOptions.RemoveEmptyEntries);
				if (UseOutlook)
				{
					// Each call creates its own Outlook Application object, and the sender is
					// whatever account Outlook sends from.
					Outlook.MailItem outlookMail = (Outlook.MailItem)new Outlook.Application().CreateItem(Outlook.OlItemType.olMailItem);
					outlookMail.To = to;
					outlookMail.Subject = subject;
					outlookMail.Body = body;
					foreach (string file in files)
					{
						outlookMail.Attachments.Add(file);
					}
					outlookMail.Send();
					_logger.Info("Mail '" + subject + "' an " + to + " ueber Outlook gesendet");
					return;
				}

				// A new server object is built from the static settings on every call.
				SmtpServer server = new SmtpServer(Server, Port);
				server.User = User;
				server.Password = Password;
				server.AuthType = AuthType;
				server.ConnectType = ConnectType;
				// The SOCKS proxy settings are applied only when ProxyServer is non-empty.
				if (!string.IsNullOrEmpty(ProxyServer))
				{
					server.SocksProxyServer = ProxyServer;
					server.SocksProxyPort = ProxyPort;
					server.SocksProxyUser = ProxyUser;
					server.SocksProxyPassword = ProxyPassword;
					server.ProxyProtocol = ProxyProtocol;
				}

				SmtpMail mail = new SmtpMail("TryIt");
				mail.From = from;
				mail.To = new AddressCollection(to, true);
				mail.Subject = subject;
				mail.TextBody = body;
				foreach (string file in files)
				{
					mail.AddAttachment(file);
				}

				// A new client per call; its log file is set only when LogFileName is non-empty.
				SmtpClient client = new SmtpClient();
				if (!string.IsNullOrEmpty(LogFileName))
				{
					client.LogFileName = LogFileName;
				}
				// A failure here propagates, so the log line below is reached only after a
				// successful send.
				client.SendMail(server, mail);
				_logger.Info("Mail '" + subject + "' an " + to + " ueber " + Server + " gesendet");
			}
		}
	}
}
