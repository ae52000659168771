/*
 * Describes the BRIDADOR_KEYDWG layout of staged drawings to the Table base class and routes saves
 * to Bridador_KeyDwg_Factory.Save. That method writes through the adapter of the factory's latest
 * load.
 */
using NormeLin;

namespace NormeLin.Plm.Import.Bridador_KeyDwg
{
    /// <summary>
    /// Staged drawings for an import; the key spans BRIDADOR_ID, COM_ID, DWG_NAM, CAD_ID and BLR_ID.
    /// </summary>
    public class Bridador_KeyDwg_Table : Table<Bridador_KeyDwg_Row>
    {
        #region Constructeurs
        public Bridador_KeyDwg_Table(SP_DataTable dt) : base(dt)
        {
        }
        #endregion // Constructeurs

        #region Méthodes
        protected override void SetDescription()
        {
            this.nomTable = "BRIDADOR_KEYDWG";

            // No single id column is named; the composite key below identifies rows.
            sChampId = "";

            this.CreateColumn(new[] { "BRIDADOR_ID", "COM_ID", "DWG_NAM", "DWG_STA", "DWG_REF" });

            this.CreateKey(new[] { "BRIDADOR_ID", "COM_ID", "DWG_NAM", "CAD_ID", "BLR_ID" });

            this.CreateStandardColumn("BOO_BRADAVAN", "USR_CRE", "CRE_DAT", "CRE_TIM");
        }

        protected override void GoFactorySave()
        {
            Bridador_KeyDwg_Factory.Save(this);
        }
        #endregion // Méthodes
    }
}
