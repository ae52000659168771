/*
 * Describes the WsUnloadingZone table, keyed on WUZ_ID, and lets new rows be added. Each new row
 * is built as a WsUnloadingZone_Row so it starts with that row's defaults, and saving is delegated
 * to WsUnloadingZone_Factory.Save.
 */
using System.ComponentModel;
using System.Data;

namespace NormeLin.Plm.WsUnloadingZone
{
    public class WsUnloadingZone_Table : Table<WsUnloadingZone_Row>
    {
        public WsUnloadingZone_Table(SP_DataTable dt) : base(dt)
        {
            AllowNew = true;
        }

        public WsUnloadingZone_Table()
        {
            AllowNew = true;
        }

        protected override void SetDescription()
        {
            nomTable = "WsUnloadingZone";

            sChampId = "WUZ_ID";

            CreateColumn("WS_ID", "WUZ_NAM", "WUZ_LEN_MINI", "WUZ_LEN_MAX");

            CreateKey("WUZ_ID");

            CreateStandardColumn("WUZ_CREDAT", "WUZ_CREUSR", "WUZ_MODDAT", "WUZ_MODUSR");
        }

        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            // Fills in a row only when the handler received no object. The row is created on the
            // underlying DataTable, registered through NewRow with false, and returned as the new
            // object.
            if (e.NewObject == null)
            {
                var newRow = new WsUnloadingZone_Row((DataTable)GetTable());
                NewRow(newRow, false);
                e.NewObject = newRow;
            }
        }

        protected override void GoFactorySave()
        {
            WsUnloadingZone_Factory.Save(this);
        }

    }
}
