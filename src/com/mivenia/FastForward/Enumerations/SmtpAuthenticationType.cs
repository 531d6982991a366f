using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// How the program logs in at its mail server (the EASendMail SmtpAuthType of the same name).
	/// </summary>
	public class SmtpAuthenticationType : EnumWrapper<SmtpAuthenticationType.SmtpAuthentication>
	{
		public enum SmtpAuthentication
		{
			AuthAuto,
			AuthLogin,
			AuthCRAM5,
			AuthNTLM,
			AuthPlain,
			AuthMSN
		}

		public SmtpAuthenticationType()
		{
			Value = SmtpAuthentication.AuthAuto;
		}

		public SmtpAuthenticationType(string value) : this()
		{
			Text = value;
		}
	}
}
