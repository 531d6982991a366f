/*
 * Ten internal static classes each turn a (Key, Start, Length) triple into a string read from one
 * embedded manifest resource of this assembly. Each call XORs Key into a cache key and returns the
 * cached string if there is one. Otherwise it loads the whole resource and XORs Start with a value
 * taken from the assembly's public key token, or with a fixed constant when the token is not eight
 * bytes, to get the byte offset. It XORs Length to get the byte count, unmasks the copied bytes
 * with a System.Random stream seeded by the cache key, and reads them as UTF-16. Every class has
 * its own lock, cache, resource and constants.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Text;

#region Encapsulated Class Definition For 'Resources'
namespace com.mivenia.framework.gui.validation
{
	/// <summary>
	/// Decoded text is cached under the transformed Key only, not under Start or Length.
	/// </summary>
	internal static class ResourceStringDecoder05
	{
		/// <summary>
		/// Created lazily on the first miss and null until then, which is why the lookup checks it
		/// for null.
		/// </summary>
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			// The whole read, decode and cache sequence runs under this lock, so two threads
			// asking for the same key cannot both reach Add.
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 988889241;
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				// The entire resource is read into memory on every cache miss; only the decoded
				// string is kept afterwards.
				using (Stream stream = assembly.GetManifestResourceStream("4944d84f6883416981405f7b045f897a"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					// Start becomes a usable offset only after this XOR, so changing the
					// assembly's signing key changes which bytes are read.
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						// Both four-byte halves of the eight-byte token are XORed together and
						// then into Start.
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 1891407098;
					}
					int length = Length ^ 438538625;
					byte[] buffer = new byte[length];
					int target = 0;
					// Copies length bytes beginning at offset; for example, offset 10 and length 4
					// copy resourceData[10] through [13] into buffer[0] through [3]. An offset
					// range outside the resource throws IndexOutOfRangeException.
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					// Seeding with the cache key makes the mask repeatable for the same Key, so
					// every miss for that Key produces the same mask bytes.
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					// Encoding.Unicode reads two bytes per character, so a length of 8 yields a
					// 4-character string.
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					// Add cannot hit a duplicate here because the ContainsKey check above ran
					// under the same lock.
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Follows the same steps as ResourceStringDecoder05 over its own resource and constants; its
	/// lock is separate, so a call here never waits on another decoder.
	/// </summary>
	internal static class ResourceStringDecoder03
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				// Uses a different constant than the other classes, so the same Key passed to two
				// decoders gives two unrelated cache keys and masks.
				int cacheKey = Key ^ 1192968015;
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("5603e0cf549348c28285204ac7980b71"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						// Used only when the assembly has no eight-byte public key token, as with
						// a build that has no strong name, so such builds read from different
						// offsets for the same Start.
						offset ^= 1593356447;
					}
					int length = Length ^ 1065583536;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Same algorithm again; only the resource name and the constants differ from the other
	/// decoders.
	/// </summary>
	internal static class ResourceStringDecoder08
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 545938977;
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				// GetManifestResourceStream returns null when no resource has this name, and the
				// Length access then throws NullReferenceException.
				using (Stream stream = assembly.GetManifestResourceStream("568aaedb1fae43beae562342c5483995"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 1525114095;
					}
					// The caller's Length is XORed before use, so the number of bytes read is this
					// result, not the argument itself.
					int length = Length ^ 1795034755;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Keeps its own cache; strings decoded here stay cached for the life of the process, since
	/// nothing removes entries.
	/// </summary>
	internal static class ResourceStringDecoder07
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 633070745;
				// A hit returns the stored string without touching the resource or the token, so
				// repeat calls with the same Key are dictionary lookups only.
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("efdf1eda3ef04e8aa93d4da934f14466"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 523052700;
					}
					int length = Length ^ 502311019;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					// NextBytes fills the whole mask in one call, so mask byte i lines up with
					// buffer byte i.
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Another decoder of the same shape, with its own resource, constants, lock and cache.
	/// </summary>
	internal static class ResourceStringDecoder06
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 635169194;
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("f943170f5ebf4cb5b6b69a725abf054a"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						// For a signed assembly this token-derived value is the same in every
						// decoder, so only Start distinguishes offsets between classes.
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 1354338978;
					}
					int length = Length ^ 1130548377;
					// A negative result of the Length XOR makes this allocation throw
					// OverflowException before any bytes are read.
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Identical flow over a separate resource; cache keys come from its own constant, so its
	/// entries are never seen by other decoders.
	/// </summary>
	internal static class ResourceStringDecoder02
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 2042715127;
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("7c83d2b66e634e9cbe0b2c10ae057a24"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 262623286;
					}
					int length = Length ^ 675402391;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Same decoder shape; it shares nothing with the others except the assembly's public key
	/// token.
	/// </summary>
	internal static class ResourceStringDecoder09
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 1831046704;
				// The cache ignores Start and Length: a second call with the same Key returns the
				// first call's string even if the other two arguments differ.
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("88ea7b26414b470688e4e094c7f4cbe0"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 185290462;
					}
					int length = Length ^ 1277926827;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						// The decoded bytes are the stored bytes XORed with the mask, one position
						// at a time.
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Same flow once more; since the resource read and the decode happen inside the lock,
	/// concurrent first calls into this decoder run one after another.
	/// </summary>
	internal static class ResourceStringDecoder01
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 1322792312;
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("30650721affa4b73a606892bac86db66"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 1946117757;
					}
					int length = Length ^ 924586429;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					// Two bytes make one UTF-16 character, low byte first; for example, bytes 0x41
					// 0x00 decode to 'A'.
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// Same decoder as the rest, with its own resource name, constants, lock and cache.
	/// </summary>
	internal static class ResourceStringDecoder10
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 418138723;
				// Different Key values never collide in this cache, because XOR with a fixed
				// constant maps each Key to a distinct cacheKey.
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("78e848a1ccc1489d865a84b852457145"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						offset ^= 1464010369;
					}
					int length = Length ^ 865879625;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
	/// <summary>
	/// The last of the ten decoders; apart from its resource and constants, it matches
	/// ResourceStringDecoder05 step for step.
	/// </summary>
	internal static class ResourceStringDecoder04
	{
		static Dictionary<int, string> _cache;
		static readonly object _syncRoot = new object();
	    
		internal static string DecodeResourceString(int Key, int Start, int Length)
		{
			lock (_syncRoot)
			{
				int cacheKey = Key ^ 1318695776;
				if (null != _cache && _cache.ContainsKey(cacheKey))
					return _cache[cacheKey];
				Assembly assembly = Assembly.GetExecutingAssembly();
				byte[] resourceData;
				using (Stream stream = assembly.GetManifestResourceStream("1863b06dcd0145b99e1f4dc58188c220"))
				{
					resourceData = new byte[stream.Length];
					stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
				}
				
				int offset = Start;
				{
					byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8)
					{
						int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
						int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);		
						offset ^= tokenLow ^ tokenHigh;
					}
					else
					{
						// Fallback used when the token is absent or not eight bytes long, so
						// offsets stay defined for builds without a strong name.
						offset ^= 2097126734;
					}
					int length = Length ^ 1839784350;
					byte[] buffer = new byte[length];
					int target = 0;
					for (int source = offset; source < offset + length; source++)
					{
						buffer[target++] = resourceData[source];
					}
					
					byte[] mask = new byte[length];
					Random random = new Random(cacheKey);
					random.NextBytes(mask);
					
					for (int index = 0; index < length; index++)
					{
						buffer[index] ^= mask[index];
					}
					string text = Encoding.Unicode.GetString(buffer);
					if (_cache == null)
						_cache = new Dictionary<int, string>();
					// The entry is added only after GetString returns, so a read or decode that
					// throws leaves no entry behind.
					_cache.Add(cacheKey, text);
					return text;
				}
			}
		}
	}
}
#endregion
