using System;
using System.IO;
using System.Net;
using System.Text;

namespace EASendMail
{
	/// <summary>
	/// A MIME part: its headers, its content (kept raw and encoded) and its child parts.
	/// </summary>
	public class MimePart
	{
		/// <summary>
		/// Constructor. The headers the mail writer replaces exist from the start, empty.
		/// </summary>
		public MimePart()
		{
			m_headers.Add("Content-Type", "");
			m_headers.Add("Content-Transfer-Encoding", "");
			m_headers.Add("Content-ID", "");
		}

		/// <summary>
		/// Headers of the part
		/// </summary>
		public HeaderCollection Headers
		{
			get
			{
				return m_headers;
			}
		}

		/// <summary>
		/// Child parts of a multipart part
		/// </summary>
		public MimePartCollection MimeParts
		{
			get
			{
				return m_mimeParts;
			}
		}

		/// <summary>
		/// Whether the part is body text and not an attachment
		/// </summary>
		public bool IsBodyText
		{
			get
			{
				return !(this is Attachment);
			}
		}

		/// <summary>
		/// File name, taken from Content-Disposition or Content-Type unless set
		/// </summary>
		public string Name
		{
			get
			{
				if (m_name.Length > 0)
					return m_name;
				string name = "";
				if (!MailTools.GetParameter(m_headers.GetValueOfKey("Content-Disposition"), "filename", ref name))
					MailTools.GetParameter(m_headers.GetValueOfKey("Content-Type"), "name", ref name);
				return MailTools.DecodeHeaderText(name, MailTools.DefaultCharset());
			}
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Content-ID without the angle brackets
		/// </summary>
		public string ContentID
		{
			get
			{
				return m_headers.GetValueOfKey("Content-ID").Trim('<', '>', ' ');
			}
			set
			{
				m_headers.ReplaceHeader("Content-ID", value.Length == 0 ? "" : "<" + value + ">");
			}
		}

		/// <summary>
		/// Boundary of a multipart part; sets Content-Type to the multipart type its children make
		/// </summary>
		public string Boundary
		{
			get
			{
				return m_boundary;
			}
			set
			{
				m_boundary = value;
				m_headers.ReplaceHeader("Content-Type", string.Format("multipart/{0};{1}boundary=\"{2}\"", MultipartType(), MailTools.HeaderFolding, value));
			}
		}

		private string MultipartType()
		{
			int count = m_mimeParts.Count;
			MimePart last = count > 0 ? m_mimeParts[count - 1] as MimePart : null;
			if (last is Attachment && string.Compare(last.Name, "smime.p7s", true) == 0)
				return "signed;\r\n\tprotocol=\"application/x-pkcs7-signature\";\r\n\tmicalg=md5";
			bool alternative = true, related = count > 1 && (m_mimeParts[0] as MimePart).IsBodyText;
			for (int i = 0; i < count; i++)
			{
				MimePart part = m_mimeParts[i] as MimePart;
				alternative = alternative && part.IsBodyText && part.ContentID.Length == 0;
				related = related && (i == 0 || part.ContentID.Length > 0);
			}
			return alternative ? "alternative" : related ? "related" : "mixed";
		}

		/// <summary>
		/// Sets the Content-Transfer-Encoding the content is written in
		/// </summary>
		public TransferEncodingType TransferEncoding
		{
			set
			{
				byte[] content = m_encodedContent == null ? m_content : UnencodeContent;
				m_headers.ReplaceHeader("Content-Transfer-Encoding", value == TransferEncodingType.EncodingBase64 ? "base64" : "quoted-printable");
				UnencodeContent = content;
			}
		}

		/// <summary>
		/// The decoded content
		/// </summary>
		public byte[] UnencodeContent
		{
			get
			{
				if (m_content != null)
					return m_content;
				if (m_encodedContent == null)
					return new byte[0];
				string encoding = m_headers.GetValueOfKey("Content-Transfer-Encoding").Trim().ToLower();
				if (encoding == "base64")
				{
					string text = ByteCursor.Latin1.GetString(m_encodedContent);
					return Convert.FromBase64String(System.Text.RegularExpressions.Regex.Replace(text, "[^A-Za-z0-9+/=]", ""));
				}
				if (encoding == "quoted-printable")
					return MailTools.DecodeQuotedPrintable(m_encodedContent, false);
				return m_encodedContent;
			}
			set
			{
				m_content = value;
				m_encodedContent = null;
			}
		}

		/// <summary>
		/// The content encoded as Content-Transfer-Encoding says, without a final line break
		/// </summary>
		public byte[] EncodedContent
		{
			get
			{
				if (m_encodedContent != null)
					return m_encodedContent;
				byte[] content = m_content == null ? new byte[0] : m_content;
				string encoding = m_headers.GetValueOfKey("Content-Transfer-Encoding").Trim().ToLower();
				if (encoding == "base64")
					m_encodedContent = Encoding.ASCII.GetBytes(Convert.ToBase64String(content, Base64FormattingOptions.InsertLineBreaks));
				else if (encoding == "quoted-printable")
					m_encodedContent = EncodeQuotedPrintable(content);
				else
					m_encodedContent = content;
				return m_encodedContent;
			}
		}

		/// <summary>
		/// Length of EncodedContent
		/// </summary>
		public int EncodedLength
		{
			get
			{
				return EncodedContent.Length;
			}
		}

		private static byte[] EncodeQuotedPrintable(byte[] content)
		{
			StringBuilder sb = new StringBuilder();
			int lineLength = 0;
			for (int i = 0; i < content.Length; i++)
			{
				byte b = content[i];
				if (b == '\r' && i + 1 < content.Length && content[i + 1] == '\n')
				{
					sb.Append("\r\n");
					lineLength = 0;
					i++;
					continue;
				}
				bool lineEnd = i + 1 == content.Length || content[i + 1] == '\r';
				string text = (b >= 33 && b <= 126 && b != '=') || ((b == ' ' || b == '\t') && !lineEnd) ? ((char)b).ToString() : string.Format("={0:X2}", b);
				if (lineLength + text.Length > 75)
				{
					sb.Append("=\r\n");
					lineLength = 0;
				}
				sb.Append(text);
				lineLength += text.Length;
			}
			return Encoding.ASCII.GetBytes(sb.ToString());
		}

		private HeaderCollection m_headers = new HeaderCollection();
		private MimePartCollection m_mimeParts = new MimePartCollection();
		private string m_name = "";
		private string m_boundary = "";
		private byte[] m_content = null;

		/// <summary>
		/// encoded content; the mail parser stores the body as it stands in the mail
		/// </summary>
		internal byte[] m_encodedContent = null;
	}

