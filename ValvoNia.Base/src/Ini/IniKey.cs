using ValvoNia.Base.Data;
using System;

namespace ValvoNia.Base.Ini
{
    public class IniKey : IniLine
    {
        private string _name;

        private string _value;

        /// <summary>
        /// Nom de la clé.
        /// </summary>
        public string Name => _name;

        /// <summary>
        /// Valeur de la clé.
        /// </summary>
        public string Value
        {
            // Never null: the setter and constructor both turn null into an empty string.
            get => _value;
            set
            {
                string nouvelleValeur = "";

                if (value != null)
                {
                    nouvelleValeur = value;
                }

                // The line text is only rebuilt on a real change, so an unchanged value keeps its
                // original spacing and formatting.
                if (_value != nouvelleValeur)
                {
                    _value = nouvelleValeur;
                    // Rewriting Line replaces the stored original text with the "name = value"
                    // form, so the file's own spacing for this key is lost.
                    Line = ToString();
                    OnPropertyChanged("Value");
                }
            }
        }

        /// <summary>
        /// Construit un objet IniKey. (sans valeur).
        /// </summary>
        /// <param name="iniFile">IniFile parent.</param>
        /// <param name="line">Ligne du fichier INI (entière).</param>
        /// <param name="name">Nom de la clé.</param>
        public IniKey(IniFile iniFile, string line, string name) : this(iniFile, line, name, null)
        {

        }

        /// <summary>
        /// Construit un objet IniKey.
        /// </summary>
        /// <param name="iniFile">IniFile parent.</param>
        /// <param name="line">Ligne du fichier INI (entière).</param>
        /// <param name="name">Nom de la clé.</param>
        /// <param name="value">Valeur de la clé.</param>
        public IniKey(IniFile iniFile, string line, string name, string value) : base(iniFile, line)
        {
            // Throws before any field is set, so an invalid name never produces a key.
            IniFile.CheckName(name);

            _name = name.Trim();

            if (value == null)
            {
                value = "";
            }

            // Checked after null becomes "", so an absent value is accepted as empty.
            IniFile.CheckValue(value);
            _value = value;

            // A line read from a file keeps its original text; only keys created in code get the
            // generated form.
            if (Line == null)
            {
                Line = ToString();
            }

            IniType = IniLineType.Key;
        }

        /// <summary>
        /// Retourne la représentation sous forme de chaîne de caractères.
        /// </summary>
        /// <returns>La clé en format String.</returns>
        public override string ToString()
        {
            // Always written with one space around '=', e.g. name "Port" and value "80" give "Port
            // = 80".
            return $"{_name} = {_value}";
        }
    }
}
