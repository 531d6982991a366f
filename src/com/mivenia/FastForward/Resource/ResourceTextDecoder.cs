/*
 * Turns three masked integers into a string held in an embedded resource. The resource is read in
 * full, and a slice is taken from it. The slice's start comes from Start XORed with the public key
 * token halves, or with a constant when no 8-byte token exists. Its length is Length XORed with a
 * constant. The slice is then XORed with bytes from System.Random seeded by the unmasked Key and
 * decoded as UTF-16. Decoded strings are kept per unmasked key, and one lock guards both the
 * lookup and the insert.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Resources;

namespace com.mivenia.FastForward.Resource {
    internal static class ResourceTextDecoder {
        private static Dictionary<int, string> cache;
        private static readonly object cacheLock = new object();

        internal static string DecodeResourceText(int Key, int Start, int Length) {
            lock (cacheLock) {
                int key = Key ^ 1457376110;
                if (cache != null && cache.ContainsKey(key))
                    return cache[key];
                Assembly dotNetAssembly = Assembly.GetExecutingAssembly();
                byte[] allBytes;
                using (Stream dotNetStream = dotNetAssembly.GetManifestResourceStream("a712e6f12db54e6da167c908967d97d3")) {
                    allBytes = new byte[dotNetStream.Length];
                    dotNetStream.Read(allBytes, 0, System.Convert.ToInt32(dotNetStream.Length));
                }
                int begin = Start;
                byte[] dotNetToken = dotNetAssembly.GetName().GetPublicKeyToken();
                // Signing the assembly with a different key changes the unmasked start offset, so
                // the slice is read from a different place in the resource.
                if (dotNetToken != null && dotNetToken.Length == 8) {
                    int dotnetBegin = BitConverter.ToInt32(dotNetToken, 0);
                    int dotnetEnd = BitConverter.ToInt32(dotNetToken, 4);
                    begin ^= dotnetBegin ^ dotnetEnd;
                } else {
                    begin ^= 1404413707;
                }
                int dotNetSize = Length ^ 435259744;
                byte[] dotNetBuffer = new byte[dotNetSize];
                int buffInd = 0;
                for (int ind = begin; ind < begin + dotNetSize; ind++) {
                    dotNetBuffer[buffInd++] = allBytes[ind];
                }
                // The mask is the same length as the slice and is applied byte by byte, so the
                // output keeps the slice length.
                byte[] decryptedBytes = new byte[dotNetSize];
                Random rd = new Random(key);
                rd.NextBytes(decryptedBytes);
                for (int ind = 0; ind < dotNetSize; ind++) {
                    dotNetBuffer[ind] ^= decryptedBytes[ind];
                }
                string returnValue = System.Text.Encoding.Unicode.GetString(dotNetBuffer);
                if (cache == null)
                    cache = new Dictionary<int, string>();
                // Only reached on a cache miss under the lock, so the key is not yet present when
                // Add runs.
                cache.Add(key, returnValue);
                return returnValue;
            }
        }
    }
}
