/*
 * Builds a row-filter expression for a grid column whose cells show one field but filter on a key
 * field. When the column has a lookup table, the subclass comparison is run against the table's
 * displayed field. The key values of the matching rows then become an equality or an IN list on
 * the column's own data property. Without a table, the comparison is used directly only when the
 * key and displayed fields are the same. Subclasses supply just the filter name and the comparison
 * text.
 */
using System;
using ValvoNia.Base.Tools;
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;

namespace ElnoRa.Data.NormeLinGridView.Filters.DbSearchTextBoxFilter
{
    public abstract class DataBaseFilter : TextBaseFilter
    {
        private DbSearchTextBoxColumn dbSearchTextBoxColumn;

        public abstract override string Name
        {
            get;
        }

        /// <summary>
        /// Receives a field name and the raw search text, and returns one comparison; each subclass
        /// escapes the text itself.
        /// </summary>
        public abstract string GetDataStringFilter(string champsCle, string value);

        public DataBaseFilter(DbSearchTextBoxColumn dbSearchTextBoxColumn)
            :base(dbSearchTextBoxColumn)
        {
            if (dbSearchTextBoxColumn == null)
            {
                throw new ArgumentNullException();
            }
            this.dbSearchTextBoxColumn = dbSearchTextBoxColumn;
        }

        public override string GetStringFilter(string slitStringValue)
        {
            if (dbSearchTextBoxColumn.SPTable != null)
            {
                //Rechercher dans la table
                System.Data.DataRow[] dataRow = dbSearchTextBoxColumn.SPTable.SelectDataRows
                (
                    GetDataStringFilter(dbSearchTextBoxColumn.ChampAffiche.ToString(), slitStringValue)
                );

                // A single match gives an equality such as "Col = 42"; the key value is appended
                // unquoted.
                if (dataRow != null && dataRow.Length == 1)
                {
                    string champsCle = dbSearchTextBoxColumn.ChampCle;

                    // A non-empty ChampCleSPTable names the key field inside the lookup table when
                    // it differs from the column's ChampCle.
                    if (dbSearchTextBoxColumn.ChampCleSPTable != string.Empty)
                    {
                        champsCle = dbSearchTextBoxColumn.ChampCleSPTable;
                    }

                    return base.DataPropertyName + " = " + dataRow[0][champsCle];
                }
                else if (dataRow != null && dataRow.Length > 1)
                {
                    //WHERE champs IN -- boucle sur les resultat
                    string sqlInQuery = string.Format("{0} IN(", base.DataPropertyName);

                    string champsCle = string.IsNullOrEmpty(dbSearchTextBoxColumn.ChampCleSPTable) ? dbSearchTextBoxColumn.ChampCle : dbSearchTextBoxColumn.ChampCleSPTable;

                    // Keys are joined with commas and no quoting: matches with keys 3, 7 and 9
                    // give "Col IN(3,7,9)".
                    for (int i = 0; i < dataRow.Length; i++)
                    {
                        if (i > 0)
                        {
                            sqlInQuery += ",";
                        }
                        sqlInQuery += dataRow[i][champsCle];
                    }
                    sqlInQuery += ")";

                    return sqlInQuery;
                }
                else
                {
                    // No lookup row matched, so the same constant as the no-lookup case is
                    // returned instead of an empty filter.
                    return "1 = NONE ";
                }
            }
            else if (dbSearchTextBoxColumn.ChampCle == dbSearchTextBoxColumn.ChampAffiche)
            {
                // Key and displayed field are the same column, so the comparison can be applied to
                // the grid data without a lookup.
                return GetDataStringFilter(dbSearchTextBoxColumn.ChampAffiche.ToString(), slitStringValue);
            }
            else
            {
                return "1 = NONE";
            }
        }
    }
}
