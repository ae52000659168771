/*
 * Describes the import table of parts, Bridador_Part, built on Part_Base_Table with
 * Bridador_Part_Row rows. SetDescription declares its columns and a key on BRIDADOR_ID and COM_ID.
 * GoFactorySave passes the whole table to Bridador_Part_Factory.Save, so saving depends on the
 * adapter that factory holds.
 */
using NormeLin.Base;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.Import.Bridador_Part
{
    /// <summary>
    /// Classe table pour les pièces en import
    /// </summary>
    public class Bridador_Part_Table : Part_Base_Table<Bridador_Part_Row> 
    {
        #region Constructeurs

        /// <summary>
        /// Builds the table over an SP_DataTable obtained from a query.
        /// </summary>
        public Bridador_Part_Table(SP_DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Builds the table without a source SP_DataTable.
        /// </summary>
        public Bridador_Part_Table()
        {
        }

        #endregion

        #region Méthodes Protégées

        /// <summary>
        /// Fct permettant de declarer toutes les colonnes
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "Bridador_Part";
            // BRIDADOR_ID is the only column here declared NOT NULL with an empty default; every
            // other column defaults to 0 or -1.
            base.CreateColumn("BRIDADOR_ID", "int", "NOT NULL", "");
            // BRADAVAN_ID_LOCK is a text column whose default is the string -1.
            base.CreateStandardColumn("BRADAVAN_ID_LOCK", "text", "NOT NULL", "-1");
            base.CreateStandardColumn("BOO_ADD", "bit", "NOT NULL", "0");
            // Each measure block (thickness, length, width, end length, end width, weight, paint)
            // opens with an _ERR column, and only these columns are given a description. That text
            // says a value above 0 means no image at export, and the block's other int columns
            // follow with default 0.
            base.CreateColumn("LNP_THK_ERR", "int", "NOT NULL", "0", "Pour connaître l'état de l'épaisseur lors d'un export des colisagess supérieur à 0 pas d'image");
            base.CreateColumn("LNP_THK_ADD1", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_THK_ADD2", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_THK_DEG", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_LEN_ERR", "int", "NOT NULL", "0", "Pour connaître l'état de la longueur lors d'un export des colisagess supérieur à 0 pas d'image");
            base.CreateColumn("LNP_LEN_ADD1", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_LEN_ADD2", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_LEN_DEG", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_WID_ERR", "int", "NOT NULL", "0", "Pour connaître l'état de la largeur lors d'un export des colisagess supérieur à 0 pas d'image");
            base.CreateColumn("LNP_WID_ADD1", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_WID_ADD2", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_WID_DEG", "int", "NOT NULL", "0");
            // END_LEN and END_WID each carry a single _TOT counter after their _ERR column instead
            // of ADD1, ADD2 and DEG.
            base.CreateColumn("LNP_END_LEN_ERR", "int", "NOT NULL", "0", "Pour connaître l'état de la longueur lors d'un export des colisagess supérieur à 0 pas d'image");
            base.CreateColumn("LNP_END_LEN_TOT", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_END_WID_ERR", "int", "NOT NULL", "0", "Pour connaître l'état de la largeur lors d'un export des colisagess supérieur à 0 pas d'image");
            base.CreateColumn("LNP_END_WID_TOT", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_WEI_ERR", "int", "NOT NULL", "0", "Pour connaître l'état du poids supérieur à 0 pas d'image");
            base.CreateColumn("LNP_WEI_ADD", "int", "NOT NULL", "0");
            base.CreateColumn("LNP_PAI_ERR", "int", "NOT NULL", "0", "Pour connaître l'état de la peinture lors d'un export des colisagess supérieur à 0 pas d'image");
            base.CreateColumn("LNP_PAI_ADD", "int", "NOT NULL", "0");
            // Rows are keyed on BRIDADOR_ID together with COM_ID, so one import can hold several
            // parts told apart by COM_ID.
            base.CreateKey("BRIDADOR_ID", "COM_ID");
            sChampId = "";
        }

        /// <summary>
        /// Fct permettant de sauvegarder la table 
        /// </summary>
        protected override void GoFactorySave()
        {
            // Assumes Bridador_Part_Factory has loaded an adapter for this table before the save.
            Bridador_Part_Factory.Save(this);
        }
        #endregion
    }
}
