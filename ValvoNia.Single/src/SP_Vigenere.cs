/*
 * Applies a Vigenère-style substitution over a fixed character table, cycling the key over the
 * message. Each message character becomes the table, rotated by that character's index, read at
 * the key character's index. The constructor builds the working key: it pads the given or default
 * key and encrypts it with a resource string. Encrypt and Decrypt then use that derived key.
 */
using System;
using System.Text;

namespace ValvoNia.Single
{
    // XD internal !
    internal class SP_Vigenere
    {
        static string Char_plain = "°1234567890+abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ&éàè¨!ç$,;.:µù%*_+-/|~£²&@#{([-°Âµ$";
        private string _Cle;
        private static string _DefaultKey { get { return "ValvoNia.Single.SP_Vigenere"; } }
        
        public string GetKey() { return _Cle; }

        public SP_Vigenere(string cle = "")
        {
            if (string.IsNullOrEmpty(cle)) cle = _DefaultKey;;
            // Padding with NUL characters to 30 makes the working key at least 30 characters long;
            // CharEncrypt gives each NUL a fixed rotation.
            string TmpKey = cle.PadRight(30, '\0');
            // Encrypt reads _Cle, so this temporary key must be set before the padded key is
            // encrypted with it.
            _Cle = ResourceStrings.Get(20534);
            _Cle = Encrypt(TmpKey);
        }

        public string Encrypt(string ChaineaEncoder)
        {
            char yz = (char)0;
            ASCIIEncoding reference = new ASCIIEncoding();
            string Result = "";
            char[] toarray = ChaineaEncoder.ToCharArray();
            // Message characters are converted to ASCII bytes, so any non-ASCII character becomes
            // '?' before lookup.
            byte[] Mycouple = reference.GetBytes(toarray);
            for (int pos_Mesg = 0; pos_Mesg < ChaineaEncoder.Length;)
            {
            yz = CharEncrypt(_Cle[pos_Mesg % _Cle.Length], (char)Mycouple[pos_Mesg]);
            Result = Result + yz;
               pos_Mesg++;
            }
            return Result;
        }

        /// <summary>
        /// Rotates the table left by the message character's index and reads it at the key
        /// character's index, giving Char_plain[(rotation + cote) mod length]; for example, key
        /// index 3 and message index 5 give Char_plain[8].
        /// </summary>
        internal char CharEncrypt(char X, char Y)
        {
            byte rotation = 0;
            byte cote = (byte)Char_plain.IndexOf(X);
            rotation = (byte)Char_plain.IndexOf(Y);
            // IndexOf returns -1 for a character not in the table, and the byte cast turns that
            // into 255.
            if (rotation == 255)
            {
                rotation = (byte)Char_plain.IndexOf(' ');
                if (rotation == 255) rotation = 0;
            }
            // A NUL message character, such as the key padding, takes a fixed rotation of 95
            // instead of its table index.
            if (Y == 0)
            {
                rotation = 95;
            }
            //gère le rotatif
            return (Char_plain.Substring(rotation) + Char_plain.Substring(0, rotation))[cote];
        }

        public string Decrypt(string ChaineaDecrypter)
        {
            int pos_Mesg;
            char pic = (char)0;
            string Result = "";
            for (pos_Mesg = 0; pos_Mesg < ChaineaDecrypter.Length;)
            {
            pic = CharDecrypt(_Cle[pos_Mesg % _Cle.Length], ChaineaDecrypter[pos_Mesg]);
            Result = Result + pic;
               pos_Mesg++;
            }
            return Result;
        }

        internal char CharDecrypt(char X, char Result)
        {
            string temp;
            byte rotation = (byte)Char_plain.IndexOf(X);
            temp = Char_plain.Substring(rotation) + Char_plain.Substring(0, rotation);
            // Returns Char_plain at (cipher index minus key index) mod table length; for example,
            // cipher index 8 and key index 3 give Char_plain[5].
            return Char_plain[temp.IndexOf(Result)];
        }
    }
}
