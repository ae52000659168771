using System;
using System.Collections;

namespace QuavoRio.ExportXML
{
    internal class Section
    {
        /// <summary>
        /// Collection des clefs appartenant à la section
        /// </summary>
        private Hashtable clefs = new Hashtable();

        /// <summary>
        /// Constructeur de la classe Section
        /// </summary>
        public Section() {}

        /// <summary>
        /// Définit la valeur d'une clef
        /// </summary>
        /// <param name="key">Nom de la clef</param>
        /// <param name="value">Valeur de la clef</param>
        public void SetKey(string key, string value)
        {
            // Any '=' in the key is rejected, since on reload it would split the line into
            // a wrong key and value.
            if (key.IndexOf("=") >= 0) throw new Exception("The caracter ' =' is forbidden");
            // Setting an existing key overwrites its value, so duplicate keys in a file keep the
            // last one read.
            if (this.clefs.ContainsKey(key))
            {
                this.clefs[key] = value;
            }
            else
            {
                this.clefs.Add(key, value);
            }
        }

        /// <summary>
        /// Retourne la valeur d'une clef donnée.
        /// </summary>
        public string this[string key]
        {
            get
            {
                if (this.clefs.ContainsKey(key) == true)
                {
                    // ToString throws if a null value was stored through SetKey.
                    return this.clefs[(key)].ToString();
                }
                else
                {
                    // A missing key is added with an empty value as a side effect of reading, so
                    // Keys and saved output include every key ever queried.
                    this.SetKey(key, "");
                    return "";
                }
            }
            set
            { this.SetKey(key, value); }
        }

        /// <summary>
        /// Supprime une clef
        /// </summary>
        /// <param name="key">Nom de la clef </param>
        public void DeleteKey(string key)
        {
            if (this.clefs.ContainsKey(key) == true)
            {
                this.clefs.Remove(key);
            }
        }

        /// <summary>
        /// Collection des clefs de la section
        /// </summary>
        public ICollection Keys
        {
            get { return this.clefs.Keys; }
        }
    }
}
