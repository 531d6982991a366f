/*
 * Returns text stored in an embedded resource, addressed by three masked integers. Key is unmasked
 * to seed System.Random. Start is unmasked with the two halves of the assembly's public key token,
 * or with a fixed value when there is no 8-byte token. Length is unmasked with a constant. The
 * selected bytes are XORed with Random's byte stream and read as UTF-16 text. Results are cached
 * by unmasked key under one lock, so a repeated call skips the resource read.
 */
using System;

namespace com.mivenia.FastForward.Resource {
    internal static class AlternateResourceTextDecoder {
        /// <summary>
        /// Created on the first decode. It is keyed only by the unmasked key, so a later call with
        /// the same Key returns the cached string whatever Start and Length it passes.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, string> cache;
        private static readonly object cacheLock = new object();

        internal static string DecodeAlternateResourceText(int Key, int Start, int Length) {
            lock (cacheLock) {
                int key = Key ^ 1695858663;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                System.Reflection.Assembly dotNetAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] allBytes;
                using (System.IO.Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("e9e271e8b3954e56978b63c4604de241")) {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                if (dotNetToken != null && dotNetToken.Length == 8) {
                    int dotnetBegin = BitConverter.ToInt32(dotNetToken, 0);
                    int dotnetEnd = BitConverter.ToInt32(dotNetToken, 4);
                    begin ^= dotnetBegin ^ dotnetEnd;
                } else {
                    begin ^= 181252773;
                }
                int dotNetSize = Length ^ 1130218234;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                for (int ind = begin; ind < begin + dotNetSize; ind++) {
                    dotNetBuffer[buffInd++] = allBytes[ind];
                }
                byte[] decryptedBytes = new byte[dotNetSize];
                // With a fixed seed, Random gives the same byte sequence each time, so a given key
                // always produces the same mask bytes.
                Random rd = new Random(key);
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++) {
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                }
                // Encoding.Unicode is UTF-16 little-endian, so a 10-byte slice yields 5
                // characters.
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new System.Collections.Generic.Dictionary<int, string>();
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }
}
