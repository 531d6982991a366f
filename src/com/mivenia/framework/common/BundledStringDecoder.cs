/*
 * Turns three integers into a string held as masked bytes in one manifest resource of the running
 * assembly. Key becomes a seed, which is checked against a locked, lazily built cache. On a miss
 * the whole resource is read and a byte range is cut out at a position tied to the assembly's
 * public key token. That range is unmasked with bytes from a Random seeded by the seed, decoded as
 * UTF-16, and cached under the seed.
 */
namespace com.mivenia.framework.common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;

    internal static class BundledStringDecoder
    {
        private static Dictionary<int, string> _cache;
        private static readonly object _syncRoot = new object();
        internal static string DecodeBundledString(int Key, int Start, int Length)
        {
            lock (_syncRoot)
            {
                // The seed is both the cache key and the Random seed, so equal Keys always yield
                // the same string.
                int seed = Key ^ 586308312;
                if ((_cache != null) && _cache.ContainsKey(seed))
                {
                    return _cache[seed];
                }
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                byte[] resourceData = null;
                using (Stream stream = executingAssembly.GetManifestResourceStream("407439dbb196421a81363db96bb6c979"))
                {
                    resourceData = new byte[stream.Length];
                    stream.Read(resourceData, 0, Convert.ToInt32(stream.Length));
                }
                int index = Start;
                byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
                if ((publicKeyToken != null) && (publicKeyToken.Length == 8))
                {
                    int tokenLow = BitConverter.ToInt32(publicKeyToken, 0);
                    int tokenHigh = BitConverter.ToInt32(publicKeyToken, 4);
                    // Both 4-byte halves of the token shift Start, so halves 0x0F and 0x01 turn
                    // Start 0x10 into 0x1E; without an 8-byte token a fixed constant is used.
                    index ^= tokenLow ^ tokenHigh;
                }
                else
                {
                    index ^= 1213461309;
                }
                int count = Length ^ 479871515;
                byte[] encoded = new byte[count];
                int position = 0;
                for (int i = index; i < (index + count); i++)
                {
                    encoded[position++] = resourceData[i];
                }
                byte[] mask = new byte[count];
                Random random = new Random(seed);
                random.NextBytes(mask);
                for (int j = 0; j < count; j++)
                {
                    encoded[j] = (byte) (encoded[j] ^ mask[j]);
                }
                string str = System.Text.Encoding.Unicode.GetString(encoded);
                if (_cache == null)
                {
                    _cache = new Dictionary<int, string>();
                }
                _cache.Add(seed, str);
                return str;
            }
        }
    }
}
