using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using Jalvavel.Fnc.Tools;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Actcut;
using Jalvavel.Forms.Plm.MachineTools;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class MachineToolsCompareTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The machine-tools compare as the workstation screen opens it: the workstation, its stored hole tools (the PLM
        // side) and the comparer of the PLM's tools with the machine's, padded on each side. The form's designer reads
        // hidden strings, so it stands uninitialized with its compare control, and the manager over the caller's values.
        // The PLM-only tool is marked to test, the machine-only tool offered for adding, the changed one for updating;
        // the update button takes the machine's tools into the PLM's table and removes the PLM-only one.
        [Fact]
        public void Update_takes_the_machine_tools_into_the_plm_and_removes_the_plm_only_one()
        {
            FncTool plmOnly = Tool("T1", 10, 0);
            FncTool changedPlm = Tool("T3", 14, 20);
            FncTool changedMachine = Tool("T3", 14, 50);
            FncTool machineOnly = Tool("T4", 16, 30);
            var comparer = new FncToolListComparer(new List<FncTool> { plmOnly, Tool("T2", 12, 0), changedPlm },
                new List<FncTool> { Tool("T2", 12, 0), changedMachine, machineOnly });
            comparer.Compare(true);

            WsHoleParamset_Table table = StoredTools(plmOnly, Tool("T2", 12, 0), changedPlm);
            var form = (FormMachineToolsCompare)FormatterServices.GetUninitializedObject(typeof(FormMachineToolsCompare));
            form.compareControl1 = new CompareControl();
            var manager = (FormMachineToolsCompareManager)FormatterServices.GetUninitializedObject(typeof(FormMachineToolsCompareManager));
            Type type = typeof(FormMachineToolsCompareManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            Set(manager, "UnitConverter", new UnitConverter { SP_Type = MeasurementType.Distance });
            FncHoleTypCollection holeTypes = FncHoleTypCollection.GetAll();
            holeTypes.DoTrad();
            Set(manager, "TCFncHoleTyp", holeTypes);
            Set(manager, "WorkstationViewRow", Workstation(3, "DRILL"));
            Set(manager, "WsHoleParamsetTable", table);
            Set(manager, "FncToolListComparer", comparer);

            typeof(FormMachineToolsCompareManager).GetMethod("CreateComparaisonNodes", Private).Invoke(manager, null);
            var plmNode = (WsNode)typeof(FormMachineToolsCompareManager).GetField("wsPlmNode", Private).GetValue(manager);
            var machineNode = (WsNode)typeof(FormMachineToolsCompareManager).GetField("wsOtherNode", Private).GetValue(manager);

            Assert.Equal(StateNode.ToTest, Find(plmNode, plmOnly).StateNode);
            Assert.Equal(StateNode.Incomplete, Find(machineNode, machineOnly).StateNode);
            Assert.Equal(StateNode.Different, Find(machineNode, changedMachine).StateNode);
            Assert.Null(Find(plmNode, machineOnly).Cells["Speed"]);

            typeof(FormMachineToolsCompareManager).GetMethod("BtnBar_Update_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.DoesNotContain(table, row => row.WSH_OUTIL.ToString() == "T1");
            WsHoleParamset_Row added = Assert.Single(table, row => row.WSH_OUTIL.ToString() == "T4");
            Assert.Equal(30d, added.WSH_VIT.ToDouble(0d));
            Assert.Equal(50d, table.Single(row => row.WSH_OUTIL.ToString() == "T3").WSH_VIT.ToDouble(0d));
            Assert.Equal(StateNode.Synchronized, Find(plmNode, machineOnly).StateNode);
            Assert.Equal("30", Find(plmNode, machineOnly).Cells["Speed"].Text);
            Assert.Null(Find(plmNode, plmOnly));
        }

        private static FncToolNode Find(WsNode root, FncTool tool)
        {
            return root.Nodes.Find(tool.Name, true).OfType<FncToolNode>().SingleOrDefault();
        }

        private static FncTool Tool(string ts, double diameter, double speed)
        {
            return new FncTool { TS = ts, COD = "C" + ts, DN = diameter, Speed = speed, Type = ToolType.Drilling };
        }

        // The workstation's stored hole tools, one row per tool, with the columns the screen reads and writes.
        private static WsHoleParamset_Table StoredTools(params FncTool[] tools)
        {
            var dt = new SP_DataTable("WSHOLE_PARAMSET") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in new[] { "WS_ID", "WSH_TYP", "WSH_OUTIL", "WSH_DIA", "WSH_MIN", "WSH_MAX", "WSH_COD", "WSH_DIS", "WSH_LEN", "WSH_WID", "WSH_E_MIN", "WSH_E_MAX", "WSH_VIT", "WSH_ANG", "WSH_DEBH", "WSH_FINH", "WSH_LIFE", "WSH_THD", "WSH_THL", "WSH_TOOL_LEN", "MAT_ID", "WSH_USERC", "WSH_USERM", "WSH_DATEC", "WSH_DATEM", "WSH_IDC", "WSH_IDM", "WSH_STATUE" })
                dt.Columns.Add(column, typeof(object));
            dt.Columns.Add("WSH_ID", typeof(int));
            int id = 1;
            foreach (FncTool tool in tools)
            {
                DataRow row = dt.NewRow();
                row["WSH_ID"] = id++;
                row["WS_ID"] = 3;
                row["WSH_TYP"] = (int)tool.Type.Value;
                row["WSH_OUTIL"] = tool.TS;
                row["WSH_DIA"] = tool.DN;
                row["WSH_COD"] = tool.COD;
                row["WSH_WID"] = tool.Width;
                row["WSH_VIT"] = tool.Speed;
                dt.Rows.Add(row);
            }
            dt.AcceptChanges();
            return new WsHoleParamset_Table(dt);
        }

        private static WorkstationViewRow Workstation(int id, string name)
        {
            var dt = new DataTable("WS");
            dt.Columns.Add("WS_ID", typeof(object));
            dt.Columns.Add("WS_NAM", typeof(object));
            dt.Rows.Add(id, name);
            var row = (WorkstationViewRow)FormatterServices.GetUninitializedObject(typeof(WorkstationViewRow));
            typeof(WorkstationViewRow).GetField("wsRow", Private).SetValue(row, new Ws_Row(dt.Rows[0]));
            return row;
        }

        private static void Set(FormMachineToolsCompareManager manager, string field, object value)
        {
            typeof(FormMachineToolsCompareManager).GetField(field, Private).SetValue(manager, value);
        }
    }
}
