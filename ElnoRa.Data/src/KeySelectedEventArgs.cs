/*
 * Event data holding a returned value, an optional returned key and a flag; the chosen constructor
 * decides the flag, and all three are read-only once built.
 */
using ElnoRa.Data.Properties;
using System;

namespace ElnoRa.Data
{
    public class KeySelectedEventArgs : EventArgs
    {
        private string _sValeurRetour = string.Empty;
        private string _sValeurRetourCle = string.Empty;
        bool _bIsNewKey;

        public string ValeurRetour
        {
            get { return _sValeurRetour; }
        }

        public string ValeurRetourCle
        {
            get { return _sValeurRetourCle; }
        }

        public bool IsNewKey
        {
            get { return _bIsNewKey; }
        }

        public KeySelectedEventArgs(string valeurRetour, string valeurRetourCle)
        {
            _sValeurRetour = valeurRetour;
            _sValeurRetourCle = valeurRetourCle;
            _bIsNewKey = false;
        }
        /// <summary>
        /// With no key, the key becomes an empty string and IsNewKey is true; the two-argument
        /// constructor sets it to false instead.
        /// </summary>
        public KeySelectedEventArgs(string valeurRetour)
        {
            _sValeurRetour = valeurRetour;
            _sValeurRetourCle = "";
            _bIsNewKey = true;
        }
    }
}
