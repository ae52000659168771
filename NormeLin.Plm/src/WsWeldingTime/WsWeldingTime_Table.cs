/*
 * Binds WS_PRD_SOU rows as WsWeldingTime_Row objects in a list that allows adding new rows, and
 * sends saves to WsWeldingTime_Factory.
 */
using System.ComponentModel;

namespace NormeLin.Plm.WsWeldingTime
{
    public class WsWeldingTime_Table : NormeLin.Table<WsWeldingTime_Row>
    {
        public WsWeldingTime_Table(NormeLin.SP_DataTable dt)
            : base(dt)
        {            
            this.AllowNew = true;
        }

        public WsWeldingTime_Table()
        {
            this.AllowNew = true;
        }

        protected override void SetDescription()
        {
            nomTable = "WS_PRD_SOU";
            CreateColumn("WPS_ID");
            CreateKey("WS_ID", "CPY_CLI_ID");
            CreateStandardColumn();
        }

        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            WsWeldingTime_Row row;
            // A row is built only when no handler has supplied an object: it is created for the
            // underlying table and registered through NewRow before the base raises the add.
            if (e.NewObject == null)
            {
                row = new WsWeldingTime_Row(this.GetTable());
                NewRow(row, false);
                e.NewObject = row;
            }
            base.OnAddingNew(e);
        }

        protected override void GoFactorySave()
        {
            WsWeldingTime_Factory.Save(this, null);
        }
    }
}
