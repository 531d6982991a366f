/*
 * Eight static classes each turn three integers into a string. Each reads a manifest resource of
 * the executing assembly, copies a byte range out of it, XORs those bytes with bytes from a Random
 * seeded by the adjusted key, and decodes the result as UTF-16. The classes share no state: each
 * has its own resource name, XOR constants, lock and cache, so the same arguments give different
 * results in different classes. Within one class, the first successful call for a key fills the
 * cache, and later calls with that key return the stored string without reading the resource. The
 * byte offset also depends on the assembly's public key token, so the same arguments select a
 * different range depending on whether the assembly is strong-named.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace com.mivenia.framework.gui.dialog {
	/// <summary>
	/// Decodes from resource bdcf3f2bdc4344fb87a793cba726a755; syncRoot serialises every call so
	/// the cache check and the later Add cannot interleave between threads.
	/// </summary>
	internal static class DialogStringTable1 {
		/// <summary>
		/// Created lazily on the first successful decode, so it stays null until then, which the
		/// lookup at the top of GetString allows for.
		/// </summary>
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		/// <summary>
		/// Only Key picks the cache entry, so once a key is cached, Start and Length are ignored on
		/// later calls with that key. If any step throws, the exception leaves the lock and nothing
		/// is cached.
		/// </summary>
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				int XorKey = Key ^ 889268891;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				// The whole resource is loaded on every cache miss. If no resource has this name,
				// the stream is null and reading Length throws.
				using (Stream sInfo = assembly.GetManifestResourceStream("bdcf3f2bdc4344fb87a793cba726a755")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				// A strong-named assembly has an 8-byte token. Its two halves, read in machine
				// byte order, are XORed together and applied to Start. Any other token falls back
				// to the fixed constant below.
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					iStart ^= (token1 ^ token2);
				} else {
					iStart ^= 791869720;
				}
				// The byte count is Length XOR a constant; for example, Length = 330105569 ^ 10
				// gives lenKey 10. A negative result makes the allocation throw, and a range past
				// the resource end throws in the copy loop.
				int lenKey = iLength ^ 330105569;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				// Random with a fixed seed yields the same byte sequence on a given runtime, so
				// XORing with it undoes an XOR made with the same stream.
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				// Encoding.Unicode is UTF-16 little-endian with two bytes per character, so 10
				// bytes give 5 characters.
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				// Add cannot meet a duplicate here, because the lookup at the top ran under the
				// same lock.
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
	/// <summary>
	/// Same steps as DialogStringTable1, but it reads resource 54d31ec0bdad407ca09ed68cf5ad619c and
	/// uses its own constants, so its keys and offsets do not line up with the other classes.
	/// </summary>
	internal static class DialogStringTable2 {
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				// The cache key is Key XOR 692362634, and the same value seeds the Random below.
				int XorKey = Key ^ 692362634;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				using (Stream sInfo = assembly.GetManifestResourceStream("54d31ec0bdad407ca09ed68cf5ad619c")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					iStart ^= (token1 ^ token2);
				} else {
					// Used only when the token is missing or not 8 bytes long.
					iStart ^= 116449401;
				}
				// Example: Length = 959778284 ^ 6 gives 6 bytes, which decode to 3 characters.
				int lenKey = iLength ^ 959778284;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
	/// <summary>
	/// Reads resource 3442d855d9d04399b032ede88d4a3892. It has a private cache and lock, so a key
	/// cached here means nothing to the other classes.
	/// </summary>
	internal static class DialogStringTable3 {
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				int XorKey = Key ^ 952377053;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				using (Stream sInfo = assembly.GetManifestResourceStream("3442d855d9d04399b032ede88d4a3892")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					iStart ^= (token1 ^ token2);
				} else {
					// Fallback offset adjustment for an assembly without an 8-byte public key
					// token.
					iStart ^= 485313822;
				}
				// The copy loop walks this many bytes from the adjusted offset, filling temp from
				// index 0.
				int lenKey = iLength ^ 1852005828;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
	/// <summary>
	/// Reads resource 167a0e984a3340cea8162936449f20c2. The flow is the same: cache check, resource
	/// load, offset from the token, XOR with seeded bytes, UTF-16 decode, cache store.
	/// </summary>
	internal static class DialogStringTable4 {
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				int XorKey = Key ^ 1506745677;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				using (Stream sInfo = assembly.GetManifestResourceStream("167a0e984a3340cea8162936449f20c2")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					iStart ^= (token1 ^ token2);
				} else {
					iStart ^= 1827405496;
				}
				int lenKey = iLength ^ 1254626419;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				// The seed is the XORed key, not the raw Key, so the byte stream differs from one
				// class to another even for equal arguments.
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
	/// <summary>
	/// Reads resource 78c8e6eccb95430db65a149e00c4a41e, with its own key, offset and length
	/// constants.
	/// </summary>
	internal static class DialogStringTable5 {
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				int XorKey = Key ^ 383253559;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				using (Stream sInfo = assembly.GetManifestResourceStream("78c8e6eccb95430db65a149e00c4a41e")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					// With a signed assembly, Start XOR (token1 XOR token2) is the first byte
					// index read.
					iStart ^= (token1 ^ token2);
				} else {
					iStart ^= 759550386;
				}
				int lenKey = iLength ^ 479705106;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
	/// <summary>
	/// Reads resource a9079069401f48328bfa1d487470b7bc. Each miss holds the lock for the full
	/// resource read and decode, so other callers of this class wait.
	/// </summary>
	internal static class DialogStringTable6 {
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				int XorKey = Key ^ 711942221;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				using (Stream sInfo = assembly.GetManifestResourceStream("a9079069401f48328bfa1d487470b7bc")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					iStart ^= (token1 ^ token2);
				} else {
					iStart ^= 572996245;
				}
				// A negative or oversized byte count fails here or in the copy loop below.
				int lenKey = iLength ^ 1062695158;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
	/// <summary>
	/// Reads resource 632524d09ed1427280bc1d484e3bc300, with its own cache and lock.
	/// </summary>
	internal static class DialogStringTable7 {
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				int XorKey = Key ^ 1990647297;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				using (Stream sInfo = assembly.GetManifestResourceStream("632524d09ed1427280bc1d484e3bc300")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					iStart ^= (token1 ^ token2);
				} else {
					iStart ^= 1622660800;
				}
				int lenKey = iLength ^ 1471244131;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				// The string is stored only after decoding succeeds, so a failed call can be
				// retried with the same key.
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
	/// <summary>
	/// Reads resource cd094e3112774305b906326905b504dc and follows the same lookup, decode and
	/// cache steps as the other classes.
	/// </summary>
	internal static class DialogStringTable8 {
		private static Dictionary<int, string> cache;
		private static readonly object syncRoot = new object();
		internal static string GetString(int Key, int Start, int Length) {
			lock (syncRoot) {
				int XorKey = Key ^ 18670355;
				if ( (null != cache) && (cache.ContainsKey(XorKey)) ) {
					return cache[XorKey];
				}
				Assembly assembly = Assembly.GetExecutingAssembly();
				long lLength;
				byte[] bytes;
				using (Stream sInfo = assembly.GetManifestResourceStream("cd094e3112774305b906326905b504dc")) {
					lLength = sInfo.Length;
					bytes = new byte[lLength];
					sInfo.Read(bytes, 0, Convert.ToInt32(lLength));
				}
				int iStart = Start;
				int iLength = Length;
				byte[] pk = assembly.GetName().GetPublicKeyToken();
				if (pk != null && pk.Length == 8) {
					int token1 = BitConverter.ToInt32(pk, 0);
					int token2 = BitConverter.ToInt32(pk, 4);
					iStart ^= (token1 ^ token2);
				} else {
					// Fallback used when the public key token is absent or not 8 bytes.
					iStart ^= 17389331;
				}
				int lenKey = iLength ^ 442894761;
				byte[] temp = new byte[lenKey];
				int j = 0;
				for (int i = iStart; i < iStart + lenKey; i++) {
					temp[j++] = bytes[i];
				}
				byte[] key = new byte[lenKey];
				Random random = new Random(XorKey);
				random.NextBytes(key);
				for (int i = 0; i < lenKey; i++) {
					temp[i] ^= key[i];
				}
				string s = Encoding.Unicode.GetString(temp);
				if (null == cache) {
					cache = new Dictionary<int, string>();
				}
				// The entry lasts for the life of the process, because nothing in this class
				// removes entries from the cache.
				cache.Add(XorKey, s);
				return s;
			}
		}

	}
}
