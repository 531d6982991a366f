using System;
using System.IO;
using System.Security.Cryptography;

namespace EASendMail
{
	/// <summary>
	/// The second part of SmtpClient: CRAM-MD5 digest and SMTP dot-stuffing.
	/// </summary>
	public partial class SmtpClient
	{
		/// <summary>
		/// CRAM-MD5 (RFC 2195): HMAC-MD5 of the challenge keyed with the password, into output
		/// </summary>
		private static void CramMD5(byte[] challenge, byte[] password, byte[] output)
		{
			byte[] digest = new HMACMD5(password).ComputeHash(challenge);
			System.Buffer.BlockCopy(digest, 0, output, 0, output.Length);
		}

		/// <summary>
		/// SMTP transparency (RFC 5321 4.5.2): a line of the data that starts with "." gets another "."
		/// </summary>
		private static byte[] StuffDots(byte[] data)
		{
			MemoryStream stuffed = new MemoryStream(data.Length + 64);
			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] == '.' && (i == 0 || data[i - 1] == '\n'))
					stuffed.WriteByte((byte)'.');
				stuffed.WriteByte(data[i]);
			}
			return stuffed.ToArray();
		}
	}
}
