using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// How the program connects to its mail server (the EASendMail SmtpConnectType of the same name).
	/// </summary>
	public class SMTPConnectType : EnumWrapper<SMTPConnectType.SMTPConnect>
	{
		public enum SMTPConnect
		{
			ConnectNormal,
			ConnectSSLAuto,
			ConnectSTARTTLS,
			ConnectDirectSSL
		}

		public SMTPConnectType()
		{
			Value = SMTPConnect.ConnectNormal;
		}

		public SMTPConnectType(string value) : this()
		{
			Text = value;
		}
	}
}
