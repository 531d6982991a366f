using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace EASendMail
{
	/// <summary>
	/// Helpers to compose and parse mail: licence check, ids, RFC 2047 header text,
	/// header and parameter lookup, uudecode, file and path helpers.
	/// </summary>
	internal static class MailTools
	{
		/// <summary>line break of mail text</summary>
		public static readonly string CrLf = "\r\n";
		/// <summary>folding inserted into a header value</summary>
		public static readonly string HeaderFolding = "\r\n\t";

		private static readonly int s_seed = new Random().Next();
		private static int s_contentIdCount = 0;

		/// <summary>Licence check: no licence code is accepted.</summary>
		public static bool v(string code, string productId, bool allChecks)
		{
			return false;
		}

		/// <summary>Licence check: no licence code is accepted.</summary>
		public static bool v(string code, Type type)
		{
			return false;
		}

		/// <summary>Marker appended to the subject of an unlicensed mail.</summary>
		public static string v(string code)
		{
			return " (trial version)";
		}

		/// <summary>default HELO domain: the machine name</summary>
		public static string DefaultHeloDomain()
		{
			return Environment.MachineName;
		}

		/// <summary>default charset</summary>
		public static string DefaultCharset()
		{
			return "utf-8";
		}

		/// <summary>a message id "&lt;xxxxxxxx.xxxxxxxx@domain&gt;"</summary>
		public static string CreateMessageId(string domainOrAddress, MailStyle style, long ticks, int count)
		{
			string domain = domainOrAddress.Substring(domainOrAddress.LastIndexOf('@') + 1);
			if (domain.Length == 0)
				domain = DefaultHeloDomain();
			return string.Format("<{0:x8}.{1:x8}@{2}>", (uint)(ticks >> 16), (uint)(s_seed + count), domain);
		}

		/// <summary>a Content-ID for an embedded picture</summary>
		public static string CreateContentId(string host, MailStyle style, int index)
		{
			return string.Format("{0:x8}${1:x8}${2:x8}@{3}", index, Interlocked.Increment(ref s_contentIdCount), (uint)DateTime.Now.Ticks, host);
		}

		/// <summary>host name with only the characters a domain may hold</summary>
		public static string CleanHostName(string host)
		{
			host = Regex.Replace(host, "[^A-Za-z0-9.-]", "");
			return host.Length == 0 ? "host" : host;
		}

		/// <summary>kernel32 GetComputerNameW done in managed code</summary>
		public static bool GetComputerNameW(IntPtr buffer, ref uint size)
		{
			string name = Environment.MachineName;
			if ((name.Length + 1) * 2 > size)
			{
				size = (uint)name.Length + 1;
				return false;
			}
			Marshal.Copy((name + "\0").ToCharArray(), 0, buffer, name.Length + 1);
			size = (uint)name.Length;
			return true;
		}

		/// <summary>RFC 2047 header text: non-ASCII text becomes base64 encoded words</summary>
		public static string EncodeHeaderText(string text, string charset, HeaderEncodingType encodingType)
		{
			if (!Regex.IsMatch(text, "[^\t\x20-\x7e]"))
				return text;

			Encoding encoding = Encoding.GetEncoding(charset);
			StringBuilder sb = new StringBuilder();
			for (int start = 0; start < text.Length; )
			{
				int len = Math.Min(15, text.Length - start);
				if (len > 1 && char.IsHighSurrogate(text[start + len - 1]))
					len--;
				if (sb.Length > 0)
					sb.Append("\r\n ");
				sb.AppendFormat("=?{0}?B?{1}?=", charset, Convert.ToBase64String(encoding.GetBytes(text.Substring(start, len))));
				start += len;
			}
			return sb.ToString();
		}

		/// <summary>decodes RFC 2047 encoded words; other bytes are read in charset</summary>
		public static string DecodeHeaderText(ByteCursor encoded, string charset)
		{
			Encoding encoding = GetEncoding(charset, Encoding.UTF8);
			string text = encoded.ToString();
			StringBuilder sb = new StringBuilder();
			int pos = 0;
			foreach (Match m in Regex.Matches(text, @"=\?([^?*]+)[^?]*\?([bBqQ])\?([^?]*)\?="))
			{
				string between = text.Substring(pos, m.Index - pos);
				if (pos == 0 || between.Trim().Length > 0)
					sb.Append(encoding.GetString(ByteCursor.Latin1.GetBytes(between)));
				byte[] bytes;
				if (m.Groups[2].Value.ToUpper() == "B")
					bytes = Convert.FromBase64String(m.Groups[3].Value);
				else
					bytes = DecodeQuotedPrintable(ByteCursor.Latin1.GetBytes(m.Groups[3].Value), true);
				sb.Append(GetEncoding(m.Groups[1].Value, encoding).GetString(bytes));
				pos = m.Index + m.Length;
			}
			sb.Append(encoding.GetString(ByteCursor.Latin1.GetBytes(text.Substring(pos))));
			return sb.ToString();
		}

		/// <summary>finds header name in the header block at data; length reaches past it</summary>
		public static bool FindHeader(ByteCursor data, string name, ref string value, ref int start, ref int length)
		{
			value = "";
			string key = "", headerValue = "";
			int size, pos = 0;
			while ((size = ParseHeader(data.Offset(pos), ref key, ref headerValue)) > 0)
			{
				if (string.Compare(key, name, true) == 0)
				{
					value = headerValue;
					start = pos;
					length = pos + size;
					return true;
				}
				pos += size;
			}
			return false;
		}

		/// <summary>parses the header at data; false at the blank line that ends the headers</summary>
		public static bool ReadHeaderAt(ByteCursor data, ref string name, ref string value, int start, ref int length)
		{
			length = ParseHeader(data.Offset(start), ref name, ref value);
			return length > 0;
		}

		/// <summary>raw length of the (folded) header line at c, 0 at a blank line or the end</summary>
		private static int ParseHeader(ByteCursor c, ref string name, ref string value)
		{
			if (c.Remaining <= 0 || c.Current == '\r' || c.Current == '\n')
				return 0;
			byte[] buffer = c.Buffer;
			int end = c.Position;
			do
			{
				int lf = Array.IndexOf(buffer, (byte)'\n', end);
				end = lf == -1 ? buffer.Length : lf + 1;
			} while (end < buffer.Length && (buffer[end] == ' ' || buffer[end] == '\t'));

			string raw = c.ToString(end - c.Position);
			int colon = raw.IndexOf(':');
			name = colon == -1 ? "" : raw.Substring(0, colon).Trim();
			value = colon == -1 ? "" : raw.Substring(colon + 1).Replace("\r", "").Replace("\n", "").Trim();
			return end - c.Position;
		}

		/// <summary>main value of a header value such as "multipart/mixed; boundary=x"</summary>
		public static bool GetMainValue(ByteCursor value, ref string mainValue)
		{
			string text = value.ToString();
			int pos = text.IndexOf(';');
			string main = (pos == -1 ? text : text.Substring(0, pos)).Trim().Trim('"');
			if (main.Length == 0)
				return false;
			mainValue = main;
			return true;
		}

		/// <summary>parameter of a header value such as "multipart/mixed; boundary=x"</summary>
		public static bool GetParameter(ByteCursor value, string param, ref string paramValue)
		{
			Match m = Regex.Match(value.ToString(), "(?:^|[;\\s])" + Regex.Escape(param) + "\\s*=\\s*(\"[^\"]*\"|[^;\\s]*)", RegexOptions.IgnoreCase);
			if (!m.Success)
				return false;
			paramValue = m.Groups[1].Value.Trim('"');
			return true;
		}

		/// <summary>uudecodes len bytes; with output null it only counts the result</summary>
		public static int UuDecode(byte[] buffer, int offset, int length, ref byte[] output)
		{
			int size = 0;
			int end = offset + length;
			for (int pos = offset; pos < end; )
			{
				int lf = Array.IndexOf(buffer, (byte)'\n', pos, end - pos);
				int lineEnd = lf == -1 ? end : lf;
				int count = (buffer[pos] - 32) & 63;
				if (count == 0)
					break;
				for (int n = 0, i = pos + 1; n < count; n += 3, i += 4)
				{
					int c0 = UuChar(buffer, i, lineEnd), c1 = UuChar(buffer, i + 1, lineEnd);
					int c2 = UuChar(buffer, i + 2, lineEnd), c3 = UuChar(buffer, i + 3, lineEnd);
					int[] bytes = new int[] { c0 << 2 | c1 >> 4, c1 << 4 | c2 >> 2, c2 << 6 | c3 };
					for (int k = 0; k < 3 && n + k < count; k++, size++)
					{
						if (output != null)
							output[size] = (byte)bytes[k];
					}
				}
				pos = lineEnd + 1;
			}
			return size;
		}

		private static int UuChar(byte[] buffer, int i, int lineEnd)
		{
			return i < lineEnd ? (buffer[i] - 32) & 63 : 0;
		}

		/// <summary>quoted-printable decoding; in header words "_" stands for a space</summary>
		public static byte[] DecodeQuotedPrintable(byte[] data, bool header)
		{
			MemoryStream output = new MemoryStream(data.Length);
			for (int i = 0; i < data.Length; i++)
			{
				byte b = data[i];
				if (b == '=' && i + 1 < data.Length && (data[i + 1] == '\r' || data[i + 1] == '\n'))
				{
					i += (data[i + 1] == '\r' && i + 2 < data.Length && data[i + 2] == '\n') ? 2 : 1;
					continue;
				}
				int hex;
				if (b == '=' && i + 2 < data.Length && int.TryParse(ByteCursor.Latin1.GetString(data, i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out hex))
				{
					output.WriteByte((byte)hex);
					i += 2;
					continue;
				}
				output.WriteByte(header && b == '_' ? (byte)' ' : b);
			}
			return output.ToArray();
		}

		/// <summary>the file name of a path or URL, the key of an attachment</summary>
		public static string GetFileName(string url)
		{
			return url.Substring(url.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
		}

		/// <summary>full path of path relative to basePath (a folder or URL)</summary>
		public static string CombinePath(string path, string basePath)
		{
			if (basePath.Length == 0 || IsUrl(path) || Path.IsPathRooted(path))
				return path;
			if (IsUrl(basePath))
				return basePath.TrimEnd('/') + "/" + path;
			return Path.Combine(basePath, path);
		}

		/// <summary>text of a file or URL</summary>
		public static string ReadFile(string fileName, Encoding encoding)
		{
			if (IsUrl(fileName))
			{
				WebClient client = new WebClient();
				client.Encoding = encoding;
				return client.DownloadString(fileName);
			}
			return File.ReadAllText(fileName, encoding);
		}

		internal static bool IsUrl(string path)
		{
			return string.Compare(path, 0, "http", 0, 4, true) == 0;
		}

		private static Encoding GetEncoding(string charset, Encoding fallback)
		{
			try
			{
				return Encoding.GetEncoding(charset);
			}
			catch (Exception)
			{
				return fallback;
			}
		}
	}
}
