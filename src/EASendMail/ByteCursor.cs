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
		public int Position;

		public ByteCursor(byte[] buffer, int current)
		{
			Buffer = buffer;
			Position = current;
		}

		public static implicit operator ByteCursor(byte[] buffer)
		{
			return new ByteCursor(buffer, 0);
		}

		public static implicit operator ByteCursor(string text)
		{
			return new ByteCursor(Latin1.GetBytes(text), 0);
		}

		/// <summary>bytes left from the position to the end</summary>
		public int Remaining { get { return Buffer.Length - Position; } }

		/// <summary>byte at the position, 0 outside the buffer</summary>
		public byte Current { get { return ByteAt(0); } }

		public byte ByteAt(int i)
		{
			int pos = Position + i;
			return (pos >= 0 && pos < Buffer.Length) ? Buffer[pos] : (byte)0;
		}

		public void SetByte(byte b)
		{
			Buffer[Position] = b;
		}

		public ByteCursor Copy()
		{
			return new ByteCursor(Buffer, Position);
		}

		public ByteCursor Offset(int n)
		{
			return new ByteCursor(Buffer, Position + n);
		}

		/// <summary>cursor at the blank line that ends the header block, or null</summary>
		public ByteCursor HeaderEnd()
		{
			if (Compare(this, "\r\n", 2) == 0)
				return Copy();
			ByteCursor end = Find(this, "\r\n\r\n");
			return end == null ? null : Advance(end, 2);
		}

		/// <summary>cursor at the body after the blank line, or null</summary>
		public ByteCursor Body()
		{
			ByteCursor blank = HeaderEnd();
			return blank == null ? null : Advance(blank, 2);
		}

		/// <summary>cursor at the start of the next line, or null at the end</summary>
		public ByteCursor NextLine()
		{
			ByteCursor lf = IndexOf(10);
			if (lf == null || lf.Position + 1 >= Buffer.Length)
				return null;
			return Next(lf);
		}

		public ByteCursor IndexOf(byte b)
		{
			int pos = Position < Buffer.Length ? Array.IndexOf(Buffer, b, Position) : -1;
			return pos == -1 ? null : new ByteCursor(Buffer, pos);
		}

		public ByteCursor IndexOfAny(string chars)
		{
			for (int pos = Position; pos < Buffer.Length; pos++)
			{
				if (chars.IndexOf((char)Buffer[pos]) != -1)
					return new ByteCursor(Buffer, pos);
			}
			return null;
		}

		public string ToString(int len)
		{
			return Latin1.GetString(Buffer, Position, Math.Max(0, Math.Min(len, Remaining)));
		}

		public override string ToString()
		{
			return ToString(Remaining);
		}

		public static ByteCursor Advance(ByteCursor c, int n)
		{
			c.Position += n;
			return c;
		}

		public static ByteCursor Next(ByteCursor c) { return Advance(c, 1); }
		public static ByteCursor Previous(ByteCursor c) { return Advance(c, -1); }

		public static int Distance(ByteCursor a, ByteCursor b)
		{
			return a.Position - b.Position;
		}

		/// <summary>cursor at the first match of text from c on, or null</summary>
		public static ByteCursor Find(ByteCursor c, string text)
		{
			for (ByteCursor pos = c.Copy(); pos.Remaining >= text.Length; pos.Position++)
			{
				if (Compare(pos, text, text.Length) == 0)
					return pos;
			}
			return null;
		}

		/// <summary>compares n bytes at c with text, 0 when equal</summary>
		public static int Compare(ByteCursor c, string text, int n)
		{
			for (int i = 0; i < n; i++)
			{
				int diff = (i < c.Remaining ? c.ByteAt(i) : -1) - (i < text.Length ? text[i] : -1);
				if (diff != 0)
					return diff;
			}
			return 0;
		}

		/// <summary>compares n bytes at c with text ignoring case, 0 when equal</summary>
		public static int CompareIgnoreCase(ByteCursor c, string text, int n)
		{
			return string.Compare(c.ToString(n), 0, text, 0, n, StringComparison.OrdinalIgnoreCase);
		}
	}
}
