/*
 * Table wrapper for KEYDWG_ITEM_REV whose key is KEYDI_ID plus KEYDI_REV, so several archived
 * revisions of one item can sit side by side. sChampId is set in both constructors and again in
 * SetDescription, and saving goes through KeyDwg_Item_Rev_Factory.
 */
using NormeLin;

namespace NormeLin.Plm.KeyDwg_Item_Rev
{
    public class KeyDwg_Item_Rev_Table : Table<KeyDwg_Item_Rev_Row>
    {
        public KeyDwg_Item_Rev_Table(SP_DataTable dt)
          : base(dt)
        {
            sChampId = "KEYDI_ID";
        }

        public KeyDwg_Item_Rev_Table()
        {
            sChampId = "KEYDI_ID";
        }

        protected override void SetDescription()
        {
            nomTable = "KEYDWG_ITEM_REV";

            sChampId = "KEYDI_ID";

            CreateColumn(
              "KEYDI_REV_DEB", "KEYDI_REV_FIN", "KEYDI_ORDER", "KEYDWG_ITEM_REV_MODIF");

            CreateKey("KEYDI_ID", "KEYDI_REV");

            CreateStandardColumn(
              "KEYDI_ID", "DWG_ID", "ASS_ID", "KEYDI_MAT");

        }

        protected override void GoFactorySave()
        {
            KeyDwg_Item_Rev_Factory.Save(this);
        }
    }
}
