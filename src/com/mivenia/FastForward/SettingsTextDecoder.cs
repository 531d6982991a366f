/*
 * Turns a key, start and length into a string by reading bytes from an embedded resource,
 * unmasking them, and caching the result by the derived id under one lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace com.mivenia.FastForward
{
	/// <summary>
	/// reads the texts used by the settings from an embedded resource and keeps them cached
	/// </summary>
	internal static class SettingsTextDecoder
	{
		private static Dictionary<int, string> _cache;
		private static readonly object _sync = new object();

		internal static string LoadSettingsText(int key, int start, int length)
		{
			// One lock guards both the lazily created cache and the resource read.
			lock (_sync)
			{
				int id = key ^ 1013200703;
				string text;
				if (_cache != null && _cache.TryGetValue(id, out text))
				{
					return text;
				}

				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] data;
				using (Stream stream = assembly.GetManifestResourceStream("c84b4d85705e414184d1c1acffcd2a85"))
				{
					data = new byte[stream.Length];
					stream.Read(data, 0, Convert.ToInt32(stream.Length));
				}

				int offset = start;
				byte[] token = assembly.GetName().GetPublicKeyToken();
				// An eight-byte public key token changes the offset, so the start position depends
				// on how the assembly is signed.
				if (token != null && token.Length == 8)
				{
					offset ^= BitConverter.ToInt32(token, 0) ^ BitConverter.ToInt32(token, 4);
				}
				else
				{
					offset ^= 459608975;
				}

				int count = length ^ 1828146043;
				byte[] buffer = new byte[count];
				for (int i = 0; i < count; i++)
				{
					buffer[i] = data[offset + i];
				}

				byte[] mask = new byte[count];
				// Seeding Random with the id gives the same mask for that id on every call.
				new Random(id).NextBytes(mask);
				for (int i = 0; i < count; i++)
				{
					buffer[i] ^= mask[i];
				}

				// The bytes are read as UTF-16, so each character takes two of them.
				text = Encoding.Unicode.GetString(buffer);
				if (_cache == null)
				{
					_cache = new Dictionary<int, string>();
				}
				_cache.Add(id, text);
				return text;
			}
		}
	}
}
