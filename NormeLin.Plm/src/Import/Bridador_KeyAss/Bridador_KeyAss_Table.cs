/*
 * Describes the BRIDADOR_KEYASS layout of staged assemblies to the Table base class and sends its
 * saves to Bridador_KeyAss_Factory.Save. A save therefore uses the adapter left by that factory's
 * latest GetByImportId or GetTblEmpty call.
 */
using NormeLin;

namespace NormeLin.Plm.Import.Bridador_KeyAss
{
    /// <summary>
    /// Staged assemblies for an import; the key spans BRIDADOR_ID, COM_ID, ASS_NAM, CAD_ID and BLR_ID.
    /// </summary>
    public class Bridador_KeyAss_Table : Table<Bridador_KeyAss_Row>
    {
        #region Constructeurs
        public Bridador_KeyAss_Table(SP_DataTable dt) : base(dt)
        {
        }
        #endregion // Constructeurs

        #region Méthodes
        protected override void SetDescription()
        {
            this.nomTable = "BRIDADOR_KEYASS";

            // No single id column is named; rows are told apart by the composite key created
            // below.
            sChampId = "";

            this.CreateColumn(new string[] { "BRIDADOR_ID", "COM_ID", "ASS_NAM", "ASS_STA", "ASS_REF" });

            this.CreateKey(new[] { "BRIDADOR_ID", "COM_ID", "ASS_NAM", "CAD_ID", "BLR_ID" });

            this.CreateStandardColumn("BOO_BRADAVAN", "USR_CRE", "CRE_DAT", "CRE_TIM");
        }

        protected override void GoFactorySave()
        {
            Bridador_KeyAss_Factory.Save(this);
        }
        #endregion // Méthodes
    }
}
