/*
 * Six static classes turn three integers into a string by taking bytes from a named embedded
 * resource of the running assembly and XOR-ing them with a seeded pseudo-random mask. Each class
 * has its own resource name, its own XOR constants and its own lock-guarded cache, so the classes
 * share no state. Within a class, the key sets both the cache slot and the Random seed, the start
 * becomes a byte offset adjusted by the assembly's public key token, and the length becomes a byte
 * count. A string decoded once comes from the cache on every later call with the same key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace com.mivenia.framework.states.winforms
{
    /// <summary>
    /// The five classes below repeat these steps with different constants, so a change to the steps
    /// here usually belongs in all six.
    /// </summary>
    internal static class StringDecoderAlpha
    {
        /// <summary>
        /// Keyed by the derived id, not the raw key; created on the first miss and only touched
        /// while _sync is held.
        /// </summary>
        private static Dictionary<int, string> _cache;
        private static readonly object _sync = new object();

        /// <summary>
        /// Callers pass values already XOR-combined with this class's constants, so each argument
        /// decodes to the id, the offset or the byte count below.
        /// </summary>
        internal static string DecodeConfigString(int key, int start, int length)
        {
            // One lock covers lookup, load and insertion, so two threads that miss on the same id
            // cannot both reach Add and throw on a duplicate key.
            lock (_sync)
            {
                // Example: key = 1394378976 ^ 7 gives id 7, which is then both the cache key and
                // the Random seed.
                int id = key ^ 1394378976;
                string text;
                // The cache ignores start and length, so a later call with the same key returns
                // the first text even if the other two arguments differ.
                if (_cache != null && _cache.TryGetValue(id, out text))
                {
                    return text;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                byte[] blob;
                // The whole resource is read again on every cache miss; only the decoded string is
                // kept, never the blob.
                using (Stream stream = assembly.GetManifestResourceStream("123b131ae74a412198f0d8fee6ef7bcb"))
                {
                    blob = new byte[stream.Length];
                    stream.Read(blob, 0, Convert.ToInt32(stream.Length));
                }

                int offset = start;
                // An unsigned assembly has a null or empty token and takes the fallback branch, so
                // a given start yields the intended offset only under the signing state it was
                // computed for.
                byte[] token = assembly.GetName().GetPublicKeyToken();
                if (token != null && token.Length == 8)
                {
                    // The two 4-byte halves of the token are read by BitConverter in machine byte
                    // order and folded into one 32-bit value.
                    offset ^= BitConverter.ToInt32(token, 0) ^ BitConverter.ToInt32(token, 4);
                }
                else
                {
                    offset ^= 1246801233;
                }

                // Example: length = 178376224 ^ 10 gives 10 bytes, which Encoding.Unicode turns
                // into 5 characters; a count of 0 yields an empty string, and a negative count
                // makes the allocation below throw.
                int count = length ^ 178376224;
                byte[] data = new byte[count];
                // Throws if the offset is negative or if offset plus count runs past the end of
                // the blob.
                Array.Copy(blob, offset, data, 0, count);

                byte[] mask = new byte[count];
                // The mask depends only on id and count; decoding relies on Random giving the same
                // byte sequence for the same seed as when the data was stored.
                new Random(id).NextBytes(mask);
                for (int index = 0; index < count; index++)
                {
                    data[index] ^= mask[index];
                }

                // UTF-16 little-endian, two bytes per character; an odd count leaves a trailing
                // byte that decodes to a replacement character.
                text = Encoding.Unicode.GetString(data);
                if (_cache == null)
                {
                    _cache = new Dictionary<int, string>();
                }
                // Add cannot collide here because the lookup above ran under the same lock and
                // missed.
                _cache.Add(id, text);
                return text;
            }
        }
    }

    /// <summary>
    /// Same steps as StringDecoderAlpha with its own resource, constants, cache and lock; equal
    /// keys passed here and to Alpha give unrelated results.
    /// </summary>
    internal static class StringDecoderBeta
    {
        private static Dictionary<int, string> _cache;
        private static readonly object _sync = new object();

        internal static string DecodeEventName(int key, int start, int length)
        {
            lock (_sync)
            {
                // Example: key = 1776889245 ^ 3 gives id 3.
                int id = key ^ 1776889245;
                string text;
                if (_cache != null && _cache.TryGetValue(id, out text))
                {
                    return text;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                byte[] blob;
                using (Stream stream = assembly.GetManifestResourceStream("4ad897989ef84389b55da7ec55f35d3c"))
                {
                    blob = new byte[stream.Length];
                    stream.Read(blob, 0, Convert.ToInt32(stream.Length));
                }

                int offset = start;
                byte[] token = assembly.GetName().GetPublicKeyToken();
                // Without an 8-byte token the fallback constant below is used instead of the token
                // halves.
                if (token != null && token.Length == 8)
                {
                    offset ^= BitConverter.ToInt32(token, 0) ^ BitConverter.ToInt32(token, 4);
                }
                else
                {
                    offset ^= 1162546140;
                }

                // Example: length = 1762480354 ^ 20 gives 20 bytes, that is 10 characters.
                int count = length ^ 1762480354;
                byte[] data = new byte[count];
                Array.Copy(blob, offset, data, 0, count);

                byte[] mask = new byte[count];
                new Random(id).NextBytes(mask);
                for (int index = 0; index < count; index++)
                {
                    data[index] ^= mask[index];
                }

                text = Encoding.Unicode.GetString(data);
                if (_cache == null)
                {
                    _cache = new Dictionary<int, string>();
                }
                // Safe from duplicates for the same reason as in Alpha: the miss and the insert
                // happen under one lock.
                _cache.Add(id, text);
                return text;
            }
        }
    }

    /// <summary>
    /// Same steps again, reading its own resource with its own constants and cache.
    /// </summary>
    internal static class StringDecoderGamma
    {
        private static Dictionary<int, string> _cache;
        private static readonly object _sync = new object();

        internal static string DecodeDateTimeString(int key, int start, int length)
        {
            lock (_sync)
            {
                // Example: key = 1345545254 ^ 5 gives id 5.
                int id = key ^ 1345545254;
                string text;
                if (_cache != null && _cache.TryGetValue(id, out text))
                {
                    return text;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                byte[] blob;
                using (Stream stream = assembly.GetManifestResourceStream("ab9cd783080645d08eb830ea37a91ca0"))
                {
                    blob = new byte[stream.Length];
                    stream.Read(blob, 0, Convert.ToInt32(stream.Length));
                }

                int offset = start;
                byte[] token = assembly.GetName().GetPublicKeyToken();
                if (token != null && token.Length == 8)
                {
                    offset ^= BitConverter.ToInt32(token, 0) ^ BitConverter.ToInt32(token, 4);
                }
                else
                {
                    offset ^= 1864132877;
                }

                // Example: length = 1558755889 ^ 8 gives 8 bytes, that is 4 characters.
                int count = length ^ 1558755889;
                byte[] data = new byte[count];
                Array.Copy(blob, offset, data, 0, count);

                byte[] mask = new byte[count];
                new Random(id).NextBytes(mask);
                for (int index = 0; index < count; index++)
                {
                    data[index] ^= mask[index];
                }

                // The decoded text is cached even when it is empty, so a zero-length entry is not
                // read again.
                text = Encoding.Unicode.GetString(data);
                if (_cache == null)
                {
                    _cache = new Dictionary<int, string>();
                }
                _cache.Add(id, text);
                return text;
            }
        }
    }

    /// <summary>
    /// Same steps again, with its own resource name, constants, cache and lock.
    /// </summary>
    internal static class StringDecoderDelta
    {
        private static Dictionary<int, string> _cache;
        private static readonly object _sync = new object();

        internal static string DecodeAdapterString(int key, int start, int length)
        {
            lock (_sync)
            {
                // Example: key = 80940870 ^ 2 gives id 2.
                int id = key ^ 80940870;
                string text;
                if (_cache != null && _cache.TryGetValue(id, out text))
                {
                    return text;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                byte[] blob;
                using (Stream stream = assembly.GetManifestResourceStream("4247f5f733874726a8d69afe27ced2ad"))
                {
                    blob = new byte[stream.Length];
                    stream.Read(blob, 0, Convert.ToInt32(stream.Length));
                }

                int offset = start;
                byte[] token = assembly.GetName().GetPublicKeyToken();
                if (token != null && token.Length == 8)
                {
                    offset ^= BitConverter.ToInt32(token, 0) ^ BitConverter.ToInt32(token, 4);
                }
                else
                {
                    offset ^= 1230338794;
                }

                // Example: length = 197236150 ^ 12 gives 12 bytes, that is 6 characters.
                int count = length ^ 197236150;
                byte[] data = new byte[count];
                Array.Copy(blob, offset, data, 0, count);

                byte[] mask = new byte[count];
                new Random(id).NextBytes(mask);
                for (int index = 0; index < count; index++)
                {
                    data[index] ^= mask[index];
                }

                text = Encoding.Unicode.GetString(data);
                if (_cache == null)
                {
                    _cache = new Dictionary<int, string>();
                }
                _cache.Add(id, text);
                return text;
            }
        }
    }

    /// <summary>
    /// Same steps again, with its own resource name, constants, cache and lock.
    /// </summary>
    internal static class StringDecoderEpsilon
    {
        private static Dictionary<int, string> _cache;
        private static readonly object _sync = new object();

        internal static string DecodeErrorProviderString(int key, int start, int length)
        {
            lock (_sync)
            {
                // Example: key = 1898973374 ^ 9 gives id 9.
                int id = key ^ 1898973374;
                string text;
                if (_cache != null && _cache.TryGetValue(id, out text))
                {
                    return text;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                byte[] blob;
                using (Stream stream = assembly.GetManifestResourceStream("de7d230758ef4907963b2db5deac4c14"))
                {
                    blob = new byte[stream.Length];
                    stream.Read(blob, 0, Convert.ToInt32(stream.Length));
                }

                int offset = start;
                byte[] token = assembly.GetName().GetPublicKeyToken();
                if (token != null && token.Length == 8)
                {
                    offset ^= BitConverter.ToInt32(token, 0) ^ BitConverter.ToInt32(token, 4);
                }
                else
                {
                    offset ^= 1680908412;
                }

                // Example: length = 1842006420 ^ 6 gives 6 bytes, that is 3 characters.
                int count = length ^ 1842006420;
                byte[] data = new byte[count];
                Array.Copy(blob, offset, data, 0, count);

                byte[] mask = new byte[count];
                new Random(id).NextBytes(mask);
                for (int index = 0; index < count; index++)
                {
                    data[index] ^= mask[index];
                }

                text = Encoding.Unicode.GetString(data);
                if (_cache == null)
                {
                    _cache = new Dictionary<int, string>();
                }
                _cache.Add(id, text);
                return text;
            }
        }
    }

    /// <summary>
    /// Same steps again, with its own resource name, constants, cache and lock.
    /// </summary>
    internal static class StringDecoderZeta
    {
        private static Dictionary<int, string> _cache;
        private static readonly object _sync = new object();

        internal static string DecodeEnabledString(int key, int start, int length)
        {
            lock (_sync)
            {
                // Example: key = 748255786 ^ 4 gives id 4.
                int id = key ^ 748255786;
                string text;
                if (_cache != null && _cache.TryGetValue(id, out text))
                {
                    return text;
                }

                Assembly assembly = Assembly.GetExecutingAssembly();
                byte[] blob;
                using (Stream stream = assembly.GetManifestResourceStream("7fb2c4f18ab349119683a1f6a8730dbf"))
                {
                    blob = new byte[stream.Length];
                    stream.Read(blob, 0, Convert.ToInt32(stream.Length));
                }

                int offset = start;
                byte[] token = assembly.GetName().GetPublicKeyToken();
                if (token != null && token.Length == 8)
                {
                    offset ^= BitConverter.ToInt32(token, 0) ^ BitConverter.ToInt32(token, 4);
                }
                else
                {
                    offset ^= 101743335;
                }

                // Example: length = 1090756666 ^ 14 gives 14 bytes, that is 7 characters.
                int count = length ^ 1090756666;
                byte[] data = new byte[count];
                Array.Copy(blob, offset, data, 0, count);

                byte[] mask = new byte[count];
                new Random(id).NextBytes(mask);
                for (int index = 0; index < count; index++)
                {
                    data[index] ^= mask[index];
                }

                text = Encoding.Unicode.GetString(data);
                if (_cache == null)
                {
                    _cache = new Dictionary<int, string>();
                }
                // After this insert, every later call with the same key returns this text without
                // touching the resource.
                _cache.Add(id, text);
                return text;
            }
        }
    }
}
