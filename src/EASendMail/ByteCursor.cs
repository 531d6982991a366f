using System;
using System.Text;

namespace EASendMail
{
	/// <summary>
	/// A position in a byte buffer, used to parse mail and proxy headers and to build
	/// socks packets. The static movers change the cursor passed in and return it.
	/// Bytes and strings convert one to one (Latin-1), so no byte is lost.
	/// </summary>
	internal class ByteCursor
	{
		internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

		public byte[] Buffer;
		public int m_iCurrent;

		public ByteCursor(byte[] buffer, int current)
		{
			Buffer = buffer;
			m_iCurrent = current;
		}

		public static implicit operator ByteCursor(byte[] buffer)
		{
			return new ByteCursor(buffer, 0);
		}

		public static implicit operator ByteCursor(string text)
		{
			return new ByteCursor(Latin1.GetBytes(text), 0);
		}

		/// <summary>absolute position in Buffer</summary>
		public int abs { get { return m_iCurrent; } }

		/// <summary>bytes left from the position to the end</summary>
		public int m_iLen { get { return Buffer.Length - m_iCurrent; } }
		public int abv { get { return m_iLen; } }

		/// <summary>byte at the position, 0 outside the buffer</summary>
		public byte m_btStart { get { return eq(0); } }
		public byte abt { get { return m_btStart; } }

		public byte eq(int i)
		{
			int pos = m_iCurrent + i;
			return (pos >= 0 && pos < Buffer.Length) ? Buffer[pos] : (byte)0;
		}

		public void SetByte(byte b)
		{
			Buffer[m_iCurrent] = b;
		}

		public ByteCursor Copy()
		{
			return new ByteCursor(Buffer, m_iCurrent);
		}

		public ByteCursor ew(int n)
		{
			return new ByteCursor(Buffer, m_iCurrent + n);
		}

		/// <summary>cursor at the blank line that ends the header block, or null</summary>
		public ByteCursor GetHeader()
		{
			if (ff(this, "\r\n", 2) == 0)
				return Copy();
			ByteCursor end = fg(this, "\r\n\r\n");
			return end == null ? null : MoveCurrent(end, 2);
		}
		public ByteCursor ez() { return GetHeader(); }

		/// <summary>cursor at the body after the blank line, or null</summary>
		public ByteCursor fa()
		{
			ByteCursor blank = GetHeader();
			return blank == null ? null : MoveCurrent(blank, 2);
		}

		/// <summary>cursor at the start of the next line, or null at the end</summary>
		public ByteCursor NextHeader()
		{
			ByteCursor lf = IndexOf(10);
			if (lf == null || lf.m_iCurrent + 1 >= Buffer.Length)
				return null;
			return IncVariable(lf);
		}
		public ByteCursor ex() { return NextHeader(); }

		public ByteCursor IndexOf(byte b)
		{
			int pos = m_iCurrent < Buffer.Length ? Array.IndexOf(Buffer, b, m_iCurrent) : -1;
			return pos == -1 ? null : new ByteCursor(Buffer, pos);
		}

		public ByteCursor IndexOfAny(string chars)
		{
			for (int pos = m_iCurrent; pos < Buffer.Length; pos++)
			{
				if (chars.IndexOf((char)Buffer[pos]) != -1)
					return new ByteCursor(Buffer, pos);
			}
			return null;
		}

		public string ToString(int len)
		{
			return Latin1.GetString(Buffer, m_iCurrent, Math.Max(0, Math.Min(len, m_iLen)));
		}

		public override string ToString()
		{
			return ToString(m_iLen);
		}

		public static ByteCursor MoveCurrent(ByteCursor c, int n)
		{
			c.m_iCurrent += n;
			return c;
		}
		public static ByteCursor et(ByteCursor c, int n) { return MoveCurrent(c, n); }

		public static ByteCursor IncVariable(ByteCursor c) { return MoveCurrent(c, 1); }
		public static ByteCursor er(ByteCursor c) { return MoveCurrent(c, 1); }
		public static ByteCursor eu(ByteCursor c) { return MoveCurrent(c, -1); }

		public static int GetHeaderLength(ByteCursor a, ByteCursor b)
		{
			return a.m_iCurrent - b.m_iCurrent;
		}
		public static int ev(ByteCursor a, ByteCursor b) { return GetHeaderLength(a, b); }

		/// <summary>cursor at the first match of text from c on, or null</summary>
		public static ByteCursor fg(ByteCursor c, string text)
		{
			for (ByteCursor pos = c.Copy(); pos.m_iLen >= text.Length; pos.m_iCurrent++)
			{
				if (ff(pos, text, text.Length) == 0)
					return pos;
			}
			return null;
		}

		/// <summary>compares n bytes at c with text, 0 when equal</summary>
		public static int ff(ByteCursor c, string text, int n)
		{
			for (int i = 0; i < n; i++)
			{
				int diff = (i < c.m_iLen ? c.eq(i) : -1) - (i < text.Length ? text[i] : -1);
				if (diff != 0)
					return diff;
			}
			return 0;
		}

		/// <summary>compares n bytes at c with text ignoring case, 0 when equal</summary>
		public static int fe(ByteCursor c, string text, int n)
		{
			return string.Compare(c.ToString(n), 0, text, 0, n, StringComparison.OrdinalIgnoreCase);
		}
	}
}
