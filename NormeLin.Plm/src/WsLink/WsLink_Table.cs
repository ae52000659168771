/*
 * Describes the grp_ws_link table in memory, declaring its name, key and standard columns, and
 * hands saving to WsLink_Factory.Save.
 */
using NormeLin;
using NormeLin.Base.Link;
using Jalvavel.Processes.Base;

namespace NormeLin.Plm.WsLink
{
    public class WsLink_Table : Table<WsLink_Row>
    {

        /// <summary>
        /// Held for callers through LinkTable.
        /// </summary>
        private Link_Table _linkTable;

        public Link_Table LinkTable
        {
            get { return _linkTable; }
            set { _linkTable = value;}
        }

        public WsLink_Table(SP_DataTable dt)
            : base(dt)
        {
            // Both constructors clear sChampId, as SetDescription does, so it stays empty on every
            // path.
            sChampId = "";
        }

        public WsLink_Table()
        {
            sChampId = "";
        }

        protected override void SetDescription()
        {
            nomTable = "grp_ws_link";
            sChampId = "";
            base.CreateKey("WSL_ORI", "C_LINK");
            base.CreateColumn();
            base.CreateStandardColumn("WSL_ORI", "WSL_DEST", "WSL_DRIVE", "WSL_WAY");
        }

        /// <summary>
        /// Saving goes through WsLink_Factory.Save with this whole table.
        /// </summary>
        protected override void GoFactorySave()
        {
            WsLink_Factory.Save(this);
        }



    }
}
