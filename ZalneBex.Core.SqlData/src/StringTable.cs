/*
 * Looks up strings by integer key in a table that is built once, on first use, from an embedded
 * resource whose name is produced by Decode with key 0. Each entry's key is derived from the byte
 * offset where its string starts in that stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed partial class StringTable
{
    public static string Get(int p) => Table.Instance.Get(p);

    // The version libraries (027, 058, 148) call the same lookup under this name.
    public static string GetString(int p) => Get(p);

    public static string Decode(int p)
    {
        char[] by = "ö×÷ÔÂ".ToCharArray();
        // Every char is XORed with the same mask (131 ^ p), so the loop's backward order does not
        // change the result.
        for (int i = by.Length - 1; i >= 0; i--)
        {
            by[i] ^= (char)(131 ^ p);
        }
        return new string(by);
    }

    internal static int Lookup(int p)
    {
        // Any key not listed returns -1.
        switch (p)
        {
            case 67:
                return -14;
            case 68:
                return -32;
            case 69:
                return -27;
            case 75:
                return -20;
            case 79:
                return -3;
            case 80:
                return -17;
            case 81:
                return -31;
            case 84:
                return -26;
            case 89:
                return -6;
            case 93:
                return -23;
            default:
                return -1;
        }
    }

    private sealed class Table
    {
        private static readonly StringDecoder decoder;

        public static readonly Table Instance;

        private Dictionary<int, string> entries;

        static Table()
        {
            // The decoder must be assigned before Instance is created, because the Table
            // constructor calls it.
            decoder = Decode;
            Instance = new();
        }

        private Table()
        {
            Stream stream = av.jo(Assembly.GetExecutingAssembly().GetManifestResourceStream(decoder(0)));
            entries = [];
            long length = stream.Length;
            BinaryReader reader = new(stream);
            while (stream.Position < length)
            {
                // Keys are (offset + 85) XOR 18045, so the string at offset 0 gets key 17960.
                // Distinct offsets always give distinct keys, so Add never sees a duplicate.
                entries.Add(((int)stream.Position + 85) ^ 18045, reader.ReadString());
            }
        }

        /// <summary>
        /// A key that is not in the table throws KeyNotFoundException.
        /// </summary>
        public string Get(int p) => entries[p];
    }

    private delegate string StringDecoder(int p);
}
