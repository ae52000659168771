using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsUnloadingZone;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The workstation screen, which the workflow screens open (a FormStandard, which Mono cannot create): the manager
    // stands uninitialized with the workstation being edited and its unloading-zone table, as AfterOpenAndNew sets them.
    public class WorkstationTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void Set(object target, string name, object value)
        {
            typeof(FormWorkstationManager).GetField(name, Private).SetValue(target, value);
        }

        // When the save reaches the unloading-zone table (its BeforeSave, hooked by AfterOpenAndNew), the zones added on
        // the grid since the last save are linked to the workstation being edited; stored zones keep their workstation.
        [Fact]
        public void Saving_links_the_added_unloading_zones_to_the_edited_workstation_only()
        {
            var dt = new SP_DataTable("WSUNLOADINGZONE") { ConnectionObject = new ConnectionMySQL("localhost", "plm", "", "", "3306") };
            dt.Columns.Add("WUZ_ID", typeof(int));
            foreach (string column in new[] { "WS_ID", "WUZ_NAM", "WUZ_LEN_MINI", "WUZ_LEN_MAX" })
                dt.Columns.Add(column, typeof(object));
            dt.Rows.Add(1, 5, "Z1", 0, 6000);
            var zones = new WsUnloadingZone_Table(dt);
            var added = (WsUnloadingZone_Row)zones.AddNew();
            added.WUZ_NAM = "Z2";

            var ws = new DataTable("WS");
            ws.Columns.Add("WS_ID", typeof(object));
            ws.Rows.Add(12);
            var workstation = (WorkstationViewRow)FormatterServices.GetUninitializedObject(typeof(WorkstationViewRow));
            typeof(WorkstationViewRow).GetField("wsRow", Private).SetValue(workstation, new Ws_Row(ws.Rows[0]));

            var manager = (FormWorkstationManager)FormatterServices.GetUninitializedObject(typeof(FormWorkstationManager));
            Set(manager, "m_currentWorkstation", workstation);
            Set(manager, "m_wsUnloadingZoneTable", zones);
            zones.BeforeSave += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), manager,
                typeof(FormWorkstationManager).GetMethod("BeforeSaveWsUZ", Private));

            zones.BeginSave();

            Assert.Equal(12, Convert.ToInt32(added.WS_ID));
            Assert.Equal(5, Convert.ToInt32(zones.SelectDataRows("WUZ_ID = 1")[0]["WS_ID"]));
        }
    }
}
