/*
 * Holds translation rows of the TRAD table, one per language index and key. Callers can look a row
 * up by key, seed a key in every language, and check a client key's characters. SetDescription
 * defines the column layout the base table works from, and saving is handed to Trad_Factory.
 */
using System;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Trad
{
    public class Trad_Table : Table<Trad_Row>
    {
        public Trad_Table(SP_DataTable dt) : base(dt) { }

        /// <summary>
        /// Filters on TRAD_CLE alone, so when a key exists in several languages the first matching
        /// row is returned, whatever its TRAD_LANG; returns null when no row matches.
        /// </summary>
        public Trad_Row Find(string Key)
        {
            // The key goes through StringToRowFilter before being placed between single quotes in
            // the filter expression.
            var foundRows = this.SelectDataRows("TRAD_CLE" + "='" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(Key) + "'");
            if (foundRows.Length == 0)
                return null;
            else {
                var row = foundRows[0];
                return row.ToSpRow() as Trad_Row;
            }
        }

        /// <summary>
        /// Adds one row per language index from 0 to Constants.NbLangue - 1, each using the key as
        /// its placeholder message; with NbLangue of 3, languages 0, 1 and 2 each get a row.
        /// </summary>
        public void NewRowMultiple(string Key)
        {
            for (int l = 0; l < Constants.NbLangue; l++) {
                Trad_Row myTrad = new Trad_Row(this.GetTable());
                myTrad.TRAD_LANG = l;
                myTrad.TRAD_CLE_FE = string.Empty;
                myTrad.TRAD_CLE = Key;
                myTrad.TRAD_MESS = Key;
                myTrad.TRAD_MOBILE = 0;
                myTrad.TRAD_BOO_MESS = 0;
                this.NewRow(myTrad);
            }
        }
        
        protected override void SetDescription()
        {
            this.nomTable = "TRAD";
            {
                base.CreateStandardColumn(new string[] {
                        "CODE_SOCIETE",
                        "BCANAL",
                        "WHO_CRE",
                        "TYP_TAB"});
                this.sChampId = "";
                base.CreateKey(new string[] {
                        "TRAD_LANG",
                        "TRAD_CLE"});
                base.CreateColumn(new string[] {
                        "TRAD_MESS",
                        "TRAD_MOBILE",
                        "TRAD_CLE_FE",
                        "TRAD_BOO_MESS"});
            }
        }
        
        protected override void GoFactorySave()
        {
            Trad_Factory.Save(this);
        }
        /// <summary>
        /// Retourne <c>true</c> si la clé <paramref name="value"/> est valide pour une clé client. Sinon, retourne <c>false</c> avec un message.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        public static bool CleFeValid(string value, out string message)
        {
            message = null;
            if (value == null) {
                throw new ArgumentNullException("value");
            }
            // Only this trimmed copy is checked, and the caller's string is left as passed, so "
            // AB " is accepted with its spaces still in place.
            value = value.Trim();
            // Blank or whitespace-only input counts as valid, and message stays null.
            if (value == string.Empty) {
                return true;
            }
            // Potentiellement, un code qui contient des accents, ne devrait pas passer.
            if (value.Length > 512) {
                message = "Le code dépasse la taille autorisée de 512 caractères.";
                return false;
            }
            // The allowed set is uppercase A to Z, digits 0 to 9, underscore and period, so
            // lowercase letters and spaces are rejected.
            var validChars = new HashSet<char>();
            for (char c = 'A'; c <= 'Z'; c++)
                validChars.Add(c);
            for (char c = '0'; c <= '9'; c++)
                validChars.Add(c);
            validChars.Add('_');
            validChars.Add('.');
            string X = value;
            int n = 0;
            // Stops at the first character outside the set and names it in the message; for "AB-C"
            // the hyphen at index 2 is reported.
            if (n < X.Length) {
                do {
                    char c = X[n];
                    if (!validChars.Contains(c)) {
                        message = "Le caractère '" + c + "' n'est pas considéré comme un caractère valide. Voir la liste des caractères autorisés dans l'aide en ligne.";
                        return false;
                    }
                    n++;
                }
                while (n < X.Length);
            }
            return true;
        }
    }
}
