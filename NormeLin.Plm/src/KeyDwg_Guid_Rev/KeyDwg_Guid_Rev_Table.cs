/*
 * Describes the KEYDWG_GUID_REV table, giving its composite key and columns, and sends saves to
 * the factory's shared adapter.
 */
using System;

namespace NormeLin.Plm.KeyDwg_Guid_Rev {
    public class KeyDwg_Guid_Rev_Table : Table<KeyDwg_Guid_Rev_Row>
    {
        public KeyDwg_Guid_Rev_Table(SP_DataTable dt)
            : base(dt) { }

        public KeyDwg_Guid_Rev_Table()
            : base() { }

        protected override void SetDescription()
        {
            this.nomTable = "KEYDWG_GUID_REV";
            // The key is composite: one internal GUID can appear once per KEYDG_REV value.
            CreateKey(new String[] { "KEYDG_GUID_INT", "KEYDG_REV" });
            CreateColumn(new String[] { "KEYDI_ID", "KEYRG_REV_DEB", "KEYRG_REV_FIN" });
            CreateStandardColumn(new String[] { "KEYDG_GUID_INT", "KEYDG_GUID_EXT", "KEYDG_REV" ,"COMNB_REV" });
            this.sChampId = "";
        }

        protected override void GoFactorySave()
        {
            // Saving goes through the factory adapter, so this table must come after a load call
            // on that factory.
            KeyDwg_Guid_Rev_Factory.Save(this);
        }
    }
}
