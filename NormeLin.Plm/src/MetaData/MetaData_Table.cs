/*
 * Writes typed metadata entries into the PLM_METADATA table, keyed by table name, code, optional
 * key column and row id, and optional column. NewMeta always builds and adds a new row, while
 * MergeMeta first searches for a row matching the same key and overwrites its value, or falls back
 * to NewMeta when none matches. Both methods pick a type letter and a value column from the
 * generic type T. Saving is passed to MetaData_Factory.
 */
using System.Xml.Linq;
using NormeLin;

namespace NormeLin.Plm.MetaData
{
    public class MetaData_Table : Table<MetaData_Row>
    {
        public MetaData_Table(SP_DataTable dt) : base(dt) { }

        public MetaData_Table() : base() { }

        protected override void SetDescription()
        {
            // Nom de la table
            nomTable = "PLM_METADATA";

            // Rangement dans la factory
            sChampId = "";
            // The key is composite: table, code, key column name, row id and column together
            // identify one metadata entry, which is the same set of fields MergeMeta filters on.
            CreateKey("MDT_TBL", "MDT_CODE", "MDT_ID_COL", "MDT_ROW_ID", "MDT_COL");

            #region Création des colonnes
            CreateStandardColumn();

            // Colonnée de base
            CreateColumn("MDT_TBL", "MDT_CODE", "MDT_ID_COL", "MDT_ROW_ID", "MDT_COL", "MDT_TYP");

            #endregion
        }

        protected override void GoFactorySave()
        {
            MetaData_Factory.Save(this);
        }

        public void NewMeta<T>(string code, T value, string tableName, string colIdName = null, int? colIdValue = null, string colName = null)
        {
            var dtrow = new MetaData_Row(GetTable());
            dtrow.MDT_TBL = tableName;

            if (!string.IsNullOrWhiteSpace(colIdName))
            {
                // A key column name without a row id is refused here, so any row with MDT_ID_COL
                // set also has MDT_ROW_ID set.
                if (colIdValue == null) throw new SP_SQLDatabaseException(new System.Exception("si la colonne clé est renseignée, la valeur de clé colonne doit l'être également"));
                dtrow.MDT_ID_COL = colIdName;
                dtrow.MDT_ROW_ID = colIdValue;
            }

            dtrow.MDT_CODE = code;

            if (!string.IsNullOrWhiteSpace(colName))
                dtrow.MDT_COL = colName;

            // The double and int checks match only those exact types, so T of double? or long
            // falls through to 'C' and is stored as trimmed text.
            if (typeof (double).IsAssignableFrom(typeof (T)) ||
                typeof (int).IsAssignableFrom(typeof (T)))
            {
                dtrow.MDT_TYP = 'N';
                dtrow.MDT_N = value;
            }

            else if (typeof(T) == typeof(System.DateTime))
            {
                dtrow.MDT_TYP = 'D';
                dtrow.MDT_D = value;
            }

            else if (typeof(T) == typeof(XElement))
            {
                dtrow.MDT_TYP = 'X';
                dtrow.MDT_X = value.ToString();
            }
            else
            {
                dtrow.MDT_TYP = 'C';
                dtrow.MDT_C = value.ToString().Trim();
            }

            NewRow(dtrow);
        }
        public void MergeMeta<T>(string code, T value, string tableName, string colIdName = null, int? colIdValue = null, string colName = null)
        {
            string critere = $"MDT_TBL = '{EscapeFilterValue(tableName)}' and MDT_CODE= '{EscapeFilterValue(code)}'";
            // The key column criteria are added only when both the name and the id are given, so
            // if one is missing, the lookup matches only on table, code and column.
            if (!string.IsNullOrWhiteSpace(colIdName) && colIdValue != null)
                critere += $" and MDT_ID_COL = '{EscapeFilterValue(colIdName)}' and MDT_ROW_ID='{colIdValue}'";

            if (!string.IsNullOrWhiteSpace(colName))
                critere += " and MDT_COL = '" + EscapeFilterValue(colName) + "'";

            // SelectFirst takes the first match only, so if the key has duplicate rows, the others
            // are left unchanged.
            var dtrow = (MetaData_Row)SelectFirst(critere);


            if (dtrow != null)
            {
                if (typeof(double).IsAssignableFrom(typeof(T)) ||
                    typeof(int).IsAssignableFrom(typeof(T)))
                {
                    dtrow.MDT_TYP = 'N';
                    dtrow.MDT_N = value;
                }

                else if (typeof(T) == typeof(System.DateTime))
                {
                    dtrow.MDT_TYP = 'D';
                    dtrow.MDT_D = value;
                }

                else if (typeof(T) == typeof(XElement))
                {
                    dtrow.MDT_TYP = 'X';
                    dtrow.MDT_X = value.ToString();
                }
                else
                {
                    dtrow.MDT_TYP = 'C';
                    dtrow.MDT_C = value.ToString().Trim();
                }
            }
            else
            {
                // Nothing matched, so a new row is created with the same key and value.
                NewMeta(code, value, tableName, colIdName, colIdValue, colName);
            }
        }

        /// <summary>
        /// Doubles single quotes so that a value closes its quoted filter literal correctly, for
        /// example "O'Neil" becomes "O''Neil"; null returns null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
