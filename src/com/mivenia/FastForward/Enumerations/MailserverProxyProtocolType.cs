using com.mivenia.framework.gui.databinding;

namespace com.mivenia.FastForward.Enumerations
{
	/// <summary>
	/// The protocol of the proxy in front of the mail server (the EASendMail SocksProxyProtocol of the same name).
	/// </summary>
	public class MailserverProxyProtocolType : EnumWrapper<MailserverProxyProtocolType.MailserverProxyProtocol>
	{
		public enum MailserverProxyProtocol
		{
			Socks5,
			Socks4,
			Http
		}

		public MailserverProxyProtocolType()
		{
			Value = MailserverProxyProtocol.Socks5;
		}

		public MailserverProxyProtocolType(string value) : this()
		{
			Text = value;
		}
	}
}
