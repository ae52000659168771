/*
 * Shifts each character by the alphabet position of the key character at the same index modulo the
 * key length, using an alphabet read from ResourceStrings. The constructor encrypts the supplied
 * string with a resource key, and the result becomes the key for later Encrypt and Decrypt calls.
 */
using System;

/**
 * Cette classe permet de chiffrer ou dechiffrer une chaîne en utilisant
 *  l'algorithme Vigenère.
 * */
namespace ValvoNia.Single
{
    class QuavoRio_Vigenere
    {
        private string key;
        private string alphabet;

        public string GetKey()
        {
            return key;
        }

        public QuavoRio_Vigenere(string cle)
        {            
            alphabet = ResourceStrings.Get(21134);
            // Must be set before the next line, since Encrypt reads key.
            key = ResourceStrings.Get(21295);
            key = Encrypt(cle);
        }

        public string Encrypt(string ChaineaEncoder)
        {
            string ChaineCryptee = "";
            for (int i = 0; i < ChaineaEncoder.Length; i++)
            {
                 char c = EncryptChar(key[i % key.Length], ChaineaEncoder[i]);
                 ChaineCryptee += c.ToString();
            }
            return ChaineCryptee;
        }

        private char EncryptChar(char keyChar, char b)
        {
            // IndexOf gives -1 for a missing character, which the byte cast turns into 0xff, so
            // such characters fall back to '_'.
            byte a2 = (byte)alphabet.IndexOf(keyChar);
            byte index = (byte)alphabet.IndexOf(b);
            if (index == 0xff)   
            {
                index = (byte)alphabet.IndexOf('_'); //on prend '_' par défaut si le caractère n'est pas dans le dico
            }
            if (a2 == 0xff)
            {
                a2 = (byte)alphabet.IndexOf('_');
            }
            // Indexing this rotation by a2 yields alphabet[(index + a2) % length]; with length 26,
            // index 24 and a2 3 this is alphabet[1].
            string str2 = alphabet.Substring(index, alphabet.Length - index) + alphabet.Substring(0, index);
            return str2[a2];
        }

        public string Decrypt(string ChaineaDecrypter)
        {
            return Decrypt(ChaineaDecrypter, false);
        }

        public string Decrypt(string ChaineaDecrypter, bool bDecrypter)
        {
            // When true, the input is returned unchanged.
            if (bDecrypter == false)
            {
                string ChaineDecryptee = string.Empty;
                for (int i = 0; i < ChaineaDecrypter.Length; i++)
                {
                    char c = DecryptChar(key[i % key.Length], ChaineaDecrypter[i]);
                    ChaineDecryptee += c.ToString();
                }

                return ChaineDecryptee;
            }

            return ChaineaDecrypter;
        }

        private char DecryptChar(char keyChar, char b)
        {

            byte a2 = (byte)alphabet.IndexOf(keyChar);

            string str2 = alphabet.Substring(a2) + alphabet.Substring(0, a2); //- on part du caractère courant jusqu'à la fin du "dico " + on reprend au début du dico jusqu'au caractère courant
            // Position in the rotation is the original position minus a2, modulo the length,
            // reversing EncryptChar.
            return alphabet[str2.IndexOf(b)];
        }
    }
}
