using System;

namespace EASendMail
{
	/// <summary>
	/// Protocol of the proxy server between the client and the SMTP server.
	/// </summary>
	public enum SocksProxyProtocol
	{
		Socks4,
		Socks5,
		Http
	}

	/// <summary>
	/// Clear text or SSL connection to the SMTP server.
	/// </summary>
	public enum SmtpConnectType
	{
		ConnectNormal,
		ConnectSSLAuto,
		ConnectSTARTTLS,
		ConnectDirectSSL
	}

	/// <summary>
	/// SMTP authentication mechanism.
	/// </summary>
	public enum SmtpAuthType
	{
		AuthAuto,
		AuthLogin,
		AuthCRAM5,
		AuthNTLM,
		AuthPlain,
		AuthMSN
	}

	/// <summary>
	/// Priority of the mail.
	/// </summary>
	public enum MailPriority
	{
		High,
		Normal,
		Low
	}

	/// <summary>
	/// Mail software whose header layout the mail follows.
	/// </summary>
	public enum MailStyle
	{
		EASendMailStyle,
		OutlookStyle,
		OutlookExpressStyle
	}

	/// <summary>
	/// Content-Transfer-Encoding of the body parts.
	/// </summary>
	public enum TransferEncodingType
	{
		EncodingQuotedPrintable,
		EncodingBase64
	}

	/// <summary>
	/// Encoding of non-ASCII header text.
	/// </summary>
	public enum HeaderEncodingType
	{
		EncodingAuto
	}

	/// <summary>
	/// Options of SmtpMail.ImportHtml and ImportHtmlBody.
	/// </summary>
	[Flags]
	public enum ImportHtmlBodyOptions
	{
		NoOptions = 0,
		ErrorThrowException = 1,
		ImportLocalPictures = 2,
		ImportHttpPictures = 4,
		ImportCss = 8
	}

	/// <summary>
	/// Options of SmtpMail.ImportTextBody.
	/// </summary>
	[Flags]
	public enum ImportTextBodyOptions
	{
		ConvertHtmlToText = 1
	}

	/// <summary>
	/// Content encryption algorithm of S/MIME.
	/// </summary>
	public enum EncryptionAlgorithmType
	{
		ENCRYPTION_ALGORITHM_RC2,
		ENCRYPTION_ALGORITHM_RC4,
		ENCRYPTION_ALGORITHM_DES,
		ENCRYPTION_ALGORITHM_3DES
	}
}
