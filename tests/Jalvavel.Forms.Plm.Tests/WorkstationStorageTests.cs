using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using ElnoRa.Data;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Ws_Storage;
using NormeLin.Plm.WorkstationView;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    // The workstation screen's storage list (a FormStandard, which Mono cannot create): the manager stands
    // uninitialized with the workstation being edited and its storage table, as AfterOpenAndNew sets them.
    public class WorkstationStorageTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // A location entry's key is "STR_ID-LOC_ID": moving "13-56" into the workstation's list adds storage 13 at
        // location 56, and moving "12-34" out removes the row of storage 12 at location 34, not the one at location 4.
        [Fact]
        public void Moving_a_storage_location_in_or_out_keeps_its_whole_location_id()
        {
            var dt = new SP_DataTable("Ws_LOCSTR") { ConnectionObject = new ConnectionMySQL("localhost", "plm", "", "", "3306") };
            dt.Columns.Add("WSS_ID", typeof(int));
            foreach (string column in new[] { "WS_ID", "STR_ID", "LOC_ID" })
                dt.Columns.Add(column, typeof(object));
            dt.Rows.Add(1, 5, 12, 34);
            dt.Rows.Add(2, 5, 12, 4);
            var storages = new Ws_Storage_Table(dt);

            var ws = new DataTable("WS");
            ws.Columns.Add("WS_ID", typeof(object));
            ws.Rows.Add(5);
            var workstation = (WorkstationViewRow)FormatterServices.GetUninitializedObject(typeof(WorkstationViewRow));
            typeof(WorkstationViewRow).GetField("wsRow", Private).SetValue(workstation, new Ws_Row(ws.Rows[0]));

            var manager = (FormWorkstationManager)FormatterServices.GetUninitializedObject(typeof(FormWorkstationManager));
            typeof(FormWorkstationManager).GetField("m_currentWorkstation", Private).SetValue(manager, workstation);
            typeof(FormWorkstationManager).GetField("m_wsStorageTable", Private).SetValue(manager, storages);

            Move(manager, "WsStorageAdd", "13-56");
            Assert.NotNull(storages.FindStrIdLocId(13, 56));

            Move(manager, "WsStorageRemove", "12-34");
            Assert.Null(storages.FindStrIdLocId(12, 34));
            Assert.NotNull(storages.FindStrIdLocId(12, 4));
        }

        private static void Move(FormWorkstationManager manager, string handler, string key)
        {
            typeof(FormWorkstationManager).GetMethod(handler, Private).Invoke(manager, new object[] { null, new SPRowMoveEventArgs(key) });
        }
    }
}
