/*
 * Reads an XOR-masked header block from a stream and unmasks it, then parses a flags byte, an
 * algorithm id and a key from it. The key comes either from the header or from the executing
 * assembly's public key, and the mask doubles as the IV. The rest of the stream is then decrypted
 * and sent through o.cm, or copied as it is, into a new memory stream. Switch-driven state loops
 * do the work, and their entry states come from o.cn and o.co.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

internal class s
{
    static s()
    {
    }

    /// <summary>
    /// The input is read in this order: a UInt16 header length, that many header bytes, one
    /// mask-length byte, then the mask. Everything after the mask is the payload, and the result is
    /// a new MemoryStream.
    /// </summary>
    public static Stream ec(Stream c)
    {
        var reader = new BinaryReader(c);
        int length = 0;
        byte[] data = null;
        int maskLength = 0;
        byte[] mask = null;
        int index = 0;
        // The first state comes from o.cn(34), and unknown states fall back to it. Cases 1, 6, 7,
        // 2, 3, 5 and 0 chain the reads, then 4, 8 and 9 unmask.
        int state = o.cn(34);
        bool unmasked = false;
        while (!unmasked)
        {
            switch (state)
            {
                case 0:
                    index = 0;
                    state = 4;
                    break;
                case 1:
                    length = reader.ReadUInt16();
                    state = 6;
                    break;
                case 2:
                    maskLength = reader.ReadByte();
                    state = 3;
                    break;
                case 3:
                    mask = new byte[maskLength];
                    state = 5;
                    break;
                case 4:
                    // An empty header (length 0) ends the loop here, before any byte is XORed.
                    if (index == 0)
                    {
                        unmasked = index >= length;
                        state = 8;
                    }
                    else
                    {
                        state = o.co(40);
                    }
                    break;
                case 5:
                    reader.Read(mask, 0, mask.Length);
                    state = 0;
                    break;
                case 6:
                    data = new byte[length];
                    state = 7;
                    break;
                case 7:
                    reader.Read(data, 0, length);
                    state = 2;
                    break;
                case 8:
                    // The mask repeats cyclically: with a 4-byte mask, byte 5 is XORed with
                    // mask[1].
                    data[index] = (byte)(data[index] ^ mask[index % maskLength]);
                    state = 9;
                    break;
                case 9:
                    index++;
                    // This stops after the last header byte; the state stays 8, but the loop exits
                    // first.
                    unmasked = index >= length;
                    state = 8;
                    break;
                default:
                    state = o.cn(34);
                    break;
            }
        }

        byte flags = 0;
        SymmetricAlgorithm algorithm = null;
        byte algorithmId = 0;
        byte keyOffset = 0;
        int keyLength = 0;
        byte[] key = null;
        using (var header = new BinaryReader(new MemoryStream(data, false)))
        {
            // The header's leading length-prefixed string is read and discarded.
            header.ReadString();
            bool headerRead = false;
            // The entry step comes from o.co(27). In the cases, 6 reads flags, then 3 reads the
            // algorithm id and hands off to o.cn(26). Case 0 reads the key offset, 1 the key
            // length, 4 allocates the key, 2 reads it, and 7 checks the offset.
            int step = o.co(27);
            while (!headerRead)
            {
                switch (step)
                {
                    case 0:
                        keyOffset = header.ReadByte();
                        step = 1;
                        break;
                    case 1:
                        keyLength = header.ReadByte();
                        step = 4;
                        break;
                    case 2:
                        header.Read(key, 0, keyLength);
                        step = 7;
                        break;
                    case 3:
                        algorithmId = header.ReadByte();
                        step = o.cn(26);
                        break;
                    case 4:
                        key = new byte[keyLength];
                        step = 2;
                        break;
                    case 5:
                        header.Read(key, 0, keyLength);
                        step = 8;
                        break;
                    case 6:
                        flags = header.ReadByte();
                        step = 3;
                        break;
                    case 7:
                        // An offset of 64 or more takes the key from the assembly's public key and
                        // replaces what step 2 read. For example, offset 64 with length 16 copies
                        // public-key bytes 76 to 91.
                        if (keyOffset >= 64)
                        {
                            var publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                            if (publicKey == null)
                            {
                                throw new InvalidOperationException();
                            }
                            Buffer.BlockCopy(publicKey, keyOffset + 12, key, 0, keyLength);
                            headerRead = true;
                        }
                        else
                        {
                            // Smaller offsets read a second run of keyLength header bytes over the
                            // first before finishing.
                            step = 5;
                        }
                        break;
                    case 8:
                        headerRead = true;
                        break;
                    default:
                        step = o.co(27);
                        break;
                }
            }

            Type algorithmType = null;
            // Ids 1 to 5 select DES, AES, TripleDES, Rijndael or RC2, and that type's public
            // static Create is invoked by reflection.
            switch (algorithmId)
            {
                case 1:
                    algorithmType = typeof(DES);
                    break;
                case 2:
                    algorithmType = typeof(Aes);
                    break;
                case 3:
                    algorithmType = typeof(TripleDES);
                    break;
                case 4:
                    algorithmType = typeof(Rijndael);
                    break;
                case 5:
                    algorithmType = typeof(RC2);
                    break;
            }
            algorithm = (SymmetricAlgorithm)algorithmType.InvokeMember("Create", BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);

            bool assigned = false;
            int assignStep = o.cn(26);
            while (!assigned)
            {
                switch (assignStep)
                {
                    case 0:
                        // The mask is reused as the IV, so its length must match the algorithm's
                        // block size and the key must have a valid length, or the setters throw.
                        algorithm.IV = mask;
                        assignStep = 1;
                        break;
                    case 1:
                        algorithm.Key = key;
                        assignStep = 2;
                        break;
                    case 2:
                        assigned = true;
                        break;
                    default:
                        assignStep = o.cn(26);
                        break;
                }
            }
        }

        var output = new MemoryStream();
        // Flag bit value 2 marks an encrypted payload, and inside it bit value 1 picks o.cm over a
        // plain copy.
        if ((flags & 2) != 0)
        {
            using (var decrypted = new CryptoStream(reader.BaseStream, algorithm.CreateDecryptor(), CryptoStreamMode.Read))
            {
                if ((flags & 1) != 0)
                {
                    o.cm(decrypted, output);
                }
                else
                {
                    ed(decrypted, output);
                }
            }
        }
        else if (flags == 1)
        {
            // Unencrypted payloads go to o.cm only when flags is exactly 1. Flags 5 has bit 2
            // clear but is not 1, so it falls to the plain copy.
            o.cm(reader.BaseStream, output);
        }
        else
        {
            ed(reader.BaseStream, output);
        }
        // The stream is rewound so the caller reads the result from its start.
        output.Position = 0;
        return output;
    }

    /// <summary>
    /// Copies c into i in 81920-byte chunks until Read returns zero or less, and i is neither
    /// flushed nor rewound.
    /// </summary>
    public static void ed(Stream c, Stream i)
    {
        var buffer = new byte[81920];
        while (true)
        {
            var read = c.Read(buffer, 0, buffer.Length);
            if (read <= 0)
            {
                return;
            }
            i.Write(buffer, 0, read);
        }
    }
}
