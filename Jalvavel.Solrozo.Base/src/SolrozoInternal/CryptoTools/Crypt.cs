/*
 * Turns a protected input stream back into plain bytes. DecryptStream unmasks a small header, then
 * takes from it a flags byte, an algorithm selector and the secret key. Depending on the flags, it
 * decrypts, decompresses or simply copies the rest of the input into a MemoryStream, which it
 * returns at position 0. getSymmetricAlgorithm maps the selector byte to an algorithm object, and
 * streamCopy moves the bytes in each branch.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using System.IO;

namespace SolrozoInternal.CryptoTools
{
    class Crypt
    {
        #region Decryption
        // Lit l'en-tête, déchiffre et/ou décompresse le flux
        public static Stream DecryptStream(Stream input)
        {
            BinaryReader binaryReader = new BinaryReader(input);

            // Header layout: a UInt16 length, that many masked bytes, one key-length byte and then
            // the key. Whatever follows in the input is the payload.
            int dataLen = binaryReader.ReadUInt16();
            byte[] data = new byte[dataLen];
            binaryReader.Read(data, 0, dataLen);
            int keyLen = binaryReader.ReadByte();
            byte[] key = new byte[keyLen];
            binaryReader.Read(key, 0, key.Length);

            // The key repeats over the data: with keyLen 3, data[0], data[3] and data[6] are all
            // XORed with key[0]. A zero key length with non-empty data throws
            // DivideByZeroException.
            for (int index = 0; index < dataLen; index++)
                data[index] ^= key[index % keyLen];

            byte algorithm = 0;
            SymmetricAlgorithm symmetricAlgorithm = null;


            using (BinaryReader binaryDataReader = new BinaryReader(new MemoryStream(data, false)))
            {
                binaryDataReader.ReadString();

                algorithm = binaryDataReader.ReadByte();

                //Encryption algorithm
                byte encryptAlgoByte = binaryDataReader.ReadByte();

                //Position of the secret key
                byte posSecret = binaryDataReader.ReadByte();
                
                //Secret key length
                int secretLen = binaryDataReader.ReadByte();
                byte[] secret = new byte[secretLen];
                binaryDataReader.Read(secret, 0, secretLen);

                // posSecret is a byte, so values 0 to 63 take the first branch. Values 64 to 255
                // copy the secret from the assembly's public key, starting at offset posSecret +
                // 12, and a range past the end of that key throws ArgumentException.
                if (posSecret < 0x40)
                {
                    binaryDataReader.Read(secret, 0, secretLen);
                }
                else
                {
                    //Construction de la clef à partir de la clef publique de l'assembly
                    byte[] key0 = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
                    // When no public key is returned, the secret cannot be built, so the call
                    // fails with InvalidOperationException.
                    if (key0 == null)
                        throw new InvalidOperationException();
                    Buffer.BlockCopy(key0, posSecret + 12, secret, 0, secretLen);
                }

                //Chargement de la clef et de l'IV
                symmetricAlgorithm = getCryptoSymmetricAlgorithm(encryptAlgoByte);
                // The XOR key also serves as the IV, so its length must fit the algorithm, for
                // example 16 bytes for Aes. An unknown selector byte gives null here, so this line
                // throws NullReferenceException even when the flags ask for no decryption.
                symmetricAlgorithm.IV = key;
                symmetricAlgorithm.Key = secret;
            }


            MemoryStream memoryStream = new MemoryStream();
            // Flag examples: 3 decrypts then decompresses, 2 only decrypts, 1 only decompresses
            // and 0 copies the data as is. 5 is also copied as is, because the decompress-only
            // branch needs the byte to equal 1 exactly.
            if ((algorithm & 0x2) != 0) //Bit 2 : cryptage
            {
                // Disposing the CryptoStream also closes the input stream, so the caller cannot
                // reuse it after this branch.
                using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream,
                    symmetricAlgorithm.CreateDecryptor(), CryptoStreamMode.Read)) { streamCopy(cryptoStream, memoryStream); }
                if ((algorithm & 0x1) != 0) //Bit 1 : compression
                {
                    memoryStream.Position = 0;
                    MemoryStream sourceStream = new MemoryStream();
                    DllHelpers.Decompress(memoryStream, sourceStream);
                    memoryStream = sourceStream;
                }
            }
            else if (algorithm == 0x1)
            {
                DllHelpers.Decompress(binaryReader.BaseStream, memoryStream);
            }
            else
            {
                streamCopy(binaryReader.BaseStream, memoryStream);
            }

            // Rewinding lets the caller read from the first plain byte.
            memoryStream.Position = 0;
            return memoryStream;
        }

        //Retourne l'objet de cryptage à partir du byte de configuration
        public static SymmetricAlgorithm getCryptoSymmetricAlgorithm(byte algoByte)
        {
            return getSymmetricAlgorithm(algoByte);
        }

        //Retourne l'objet de cryptage correspondant au byte, null si inconnu
        private static SymmetricAlgorithm getSymmetricAlgorithm(byte encryptAlgoByte)
        {
            switch (encryptAlgoByte)
                {
                    case 1: return DES.Create();
                    case 2: return Aes.Create();
                    case 3: return TripleDES.Create();
                    case 4: return Rijndael.Create();
                    case 5: return RC2.Create();
                    case 6: return new StreamXorAlgorithm();
                    case 7: return new Ed25519SymmetricAlgorithm();
                }
            return null;
        }

        public static void streamCopy(Stream sourceStream, Stream outputStream)
        {
            // Copies in 4096-byte chunks until Read returns 0, which leaves both streams
            // positioned at their ends.
            const int bufferSize = 4096;
            byte[] buffer = new byte[bufferSize];
            while (true)
            {
                int read = sourceStream.Read(buffer, 0, buffer.Length);
                if (read <= 0)
                    return;
                outputStream.Write(buffer, 0, read);
            }
        }
        #endregion
    };
}
