/// <summary>
/// Returns strings by integer key from a table built once, on first use, by reading length-prefixed
/// strings from an embedded resource; abm builds that resource's name from a fixed character array
/// and its argument, and Table holds the single shared dictionary that abl reads from.
/// </summary>
internal sealed class da
{
    public static string abl(int i)
    {
        return Table.Instance.Get(i);
    }

    public static string abm(int i)
    {
        char[] m = "%\u0010$\u0005\0".ToCharArray();
        for (int p = m.Length; --p >= 0; )
        {
            // Each character is XORed with the same value, built from fixed constants and i, so
            // the result depends only on i.
            m[p] = (char)(m[p] ^ (unchecked((-59427385 ^ 127458907) - -507558120) ^ 439264465) ^ i);
        }
        return new string(m);
    }

    private sealed class Table
    {
        private static readonly da.NameDecoder decodeName = new da.NameDecoder(da.abm);
        public static readonly da.Table Instance;
        private System.Collections.Generic.Dictionary<int, string> strings;

        static Table()
        {
            Instance = new da.Table();
        }

        private Table()
        {
            System.IO.Stream stream = dp.aex(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(decodeName.Invoke(0)));
            System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);
            long length = stream.Length;
            strings = new System.Collections.Generic.Dictionary<int, string>();
            while (stream.Position < length)
            {
                // Each key is taken from the stream position before the read, so it is unique; a
                // key abl asks for that was never added makes the indexer throw
                // KeyNotFoundException.
                strings.Add(((int)stream.Position + 46) ^ 26679, reader.ReadString());
            }
        }

        public string Get(int i)
        {
            return strings[i];
        }
    }

    private delegate string NameDecoder(int p0);
}
