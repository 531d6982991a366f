/*
 * Turns three integers into a string by cutting bytes out of a resource embedded in the assembly
 * and unmasking them. Each of the twelve static classes has its own lock, cache, resource name and
 * constants, and runs the same steps inside its lock. It unmasks the key with a class constant and
 * returns the cached string if one exists. Otherwise it loads the whole resource, unmasks the
 * start offset with the assembly's public key token or a fallback constant, and unmasks the
 * length. It then copies that slice, XORs it with bytes from System.Random seeded by the unmasked
 * key, and decodes it as UTF-16.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.mivenia.framework.gui.dialog
{
    /// <summary>
    /// Cache and SyncRoot are touched only inside ReadResourceText, so the lock alone keeps the
    /// lazily created dictionary consistent across threads.
    /// </summary>
    internal static class AssemblyResourceStringDecoder
    {
        /// <summary>
        /// Start and Length are read only on a cache miss, so a second call with the same Key
        /// returns the first result even if the other two arguments differ.
        /// </summary>
        internal static String ReadResourceText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                // The unmasked value is both the cache key and the Random seed below, and the same
                // Key always maps to the same value.
                var Decoded = Key ^ 119653327;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                // Every cache miss reads the whole resource into memory; if no resource has this
                // name the stream is null and reading its Length throws.
                using(var sr = asm.GetManifestResourceStream("8938eb7245524738a0dcb698d3fcb6f2"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                // When the token is missing or not exactly eight bytes, the else branch XORs Start
                // with a fixed constant instead; the length check keeps the reads at offsets 0 and
                // 4 inside the array.
                if(tk != null && tk.Length == 8)
                {
                    // The two halves are read in the machine's byte order and XORed together, so
                    // the unmasked offset depends on the signing key: a different key gives
                    // different offsets for the same Start.
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 1150550039;

                // A negative result makes the allocation below throw, while zero produces an empty
                // string that is still cached.
                var l = Length ^ 351153936;
                var b = new byte[l];
                var k = 0;
                // Copies bytes s through s+l-1; if that range runs past the end of the resource,
                // the indexing throws and nothing is cached.
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                // A seeded Random yields the same byte sequence for the same seed, so each key
                // always gets the same mask.
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                // Encoding.Unicode reads two little-endian bytes per character, so for example l =
                // 12 gives a six-character string.
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                // Add cannot meet a duplicate key, because the ContainsKey check and this insert
                // run under the same lock.
                Cache.Add(Decoded, result);
                return result;

            }
        }

        /// <summary>
        /// Stays null until the first decode finishes, and is created then instead of when the type
        /// loads.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, String> Cache;
        /// <summary>
        /// Separate from the other classes' lock objects, so decoders in different classes can run
        /// at the same time.
        /// </summary>
        private static readonly Object SyncRoot = new Object();
    }

    /// <summary>
    /// Runs the same steps as the class above with its own resource and constants, so a key is only
    /// meaningful to this class.
    /// </summary>
    internal static class ManifestStringDecoder
    {
        internal static String ReadManifestText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                // XOR undoes itself, so a caller's Key is the wanted value XORed with this
                // constant; for example, a wanted value of 0 needs a Key equal to the constant.
                var Decoded = Key ^ 1255887458;
                // A hit returns without opening the resource, reading the token or looking at
                // Start and Length.
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("906dfdecaf394fa8ac4cf80343757f90"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 286201578;

                // Length is masked like Start, but its constant does not depend on the signing
                // key.
                var l = Length ^ 1328987585;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                // xa has exactly l bytes, so the copied bytes and the mask bytes pair off one to
                // one in order.
                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    /// <summary>
    /// Reads its own resource and keeps its own cache, so its strings never come from another
    /// class's cache.
    /// </summary>
    internal static class ResourceKeyStringDecoder
    {
        internal static String ReadKeyedText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                // XOR with one constant maps each int to exactly one other, so distinct keys give
                // distinct cache entries.
                var Decoded = Key ^ 136778610;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                // The using block disposes the stream before any byte is processed, so only the
                // copied array is used afterwards.
                using(var sr = asm.GetManifestResourceStream("0b99624d6dc4445d9855d98b03c51274"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    // With token halves k1 and k2, a caller passes Start as the real offset XOR k1
                    // XOR k2, and this line turns it back into the real offset.
                    s ^= k1 ^ k2;
                }
                else s ^= 1294561886;

                var l = Length ^ 1489800691;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                // Only finished decodes are stored; an exception earlier leaves the dictionary as
                // it was, and the next call with that key reads the resource again.
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class PublicKeyStringDecoder
    {
        /// <summary>
        /// All three arguments are masked values, not raw offsets or sizes; each is unmasked here
        /// before use.
        /// </summary>
        internal static String ReadPublicKeyText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 665359232;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                // The buffer is as long as the resource, so only offsets inside the resource can
                // be copied for this class.
                using(var sr = asm.GetManifestResourceStream("4e4b45f634764a9cbe8c2e61db00b707"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 495733997;

                var l = Length ^ 528814874;
                var b = new byte[l];
                var k = 0;
                // k counts from zero while p walks the resource, so b[0] holds the byte at offset
                // s.
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                // The slice is decoded as it stands, with no length prefix or terminator; any null
                // characters inside it stay in the string.
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class XorResourceStringReader
    {
        /// <summary>
        /// The lock is held for the whole call, so a slow resource read also blocks callers of this
        /// class whose keys are already cached.
        /// </summary>
        internal static String ReadXorText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 859190101;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("d27e15de699c4b639e49151142b1c2fe"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                // The token is fetched again on every miss, so each decode calls GetName.
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 1229685439;

                var l = Length ^ 1676701429;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                // A new generator is made on every call, so a key's mask does not depend on how
                // many strings were decoded before.
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class EncodedResourceStringLoader
    {
        /// <summary>
        /// Unlike keys, the Start and Length arguments are never cached, so they cannot be looked
        /// up later from the result.
        /// </summary>
        internal static String ReadEncodedText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 212687366;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("ebfa4bc231f141f4809af8c67ebd368f"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 84709513;

                // l counts bytes, which is twice the number of characters returned.
                var l = Length ^ 1677808964;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                // The XOR works in place on b, so after this loop the masked bytes are gone.
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class CachedResourceStringProvider
    {
        /// <summary>
        /// No setup call is needed first, because the first call creates the cache itself.
        /// </summary>
        internal static String ReadCachedText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 291051101;
                // Both the ContainsKey test and the indexer see the same dictionary, because no
                // other thread can change it while the lock is held.
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("21e39ff083b248ac87709a3a1fc3e988"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 596217208;

                var l = Length ^ 2123942904;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                // Every distinct key adds one entry that is never removed, so the cache grows with
                // the number of distinct keys decoded.
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class SeededStringResourceReader
    {
        /// <summary>
        /// Takes the same three masked integers as the other readers, but they only decode
        /// correctly against this class's resource and constants.
        /// </summary>
        internal static String ReadSeededText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 355525180;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("e9550053e9104a12ae0689db8e8467f5"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                // Start is unmasked in a local so the argument keeps its masked value.
                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 1517453061;

                var l = Length ^ 1428832840;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                // The seed is the unmasked key, not the masked Key, so the mask follows the value
                // that is cached.
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class ResourceTextLookup
    {
        /// <summary>
        /// Same steps as the others; all state it reads or writes belongs to this class alone.
        /// </summary>
        internal static String ReadLookupText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 189716007;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("8d84eda03e9845118b746dc3f1dde32a"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                // The offset is unmasked before the length, but the two steps are independent and
                // either order gives the same slice.
                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 54277453;

                var l = Length ^ 816262901;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                // NextBytes fills all l positions, so every copied byte is XORed.
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class GuardedResourceStringReader
    {
        /// <summary>
        /// Each miss repeats the full resource read, because only decoded strings, not the resource
        /// bytes, are kept.
        /// </summary>
        internal static String ReadGuardedText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 89433939;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("f4efc39d35bd4d8e9c6a4b0d6de9c025"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                // Both tests are needed: the null test comes before reading Length, and the length
                // test keeps both ToInt32 reads inside the array.
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 1422108451;

                var l = Length ^ 1062034250;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                // Reached only after a successful decode, so a cached string always came from a
                // full run of the steps above.
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class LockedResourceStringCache
    {
        /// <summary>
        /// Returns the cached result for a repeated key, and otherwise decodes and stores it while
        /// holding the lock.
        /// </summary>
        internal static String ReadLockedText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 1664133358;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("96d69bff30c84bbd8ddcbfa7500d7649"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    s ^= k1 ^ k2;
                }
                else s ^= 2096368865;

                var l = Length ^ 1182452640;
                var b = new byte[l];
                var k = 0;
                // The copy length comes from the unmasked Length alone, not from the resource
                // size, so a short resource makes the indexing fail.
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                // The key stored is the unmasked value, matching the lookup done at the top of the
                // method.
                Cache.Add(Decoded, result);
                return result;

            }
        }

        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }

    internal static class OffsetResourceStringDecoder
    {
        /// <summary>
        /// Last of the readers in this namespace; it differs from the others only in its resource
        /// name and constants.
        /// </summary>
        internal static String ReadOffsetText(int Key, int Start, int Length)
        {
            lock(SyncRoot)
            {
                var Decoded = Key ^ 1351909516;
                if(Cache != null && Cache.ContainsKey(Decoded)) return Cache[Decoded];
                var asm = System.Reflection.Assembly.GetExecutingAssembly();
                byte[] arr;
                using(var sr = asm.GetManifestResourceStream("f18f70c8c3f249d7a2a824de91859c09"))
                {
                    arr = new byte[sr.Length];
                    sr.Read(arr, 0, System.Convert.ToInt32(sr.Length));
                }

                var s = Start;
                var tk = asm.GetName().GetPublicKeyToken();
                if(tk != null && tk.Length == 8)
                {
                    var k1 = System.BitConverter.ToInt32(tk, 0);
                    var k2 = System.BitConverter.ToInt32(tk, 4);
                    // On a signed assembly this branch replaces the fallback constant, so the
                    // offsets depend on the signing key.
                    s ^= k1 ^ k2;
                }
                else s ^= 1156037686;

                var l = Length ^ 220199266;
                var b = new byte[l];
                var k = 0;
                for(var p = s; p < s + l; p++)
                    b[k++] = arr[p];

                var xa = new byte[l];
                var r = new System.Random(Decoded);
                r.NextBytes(xa);
                for(var i = 0; i < l; i++)
                    b[i] ^= xa[i];
                // For example, l = 4 gives two characters, one from bytes 0 and 1 and one from
                // bytes 2 and 3.
                var result = System.Text.Encoding.Unicode.GetString(b);
                if(Cache == null)
                    Cache = new System.Collections.Generic.Dictionary<int, String>();
                Cache.Add(Decoded, result);
                return result;

            }
        }

        /// <summary>
        /// Shared by every call to ReadOffsetText and guarded only by SyncRoot below.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, String> Cache;
        private static readonly Object SyncRoot = new Object();
    }
}