	/// <summary>
	/// An attachment of the mail, written in base64
	/// </summary>
	public class Attachment : MimePart
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public Attachment()
		{
			Headers.Add("Content-Disposition", "");
			Headers.Add("Content-Location", "");
			TransferEncoding = TransferEncodingType.EncodingBase64;
		}

		/// <summary>
		/// Charset of the file name
		/// </summary>
		public string Charset
		{
			get
			{
				return m_charset;
			}
			set
			{
				m_charset = value;
			}
		}

		/// <summary>
		/// Loads a file or URL as attachment
		/// </summary>
		public void Load(string fileName)
		{
			Load(fileName, MailTools.IsUrl(fileName) ? new WebClient().DownloadData(fileName) : File.ReadAllBytes(fileName));
		}

		/// <summary>
		/// Makes an attachment of the content under the file name
		/// </summary>
		public void Load(string fileName, byte[] content)
		{
			string name = MailTools.GetFileName(fileName);
			string encodedName = MailTools.EncodeHeaderText(name, m_charset, HeaderEncodingType.EncodingAuto);
			Name = name;
			Headers.ReplaceHeader("Content-Type", string.Format("{0};{1}name=\"{2}\"", ContentType(name), MailTools.HeaderFolding, encodedName));
			Headers.ReplaceHeader("Content-Disposition", string.Format("attachment;{0}filename=\"{1}\"", MailTools.HeaderFolding, encodedName));
			UnencodeContent = content;
		}

		private static string ContentType(string name)
		{
			switch (Path.GetExtension(name).ToLower())
			{
				case ".txt": case ".log": return "text/plain";
				case ".htm": case ".html": return "text/html";
				case ".css": return "text/css";
				case ".xml": return "text/xml";
				case ".gif": return "image/gif";
				case ".jpg": case ".jpeg": return "image/jpeg";
				case ".png": return "image/png";
				case ".bmp": return "image/bmp";
				case ".pdf": return "application/pdf";
				case ".zip": return "application/zip";
				default: return "application/octet-stream";
			}
		}

		private string m_charset = MailTools.DefaultCharset();
	}
}
