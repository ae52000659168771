using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.WsHoleParamset
{
    public class WsHoleParamset_Table : Table<WsHoleParamset_Row>
    {
        public WsHoleParamset_Table(SP_DataTable dt) : base(dt)
        {
            AllowNew = true;
        }
        public WsHoleParamset_Table()
        {
            AllowNew = true;
        }
        /// <summary>
        /// One row per hole-limit set, identified by WSH_ID rather than by workstation, so a
        /// workstation can have several sets.
        /// </summary>
        protected override void SetDescription()
        {
            nomTable = "WsHoleParamset";
            // The id is WSH_ID, the column the rows' defaults and the factory's queries name (WSHP_ID names no column
            // of the rows: adding a row threw).
            sChampId = "WSH_ID";
            // Each limit comes as a MIN and MAX pair for each operation code (T, S, E, P), and
            // only some measures apply to each code.
            CreateColumn(new string[] { "WS_ID", "WSHP_B_T_DIAMETER_MIN", "WSHP_B_T_DIAMETER_MAX", "WSHP_B_T_OFFSET_MIN", "WSHP_B_T_OFFSET_MAX", "WSHP_B_T_HNDIST_MIN", "WSHP_B_T_HNDIST_MAX", "WSHP_B_T_THICKNESS_MIN", "WSHP_B_T_THICKNESS_MAX", "WSHP_B_S_DIAMETER_MIN", "WSHP_B_S_DIAMETER_MAX", "WSHP_B_S_OFFSET_MIN", "WSHP_B_S_OFFSET_MAX", "WSHP_B_S_HNDIST_MIN", "WSHP_B_S_HNDIST_MAX", "WSHP_B_S_LENGTH_MIN", "WSHP_B_S_LENGTH_MAX", "WSHP_B_E_DIAMETER_MIN", "WSHP_B_E_DIAMETER_MAX", "WSHP_B_E_THICKNESS_MIN", "WSHP_B_E_THICKNESS_MAX", "WSHP_B_P_DIAMETER_MIN", "WSHP_B_P_DIAMETER_MAX", "WSHP_B_P_THICKNESS_MIN", "WSHP_B_P_THICKNESS_MAX" });
            CreateKey(new string[] { "WSH_ID" });
            CreateStandardColumn(new string[] { "Nom", "Description", "RowsStatus", "DateLastUpdate" });
        }
        /// <summary>
        /// Supplies a row on this table's schema when the binding layer asks for a new item and
        /// none was provided.
        /// </summary>
        protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
        {
            if (e.NewObject == null)
            {
                WsHoleParamset_Row r = new WsHoleParamset_Row(GetTable());
                NewRow(r);
                e.NewObject = r;
            }
            base.OnAddingNew(e);
        }
        protected override void GoFactorySave()
        {
            WsHoleParamset_Factory.Save(this);
        }
    }
}
