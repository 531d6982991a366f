/*
 * Produces a string from an embedded resource by slicing bytes at a Start-derived offset, XOR-ing
 * them with Random(seed) output, and decoding UTF-16. A cache keyed by the seed makes repeat calls
 * cheap, and a single lock serializes every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace com.mivenia.framework.gui {
    internal static class ResourceStringDecoder3 {
        /// <summary>
        /// Created on the first cache miss and reused by every later call on this class.
        /// </summary>
        static Dictionary<int, string> cache;
        static readonly Object syncRoot = new Object();
        internal static String DecodeString(int Key, int Start, int Length) {
            lock (syncRoot) {
                // The cache key is the derived seed rather than Key, but since XOR with a constant
                // is one-to-one, distinct Keys still map to distinct entries.
                int seed = Key ^ 374716857; if (cache != null && cache.ContainsKey(seed)) {
                    return cache[seed];
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                byte[] data;
                using (Stream stream = assembly.GetManifestResourceStream("e01625ef3a7947ea8c4da3fa1d6ad1dc")) {
                    data = new byte[stream.Length];
                    stream.Read(data, 0, Convert.ToInt32(stream.Length));
                }

                // For example, a Start of 16 with token halves XOR-ing to 3 reads from index 19.
                int offset = Start;
                { byte[] token = assembly.GetName().GetPublicKeyToken(); if (token != null && token.Length == 8) { int low = BitConverter.ToInt32(token, 0); int high = BitConverter.ToInt32(token, 4); offset ^= low ^ high; } else { offset ^= 1808521103; } }

                // Length is XORed with a constant to give the byte count, which is also the mask
                // length.
                int count = Length ^ 783114696;
                byte[] encoded = new byte[count];
                int index = 0; for (int position = offset; position < offset + count; position++) { encoded[index++] = data[position]; }

                byte[] mask = new byte[count];
                Random random = new Random(seed);
                random.NextBytes(mask);
                for (int i = 0; i < count; i++) { encoded[i] ^= mask[i]; }

                string result = Encoding.Unicode.GetString(encoded); if (cache == null) { cache = new Dictionary<int, string>(); }
                cache.Add(seed, result);
                return result;
            }
        }
    }
}
