using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Actcut;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using NormeLin;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Thk;
using NormeLin.MySQL;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkstationView;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsPlateGap;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ActcutCompareTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The FNC tool compare as the workstation screen opens it: the workstation, its stored hole tools (the PLM side)
        // and the comparer of the PLM's tools with the machine file's, padded on each side. The form's designer reads
        // hidden strings, so it stands uninitialized with its compare control, and the manager over the caller's values.
        // The PLM-only tool is marked to test, the file-only tool offered for adding, the changed one for updating; the
        // update button takes the file's tools into the PLM's table and removes the PLM-only one.
        [Fact]
        public void Fnc_update_takes_the_file_tools_into_the_plm_and_removes_the_plm_only_one()
        {
            GenericTool plmOnly = Tool("T1", 10, 0);
            GenericTool changedPlm = Tool("T3", 14, 20);
            GenericTool changedFile = Tool("T3", 14, 50);
            GenericTool fileOnly = Tool("T4", 16, 30);
            var comparer = new GenericToolListComparer(new GenericToolList { plmOnly, Tool("T2", 12, 0), changedPlm },
                new GenericToolList { Tool("T2", 12, 0), changedFile, fileOnly });
            comparer.Compare(true);
            WsHoleParamset_Table table = StoredTools(plmOnly, Tool("T2", 12, 0), changedPlm);
            FormFNCCompareToolsManager manager = Manager<FormFNCCompareToolsManager>(table, comparer);

            typeof(FormCompareToolsManager).GetMethod("CreateComparaisonNodes", Private).Invoke(manager, null);
            var plmNode = (WsNode)typeof(FormCompareToolsManager).GetField("wsPlmNode", Private).GetValue(manager);
            var fileNode = (WsNode)typeof(FormCompareToolsManager).GetField("wsOtherNode", Private).GetValue(manager);

            Assert.Equal(StateNode.ToTest, Find(plmNode, plmOnly).StateNode);
            Assert.Equal(StateNode.Incomplete, Find(fileNode, fileOnly).StateNode);
            Assert.Equal(StateNode.Different, Find(fileNode, changedFile).StateNode);
            Assert.Equal(StateNode.Same, Find(fileNode, Tool("T2", 12, 0)).StateNode);
            Assert.Equal("", Find(plmNode, fileOnly).Cells["Speed"].Text);

            typeof(FormCompareToolsManager).GetMethod("OnBtnBarUpdate", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.DoesNotContain(table, row => row.WSH_OUTIL.ToString() == "T1");
            WsHoleParamset_Row added = Assert.Single(table, row => row.WSH_OUTIL.ToString() == "T4");
            Assert.Equal(30d, added.WSH_VIT.ToDouble(0d));
            Assert.Equal(50d, table.Single(row => row.WSH_OUTIL.ToString() == "T3").WSH_VIT.ToDouble(0d));
            Assert.Equal(ItemState.Added, Find(plmNode, fileOnly).Tool.State);
            Assert.Equal("30", Find(plmNode, fileOnly).Cells["Speed"].Text);
            Assert.Equal(StateNode.Same, Find(fileNode, changedFile).StateNode);
            Assert.Null(Find(plmNode, plmOnly));
            Assert.Null(Find(fileNode, plmOnly));
        }

        // The Actcut tool compare over the same flow: a tool only in Actcut becomes a row whose range is its one diameter
        // (a tapping drill, code 71, also brings its thread); a tool whose angle list changed gets Actcut's list.
        [Fact]
        public void Actcut_update_adds_the_actcut_tool_with_its_diameter_range_and_takes_the_changed_angles()
        {
            GenericTool stored = ActcutTool("OUT_20", 20, "0,");
            GenericTool changed = ActcutTool("OUT_20", 20, "45,");
            GenericTool tapping = ActcutTool("BIT_REP_71", 8, "");
            tapping.ScrewThread = 1.25;
            var comparer = new GenericToolListComparer(new GenericToolList { stored }, new GenericToolList { changed, tapping });
            comparer.Compare(true);
            WsHoleParamset_Table table = StoredTools(stored);
            FormActcutCompareToolsManager manager = Manager<FormActcutCompareToolsManager>(table, comparer);

            typeof(FormCompareToolsManager).GetMethod("CreateComparaisonNodes", Private).Invoke(manager, null);
            var actcutNode = (WsNode)typeof(FormCompareToolsManager).GetField("wsOtherNode", Private).GetValue(manager);
            Assert.Equal(StateNode.Incomplete, Find(actcutNode, tapping).StateNode);
            Assert.Equal(StateNode.Different, Find(actcutNode, changed).StateNode);

            typeof(FormCompareToolsManager).GetMethod("OnBtnBarUpdate", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            WsHoleParamset_Row added = Assert.Single(table, row => row.WSH_OUTIL.ToString() == "BIT_REP_71");
            Assert.Equal(8d, added.WSH_MIN.ToDouble(0d));
            Assert.Equal(8d, added.WSH_MAX.ToDouble(0d));
            Assert.Equal(1.25d, added.WSH_DEBH.ToDouble(0d));
            Assert.Equal("45,", table.Single(row => row.WSH_OUTIL.ToString() == "OUT_20").WSH_ANG_LIST.ToString());
        }

        private static GenericTool ActcutTool(string code, double diameter, string angles)
        {
            return new GenericTool(ToolCompareType.ActCut) { Code = code, DrillType = "D", Diameter = diameter, ListeAngles = angles, Type = ToolType.Drilling };
        }

        // The Actcut techno compare as the workstation screen opens it: the workstation's stored plate gaps (the PLM side,
        // read as the manager reads them) and Actcut's parameters, padded on each side. The set only in the PLM is marked
        // to test, the set only in Actcut offered for adding, the one whose gaps differ for updating; the update button
        // removes the PLM-only gap row, adds a row for the Actcut-only set under its stored material and thickness, and
        // takes Actcut's gaps into the differing row.
        [Fact]
        public void Techno_update_takes_the_actcut_gaps_into_the_plm_and_removes_the_plm_only_set()
        {
            WsPlateGap_Table gaps = StoredGaps(Gap("S235", 5, 1), Gap("S235", 8, 1), Gap("S355", 10, 2));
            GenericTechnoParamsList plm = PlateNestingHelper.CreateFrom(gaps);
            var comparer = new GenericTechnoParamsListComparer(plm, new GenericTechnoParamsList { Gap("S235", 8, 1), Gap("S355", 10, 3), Gap("S355", 12, 4) });
            comparer.Compare(true);
            var form = (FormActcutCompare)FormatterServices.GetUninitializedObject(typeof(FormActcutCompare));
            form.compareControl1 = new CompareControl();
            var manager = (FormActcutCompareTechnoParamsManager)FormatterServices.GetUninitializedObject(typeof(FormActcutCompareTechnoParamsManager));
            Set(manager, "form", form);
            Set(manager, "unitConverter", new UnitConverter { SP_Type = MeasurementType.Distance, SP_Unite = Unite.Metrique });
            Set(manager, "wsViewRow", Workstation(3, "LASER"));
            Set(manager, "plateGapTable", gaps);
            Set(manager, "materialCodTable", new Material_Cod_Table(Table("MATERIAL_COD", new[] { "MAT_COD_ID", "MAT_COD_NAM", "CPY_ID" }, new object[] { 2, "S355", 1 })));
            Set(manager, "materialCodThkTable", new Material_Cod_Thk_Table(Table("MATERIAL_COD_THK", new[] { "MCTH_ID", "MAT_COD_ID", "MCTH_THK" }, new object[] { 7, 2, 12d })));
            Set(manager, "technoParamsComparer", comparer);

            typeof(FormActcutCompareTechnoParamsManager).GetMethod("BuildNodes", Private).Invoke(manager, null);
            var plmNode = (WsNode)typeof(FormActcutCompareTechnoParamsManager).GetField("leftWsNode", Private).GetValue(manager);
            var actcutNode = (WsNode)typeof(FormActcutCompareTechnoParamsManager).GetField("rightWsNode", Private).GetValue(manager);

            Assert.Equal(StateNode.ToTest, Find(plmNode, "S235_5").StateNode);
            Assert.Equal(StateNode.Incomplete, Find(actcutNode, "S355_12").StateNode);
            Assert.Equal(StateNode.Different, Find(actcutNode, "S355_10").StateNode);
            Assert.Equal(StateNode.Same, Find(actcutNode, "S235_8").StateNode);
            Assert.Equal("", Find(plmNode, "S355_12").Cells["DEFAULTGAP"].Text);

            typeof(FormActcutCompareTechnoParamsManager).GetMethod("BtnBarUpdate_Click", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.DoesNotContain(gaps, row => row.MCTH_THK.ToDouble(0d) == 5d);
            WsPlateGap_Row added = Assert.Single(gaps, row => row.MCTH_THK.ToDouble(0d) == 12d);
            Assert.Equal(7, added.MCTH_ID.ToInt32(0));
            Assert.Equal(4d, added.WSPG_PART.ToDouble(0d));
            Assert.Equal(3d, gaps.Single(row => row.MCTH_THK.ToDouble(0d) == 10d).WSPG_PART.ToDouble(0d));
            Assert.Equal(ItemState.Normal, Find(plmNode, "S355_12").TechnoParams.State);
            Assert.Equal(StateNode.Same, Find(actcutNode, "S355_10").StateNode);
            Assert.Null(Find(plmNode, "S235_5"));
        }

        // The Solrozo 3D techno compare over the same flow: the update-all button removes the stored-only set, adds the
        // Actcut-only set as a 3D machine row and takes Actcut's gaps into the differing row.
        [Fact]
        public void Solrozo3d_update_all_adds_the_actcut_set_as_a_3d_machine_row()
        {
            WsPlateGap_Table gaps = StoredGaps(Gap("S235", 5, 1), Gap("S355", 10, 2));
            var comparer = new GenericTechnoParamsListComparer(PlateNestingHelper.CreateFrom(gaps), new GenericTechnoParamsList { Gap("S355", 10, 3), Gap("S355", 12, 4) });
            comparer.Compare(true);
            var form = (FormActcutCompare)FormatterServices.GetUninitializedObject(typeof(FormActcutCompare));
            form.compareControl1 = new CompareControl();
            var manager = (FormSolrozoCompare3DTechnoParamsManager)FormatterServices.GetUninitializedObject(typeof(FormSolrozoCompare3DTechnoParamsManager));
            Set(manager, "form", form);
            Set(manager, "unitConverter", new UnitConverter { SP_Type = MeasurementType.Distance, SP_Unite = Unite.Metrique });
            Set(manager, "workstationViewRow", Workstation(3, "TUBE"));
            Set(manager, "wsPlateGapTable", gaps);
            Set(manager, "materialCodTable", new Material_Cod_Table(Table("MATERIAL_COD", new[] { "MAT_COD_ID", "MAT_COD_NAM", "CPY_ID" }, new object[] { 2, "S355", 1 })));
            Set(manager, "materialCodThkTable", new Material_Cod_Thk_Table(Table("MATERIAL_COD_THK", new[] { "MCTH_ID", "MAT_COD_ID", "MCTH_THK" }, new object[] { 7, 2, 12d })));
            Set(manager, "automaticComparer", comparer);

            typeof(FormSolrozoCompare3DTechnoParamsManager).GetMethod("InitNodes", Private).Invoke(manager, null);
            var storedNode = (WsNode)typeof(FormSolrozoCompare3DTechnoParamsManager).GetField("treenodeSolrozoWS", Private).GetValue(manager);
            var actcutNode = (WsNode)typeof(FormSolrozoCompare3DTechnoParamsManager).GetField("treenodeActcutWS", Private).GetValue(manager);
            Assert.Equal(StateNode.ToTest, Find(storedNode, "S235_5").StateNode);
            Assert.Equal(StateNode.Incomplete, Find(actcutNode, "S355_12").StateNode);
            Assert.Equal(StateNode.Different, Find(actcutNode, "S355_10").StateNode);

            typeof(FormSolrozoCompare3DTechnoParamsManager).GetMethod("btnUpdateAllClick", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.DoesNotContain(gaps, row => row.MCTH_THK.ToDouble(0d) == 5d);
            WsPlateGap_Row added = Assert.Single(gaps, row => row.MCTH_THK.ToDouble(0d) == 12d);
            Assert.Equal(1, added.WSPG_3D_MACHINE.ToInt32(0));
            Assert.Equal(4d, added.WSPG_PART.ToDouble(0d));
            Assert.Equal(3d, gaps.Single(row => row.MCTH_THK.ToDouble(0d) == 10d).WSPG_PART.ToDouble(0d));
            Assert.Equal(StateNode.Same, Find(actcutNode, "S355_12").StateNode);
        }

        // A set offered for adding carries its add button in its row; once the set is taken in, the screens hide the
        // button so that it cannot be pressed again.
        [Fact]
        public void A_set_taken_in_no_longer_shows_its_add_button()
        {
            var node = new TechnoParamsNode(Gap("S355", 12, 4), new UnitConverter { SP_Type = MeasurementType.Distance, SP_Unite = Unite.Metrique });
            node.StateNode = StateNode.Incomplete;
            Assert.NotNull(node.Cells["Width"].HostedItem);

            node.HideSmallButton();

            Assert.Null(node.Cells["Width"].HostedItem);
        }

        private static TechnoParamsNode Find(WsNode root, string name)
        {
            return root.Nodes.Find(name, true).OfType<TechnoParamsNode>().SingleOrDefault();
        }

        private static GenericTechnoParams Gap(string material, double thickness, double gap)
        {
            return new GenericTechnoParams { MaterialCode = material, Thickness = thickness, DefaultGap = gap, EdgeGapLeft = 1, EdgeGapRight = 1, EdgeGapTop = 1, EdgeGapBottom = 1 };
        }

        // The workstation's stored plate gaps, one row per set, with the columns the screen reads and writes.
        private static WsPlateGap_Table StoredGaps(params GenericTechnoParams[] sets)
        {
            SP_DataTable dt = Table("WS_PLATE_GAP", new[] { "WSPG_ID", "WS_ID", "MCTH_ID", "MAT_COD_NAM", "MCTH_THK", "TKN_MIN", "MHI_MCH_TYP", "WSPG_PART", "WSPG_LEFT", "WSPG_RIGHT", "WSPG_TOP", "WSPG_BOTTOM", "WSPG_COMMON_CUT", "WSPG_SKELETON", "WSPG_3D_MACHINE" });
            int id = 1;
            foreach (GenericTechnoParams set in sets)
                dt.Rows.Add(id++, 3, DBNull.Value, set.MaterialCode, set.Thickness, set.Thickness, 0, set.DefaultGap, set.EdgeGapLeft, set.EdgeGapRight, set.EdgeGapTop, set.EdgeGapBottom, 0d, 0d, 0);
            dt.AcceptChanges();
            return new WsPlateGap_Table(dt);
        }

        private static SP_DataTable Table(string name, string[] columns, params object[][] rows)
        {
            var dt = new SP_DataTable(name) { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in columns)
                dt.Columns.Add(column, column == columns[0] ? typeof(int) : typeof(object));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            dt.AcceptChanges();
            return dt;
        }

        private static T Manager<T>(WsHoleParamset_Table table, GenericToolListComparer comparer) where T : FormCompareToolsManager
        {
            var form = (FormActcutCompare)FormatterServices.GetUninitializedObject(typeof(FormActcutCompare));
            form.compareControl1 = new CompareControl();
            var manager = (T)FormatterServices.GetUninitializedObject(typeof(T));
            Type type = typeof(T);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);
            FncHoleTypCollection holeTypes = FncHoleTypCollection.GetAll();
            holeTypes.DoTrad();
            Set(manager, "wsHoleParamsetType", holeTypes);
            Set(manager, "formatter", new UnitConverter { SP_Type = MeasurementType.Autre, SP_Unite = Unite.Metrique });
            Set(manager, "workstationViewRow", Workstation(3, "DRILL"));
            Set(manager, "wsHoleParamsetTable", table);
            Set(manager, "genericToolListComparer", comparer);
            return manager;
        }

        private static ToolNode Find(WsNode root, GenericTool tool)
        {
            return root.Nodes.Find(tool.GetInnerKey().ToString(), true).OfType<ToolNode>().SingleOrDefault();
        }

        private static GenericTool Tool(string code, double diameter, double speed)
        {
            return new GenericTool(ToolCompareType.CNCImport) { Code = code, DrillType = "D", Diameter = diameter, Speed = speed, Type = ToolType.Drilling };
        }

        // The workstation's stored hole tools, one row per tool, with the columns the screen reads and writes.
        private static WsHoleParamset_Table StoredTools(params GenericTool[] tools)
        {
            var dt = new SP_DataTable("WSHOLE_PARAMSET") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in new[] { "WS_ID", "WSH_TYP", "WSH_OUTIL", "WSH_DES", "WSH_DIA", "WSH_MIN", "WSH_MAX", "WSH_COD", "WSH_DIS", "WSH_FLG", "WSH_ANG_LIST", "WSH_LEN", "WSH_WID", "WSH_E_MIN", "WSH_E_MAX", "WSH_VIT", "WSH_ANG", "WSH_DEBH", "WSH_FINH", "WSH_TOOL_LEN" })
                dt.Columns.Add(column, typeof(object));
            dt.Columns.Add("WSH_ID", typeof(int));
            int id = 1;
            foreach (GenericTool tool in tools)
            {
                DataRow row = dt.NewRow();
                row["WSH_ID"] = id++;
                row["WS_ID"] = 3;
                row["WSH_TYP"] = (int)tool.Type.Value;
                row["WSH_OUTIL"] = tool.Code;
                row["WSH_DIA"] = tool.Diameter;
                row["WSH_COD"] = tool.DrillType;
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

        private static void Set(object manager, string field, object value)
        {
            Type type = manager.GetType();
            while (type.GetField(field, Private) == null)
                type = type.BaseType;
            type.GetField(field, Private).SetValue(manager, value);
        }
    }
}
