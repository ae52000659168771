using ValvoNia.Base;

namespace NormeLin.Plm.KeyAss_Item_Rev
{
    /// <summary>
    /// Definit une classe de donnée SP en provenance de la table KEYASS_ITEM_REV
    /// </summary>
    public class KeyAss_Item_Rev_Table : Table<KeyAss_Item_Rev_Row>
    {
        /// <summary>
        /// Ctor Par defaut
        /// </summary>
        /// <param name="dt">la table</param>
        public KeyAss_Item_Rev_Table(SP_DataTable dt) : base(dt) { }
        /// <summary>
        /// Create empty table.
        /// </summary>
        public KeyAss_Item_Rev_Table(): base() { }
        /// <summary>
        /// Initialisation de la description en memoire
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "KEYASS_ITEM_REV";
            sChampId = "";   // si une sequence est associée sur le champId
            // With no ID field named, new rows get no sequence-generated ID and the caller must
            // fill KEYRI_ID.
            CreateColumn(new string[] { "KEYRI_ID", "ASS_ID", "PCE_ID", "KEYRI_MAT" });
            // The key is KEYRI_ID, as used by KEYASS_ITEM.
            CreateKey(new string[] { "KEYRI_ID" });
            CreateStandardColumn(new string[] { "USR_IDC", "USR_IDM", "DATC", "DATM" });

        }

        protected override void GoFactorySave()
        {
            KeyAss_Item_Rev_Factory.Save(this);
        }
    }
}
