/*
 * Describes Bridador_PartTool, the import table of tool rows, whose columns are all declared NULL.
 * Saving passes the table to Bridador_PartTool_Factory.Save, which writes through the adapter
 * stored by the last GetByImportId or GetTblEmpty call.
 */
using NormeLin.Base;

namespace NormeLin.Plm.Import.Bridador_PartTool
{
    /// <summary>
    /// Table permettant de stocker les outils d'une phase
    /// </summary>
    public class Bridador_PartTool_Table : Table<Bridador_PartTool_Row>
    {
        #region Constructeur

        public Bridador_PartTool_Table(SP_DataTable dt) : base(dt)
        {
        }

        #endregion

        #region Méthodes protégées

        protected override void SetDescription()
        {
            nomTable = "Bridador_PartTool";
            base.CreateColumn("BRIDADOR_ID", "int", "NULL", "");
            base.CreateColumn("TOO_ID_PAR", "int", "NULL", "");
            base.CreateColumn("PIE_ID_PAR", "int", "NULL", "");
            base.CreateColumn("PHA_ID_PAR", "int", "NULL", "");
            base.CreateColumn("TAG_REF_PAR", "int", "NULL", "");
            base.CreateColumn("TOO_ID", "int", "NULL", "");
            base.CreateColumn("COM_NAM", "varchar", "255", "NULL");
            base.CreateColumn("PCE_NAM", "varchar", "255", "NULL");
            base.CreateStandardColumn("BOO_ADD", "bit", "NULL", "NULL");
            // The key combines BRIDADOR_ID, TOO_ID_PAR, PIE_ID_PAR and PHA_ID_PAR, while
            // TAG_REF_PAR and TOO_ID stay outside it.
            base.CreateKey("BRIDADOR_ID", "TOO_ID_PAR", "PIE_ID_PAR", "PHA_ID_PAR");
            sChampId = "";
        }

        /// <summary>
        /// The factory's adapter is static and shared, so calling GetByImportId or GetTblEmpty
        /// again before saving changes which query the save goes through.
        /// </summary>
        protected override void GoFactorySave()
        {
            Bridador_PartTool_Factory.Save(this);
        }
        #endregion
    }
}
