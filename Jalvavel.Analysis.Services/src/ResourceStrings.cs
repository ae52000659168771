/*
 * Serves strings by integer id from a table built once from an embedded resource. The first
 * GetString call runs the static StringTable setup, which reads the whole stream as
 * length-prefixed strings and keys each one by its byte offset.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class ResourceStrings
{
    public static string GetString(int id)
    {
        return StringTable.Instance.Lookup(id);
    }

    public static string Decode(int key)
    {
        char[] chars = "\u0002\n2,".ToCharArray();
        for (int i = chars.Length - 1; i >= 0; i--)
        {
            // Each char is XORed with 103 and then with the key; chars are independent, so the
            // backwards loop order does not change the result.
            chars[i] = (char)(chars[i] ^ 103 ^ key);
        }

        return new string(chars);
    }

    private sealed class StringTable
    {
        private static readonly StringLookup decoder;

        public static readonly StringTable Instance;

        private Dictionary<int, string> strings;

        static StringTable()
        {
            decoder = new StringLookup(Decode);
            Instance = new StringTable();
        }

        private StringTable()
        {
            Stream stream = ao.lj(Assembly.GetExecutingAssembly().GetManifestResourceStream(decoder(0)));
            BinaryReader reader = new BinaryReader(stream);
            long length = stream.Length;
            strings = new Dictionary<int, string>();
            while (stream.Position < length)
            {
                // The id is (offset + 18) XOR 22331, so the string at offset 0 gets id 22313;
                // ReadString advances Position to the next string.
                strings.Add(((int)stream.Position + 18) ^ 22331, reader.ReadString());
            }
        }

        public string Lookup(int id)
        {
            // An id not in the table throws KeyNotFoundException.
            return strings[id];
        }
    }

    private delegate string StringLookup(int key);
}
