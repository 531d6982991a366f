/*
 * Decodes a string from an embedded manifest resource by reading the resource, slicing a byte
 * range derived from the arguments, XORing it with bytes from a Random seeded by the key, and
 * reading the result as UTF-16. Results are cached per key under one lock.
 */
using System;
using System.Collections.Generic;

namespace com.mivenia.FastForward.Dialoge.Anwendungsdialoge.Main {
    internal static class EncryptedStrings {
        private static readonly object cacheLock = new object();
        private static Dictionary<int, string> cache;

        internal static string DecodeResourceString(int Key, int Start, int Length) {
            lock (cacheLock) {
                // The masked key serves as both the cache key and the Random seed.
                int cacheKey = (Key ^ 779233087);
                if ((cache != null) && cache.ContainsKey(cacheKey)) {
                    return cache[cacheKey];
                }
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] data;
                using (System.IO.Stream stream = assembly.GetManifestResourceStream("f657c858a5b3487db3606a7a24e166a3")) {
                    data = new byte[stream.Length];
                    stream.Read(data, 0, Convert.ToInt32(stream.Length));
                }
                int offset = Start;
                // With an 8-byte public key token, both token halves are XORed into the start
                // offset; otherwise a fixed mask is used.
                byte[] token = assembly.GetName().GetPublicKeyToken();
                if (token != null && token.Length == 8) {
                    int low = BitConverter.ToInt32(token, 0);
                    int high = BitConverter.ToInt32(token, 4);
                    offset = offset ^ low ^ high;
                } else {
                    offset = offset ^ 536924967;
                }
                int length = Length ^ 742151657;
                byte[] result = new byte[length];
                int index = 0;
                for (int position = offset; position < (offset + length); position++) {
                    result[index++] = data[position];
                }
                byte[] keyStream = new byte[length];
                Random random = new Random(cacheKey);

                // XORing with this seeded keystream restores the bytes one by one.
                random.NextBytes(keyStream);
                for (int i = 0; i < length; i++) {
                    result[i] ^= keyStream[i];
                }
                string text = System.Text.Encoding.Unicode.GetString(result);
                if (cache == null) {
                    cache = new Dictionary<int, string>();
                }
                // The cache-miss check and the Add happen inside the same lock, so Add never meets
                // a duplicate key.
                cache.Add(cacheKey, text);
                return text;
            }
        }
    }
}
