using System;

namespace EASendMail
{
	/// <summary>
	/// internal stringbuilder
	/// </summary>
	internal class TextBuffer
	{
		//StringBuilder encapsulation
		protected System.Text.StringBuilder buffer = new System.Text.StringBuilder();

		public TextBuffer()
		{
		}

		/// <summary>
		/// Reports the zero-based index of the first occurrence of the specified 
		/// Unicode character in the StringBuilder
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(char value)
		{
			int nIndex = -1; 
			int nLength = buffer.Length;
			for(int i = 0; i < nLength; i++ )
			{
				if( value == buffer[i] )
				{
					nIndex = i;
					break;
				}
			}
			return nIndex;
		}

		/// <summary>
		/// Reports the zero-based index of the first occurrence of the specified 
		/// byte as a character
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(byte value)
		{
			return IndexOf(System.Convert.ToChar(value));
		}

		/// <summary>
		/// Reports the zero-based index of the last occurrence of the specified 
		/// Uincode character in the StringBuilder
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int LastIndexOf(char value)
		{
			int nIndex = -1;
			int nLength = buffer.Length;
			for( int i = (nLength-1); i >= 0; i-- )
			{
				if( value == buffer[i])
				{
					nIndex = i;
					break;
				}
			}
			return nIndex;
		}

		/// <summary>
		/// Reports the zero-based index of the last occurrence of the specified 
		/// byte as a character
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int LastIndexOf(byte value)
		{
			return LastIndexOf(System.Convert.ToChar(value));
		}

		/// <summary>
		/// Gets the length of the character
		/// </summary>
		/// <returns></returns>
		public int GetLength()
		{
			return buffer.Length;
		}

		/// <summary>
		/// remove all characters
		/// </summary>
		public void Clear()
		{
			buffer.Remove(0, buffer.Length);
		}

		public void RemoveRange(int startIndex, int length)
		{
			buffer.Remove(startIndex, length);
		}

		public void Insert(int index, string value)
		{
			buffer.Insert(index, value);
		}

		public void Insert(int index, char value)
		{
			buffer.Insert(index, value);
		}

		/// <summary>
		/// insert a byte as a character
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, byte value)
		{
			buffer.Insert(index, System.Convert.ToChar(value));
		}

		public void EnsureCapacity(int capacity)
		{
			buffer.EnsureCapacity(capacity);
		}

		/// <summary>
		/// Gets the sub string object from specific range 
		/// </summary>
		/// <param name="startIndex"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public TextBuffer Slice(int startIndex, int length)
		{	
			TextBuffer result = new TextBuffer();
			result.Append(Substring(startIndex,length));
			return result;
		}

		/// <summary>
		/// Gets the substring from specific start index to the end
		/// </summary>
		/// <param name="startIndex"></param>
		/// <returns></returns>
		public TextBuffer Slice (int startIndex)
		{
			TextBuffer result = new TextBuffer();
			result.Append(Substring(startIndex));
			return result;
		}

		public string Substring(int startIndex, int length)
		{
			return buffer.ToString(startIndex,length);
		}

		public string Substring(int startIndex)
		{
			return buffer.ToString(startIndex, buffer.Length - startIndex);
		}

		public void Append(string value)
		{
			buffer.Append(value);
		}

		public void Append(string value, int startIndex, int length )
		{
			buffer.Append(value.Substring(startIndex, length));
		}

		public void Append(char value)
		{
			buffer.Append(value);
		}

		/// <summary>
		/// append a byte as a character
		/// </summary>
		/// <param name="value"></param>
		public void Append(byte value)
		{
			buffer.Append(System.Convert.ToChar(value));
		}

		/// <summary>
		/// Get character in specific position
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public char CharAt(int index)
		{
			return buffer[index];
		}

		/// <summary>
		/// Get ascii value of character caculated from unicode 
		/// char in specific position 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public byte ByteAt(int index)
		{
			char ch = buffer[index];
			return System.Convert.ToByte(ch);
		}

		/// <summary>
		/// Returns the string inside StringBuilder
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return buffer.ToString();
		}
	}
}
