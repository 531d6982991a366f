/*
 * Returns strings stored masked in an embedded manifest resource, decoding each on first request
 * and caching it under a lock. The caller passes three masked integers: the key picks the cache
 * entry and seeds the mask generator, the start is unmasked with the assembly's public key token
 * or a fixed value, and the length gives the byte count. The selected bytes are XORed with a
 * pseudo-random mask and read as UTF-16. Later calls with the same key return the cached string
 * without reading the resource.
 */
namespace com.mivenia.FastForward.Dialogs.Management
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Text;

    internal static class ResourceStringDecoder
    {
            private static Dictionary<int, string> cache;
            private static readonly object syncRoot = new object();

            internal static string DecodeString(int Key, int Start, int Length)
            {
                // Lookup, decode and insert share one lock, so a second caller with the same key
                // waits, then hits the cache instead of reaching cache.Add, which throws on a
                // duplicate key.
                lock (syncRoot)
                {
                    int cacheKey = Key ^ 0x3E32B923;
                    if ((cache != null) && cache.ContainsKey(cacheKey))
                    {
                        return cache[cacheKey];
                    }
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    byte[] buffer = null;
                    using (Stream stream = executingAssembly.GetManifestResourceStream("ea9278d87a3347c39545c7b3f968dcc2"))
                    {
                        buffer = new byte[stream.Length];
                        stream.Read(buffer, 0, Convert.ToInt32(stream.Length));
                    }
                    int startIndex = Start;
                    byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                    // With an 8-byte token both 32-bit halves are XORed into the offset, so
                    // signing with another key moves every offset.
                    if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                    {
                        int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                        int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                        startIndex ^= tokenLow ^ tokenHigh;
                    }
                    else
                    {
                        startIndex ^= 0x36581E83;
                    }
                    // A byte count, not characters: 10 bytes decode to 5 UTF-16 characters.
                    int byteCount = Length ^ 0x760CDB76;
                    byte[] sourceArray = new byte[byteCount];
                    int destinationIndex = 0;
                    for (int j = startIndex; j < (startIndex + byteCount); j++)
                    {
                        sourceArray[destinationIndex++] = buffer[j];
                    }
                    byte[] mask = new byte[byteCount];
                    // Seeding with cacheKey makes the mask repeatable, so the same key always
                    // yields the same bytes and XOR restores the stored data.
                    Random random = new Random(cacheKey);
                    random.NextBytes(mask);
                    for (int k = 0; k < byteCount; k++)
                    {
                        sourceArray[k] = (byte) (sourceArray[k] ^ mask[k]);
                    }
                    string str = Encoding.Unicode.GetString(sourceArray);
                    if (cache == null)
                    {
                        cache = new Dictionary<int, string>();
                    }
                    cache.Add(cacheKey, str);
                    return str;
                }
            }
        
    }
}
