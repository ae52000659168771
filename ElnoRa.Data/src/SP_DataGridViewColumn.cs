/*
 * Builds DbSearchTextBoxColumn picker columns for grids from a column name, an optional separate
 * displayed field, a table, and either an auto-creation flag, a query text, a command or a table
 * object. Each overload constructs the column, then hands it to
 * ElnoRa.SP_DataGridViewColumn.SetColumn, a different class from this partial one, with the key
 * column name and usually the table. Settings made after that call, such as visibility, width,
 * query mode or header text, are the last writes to those properties. Each editing cell later
 * copies these column settings onto its editing control when editing begins.
 */
using ValvoNia.Base;
using NormeLin;
using System.Windows.Forms;

namespace ElnoRa.Data
{
    public static partial class SP_DataGridViewColumn
    {
        #region AddColumn
        /// <summary>
        /// Another version's overload: a picker column on a query given as a command (112's material-equality screen),
        /// keyed, bound and named by the column name as the (name, table, auto-creation) overload is, showing the given
        /// field; no table, so the header is the column name's translation.
        /// </summary>
        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonne, System.Data.Common.DbCommand command, string sNomColonneAffiche)
        {
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn("", sNomColonne, sNomColonneAffiche, true, command);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonne);
            return cmb;
        }

        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonne, string sNomTable, bool AutoCreation, int context = 0)
        {
            // Key and displayed field are both sNomColonne, and only this overload forwards
            // context to SetColumn.
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn(sNomTable, sNomColonne, sNomColonne, false, "", AutoCreation);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonne, sNomTable, context);
            return cmb;
        }

        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonne, string sNomTable, bool AutoCreation, bool bVisible, int iMaxLength)
        {
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn(sNomTable, sNomColonne, sNomColonne, false, "", AutoCreation);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonne, sNomTable);
            cmb.Visible = bVisible;
            // The cell copies iMaxLength into the editing control's MaxLength each time editing
            // begins, so this limits typed input.
            cmb.iMaxLength = iMaxLength;
            return cmb;
        }

        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonneCle, string sNomColonneAffiche, string sNomTable, bool AutoCreation)
        {
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn(sNomTable, sNomColonneCle, sNomColonneAffiche,false, "", AutoCreation);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonneCle, sNomTable);
            return cmb;
        }

        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonneCle, string sNomColonneAffiche, string sNomTable, bool AutoCreation, int iWidth)
        {
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn(sNomTable, sNomColonneCle, sNomColonneAffiche, false, "", AutoCreation);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonneCle, sNomTable);
            // The width is assigned after SetColumn, so this value is the one the column keeps.
            cmb.Width = iWidth;
            return cmb;
        }

        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonne, string sNomTable, string sRequete, int context = 0)
        {
            // Reuses the (name, table, auto-creation) overload with auto-creation off, so the key
            // and the displayed field are both sNomColonne, then switches the column to query
            // mode.
            var cmb = AddDbSearchTextBoxColumn(sNomColonne, sNomTable, false, context);
            cmb.ModeRequete = true;
            cmb.Requete = sRequete;
            return cmb;
        }

        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonneCle, string sNomColonneAffiche, string sNomTable, string sRequete)
        {
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn(sNomTable, sNomColonneCle, sNomColonneAffiche,false, "", false);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonneCle, sNomTable);
            // In query mode the editing control takes ModeRequete and Requete from the column at
            // edit start and again when it gains focus.
            cmb.ModeRequete = true;
            cmb.Requete = sRequete;
            return cmb;
        }

        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonneCle, string sNomColonneAffiche, string sNomTable, SOLVEVAN_Table table)
        {
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn(sNomTable, sNomColonneCle, sNomColonneAffiche, false, "", false);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonneCle, sNomTable);
            cmb.SPTable = table;

            //Traduction
            cmb.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.SP_Traduction.GetDescriptionForTableColonne(sNomTable, sNomColonneAffiche));
            return cmb;
        }
        
        public static DbSearchTextBoxColumn AddDbSearchTextBoxColumn(string sNomColonneCle, string sNomColonneAffiche, string sNomTable, string sRequete, SOLVEVAN_Table table, int context = 0)
        {
            DbSearchTextBoxColumn cmb = new DbSearchTextBoxColumn(sNomTable, sNomColonneCle, sNomColonneAffiche, false, "", false);
            ElnoRa.SP_DataGridViewColumn.SetColumn(cmb, sNomColonneCle, sNomTable);
            cmb.ModeRequete = true;
            cmb.Requete = sRequete;
            cmb.SPTable = table;

            //Traduction
            cmb.HeaderText = ValvoNia.Base.Traduction.TradWord(ElnoRa.SP_Traduction.GetDescriptionForTableColonne(sNomTable, sNomColonneAffiche, context));
            return cmb;
        }
        #endregion
    }
}
