/*
 * Loads strings from an embedded resource and returns them by integer key, and maps some integer
 * codes to negative values. StringTable builds its dictionary once, when first used, reading
 * length-prefixed strings until the stream ends. Each string's key comes from its start offset.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

internal sealed class StringLookup
{
    public static string GetString(int x)
    {
        return StringTable.Instance.Find(x);
    }

    public static string DecodeChars(int x)
    {
        char[] y = "\u00d2\u00f2\u00dc\u00fa\u00f8".ToCharArray();
        // Each char is XORed with 149 and with x; the backward walk does not change the result.
        for (int i = y.Length; i-- > 0;)
            y[i] = (char)(y[i] ^ 149 ^ x);
        return new string(y);
    }


    internal static int SelectCodeA(int x) {
        int y = x;
        if (y == 82) return -31;
        // For example, 93 gives case 3, which returns -14; any input not matched returns -1.
        switch (y - 90) {
            case 0:
                return -13;
            case 1:
                return -1;
            case 2:
                return -1;
            case 3:
                return -14;
            case 4:
                return -8;
        }
        if (y == 97) return -2;
        return -1;
    }

    internal static int SelectCodeB(int x) {
        int y = x;
        // For example, 117 gives case 13, which returns -12.
        switch (y - 104) {
            case 13:
                return -12;
            case 12:
                return -32;
            case 6:
                return -28;
            case 7:
                return -27;
            case 4:
                return -23;
            case 3:
                return -29;
            case 9:
                return -30;
            case 0:
                return -21;
            case 5:
                return -25;
        }
        return -1;
    }

    private sealed class StringTable
    {
        /// <summary>
        /// Decoder must stay above Instance, because static fields initialize in text order and the
        /// constructor calls Decoder.
        /// </summary>
        private static readonly StringDecoder Decoder = new(DecodeChars);
        public static readonly StringTable Instance = new StringTable();
        private Dictionary<int, string>? _strings;
        private StringTable()
        {
            var bh = q.ep(Assembly.GetExecutingAssembly()
                .GetManifestResourceStream(Decoder(0)));
            _strings = new();
            var br = new BinaryReader(bh);
            var len = bh.Length;
            while (bh.Position < len)
            {
                // The key is taken before reading. For a string at offset 0, (0+88)^7258 = 7170.
                var key = ((int)bh.Position + 88) ^ 7258;
                var read = br.ReadString();
                _strings.Add(key, read);
            }
        }
        /// <summary>
        /// An unknown key throws KeyNotFoundException.
        /// </summary>
        public string Find(int x) => _strings![x];
    }

    private delegate string StringDecoder(int value);
}
