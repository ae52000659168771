using System;
using System.Data;
using System.Reflection;
using DevComponents.Schedule.Model;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsActivity;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlanLoadersTests
    {
        // The workstation plan loader keeps the workstation activities it loaded (as LoadWsActivity does from 030's
        // WsActivity table): the Gantt edits one (dates changed in its row), removes one, and creates one (an open
        // activity, its exit marked automatic, shown on the Gantt's model); before any activities are loaded it refuses each change.
        [Fact]
        public void The_workstation_loader_edits_removes_and_creates_activities_only_once_they_are_loaded()
        {
            var data = new WorkstationResourcesData();
            var saw = new WorkstationRessource(null, Workstation(3, " SAW ", "Band saw"));
            Assert.Equal(ResourceType.Workstation, data.ResourceType);

            Assert.False(data.CreateWsActivity(saw, new DateTime(2026, 1, 5, 8, 0, 0), null, null));
            Assert.False(data.EditWsActivity(4, DateTime.Today, null, out WsActivity_Row none));
            Assert.Null(none);
            Assert.False(data.RemoveWsActivity(4));

            typeof(WorkstationResourcesData).GetField("_WsActivityTable", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(data, Activities(new object[] { 4, 3, new DateTime(2026, 1, 5, 6, 0, 0), new DateTime(2026, 1, 5, 7, 0, 0), "SAW", "Band saw" },
                                           new object[] { 5, 3, new DateTime(2026, 1, 5, 9, 0, 0), new DateTime(2026, 1, 5, 10, 0, 0), "SAW", "Band saw" }));

            Assert.True(data.EditWsActivity(4, new DateTime(2026, 1, 5, 6, 30, 0), null, out WsActivity_Row edited));
            Assert.Equal(new DateTime(2026, 1, 5, 6, 30, 0), edited.WSA_DAT_IN);
            Assert.Equal(DBNull.Value, edited.WSA_DAT_OUT);
            Assert.False(data.EditWsActivity(99, DateTime.Today, null, out _));

            Assert.True(data.RemoveWsActivity(5));
            Assert.Null(data.WsActivityTable.FindPrimaryKey(5));

            var model = new CalendarModel();
            Assert.True(data.CreateWsActivity(saw, new DateTime(2026, 1, 5, 8, 0, 0), null, model));
            Assert.Equal("SAW", Assert.IsType<NormeLin.Plm.Plan.WsActivityAppointment>(Assert.Single(model.Appointments).Tag).WsName);
            WsActivity_Row created = data.WsActivityTable[data.WsActivityTable.Count - 1];
            Assert.Equal(3, Convert.ToInt32(created.WS_ID));
            Assert.Equal(new DateTime(2026, 1, 5, 8, 0, 0), created.WSA_DAT_IN);
            Assert.Equal(InformationSourceType.Automatic, (InformationSourceType)Convert.ToInt32(created.WSA_OUT_MANUAL));
            Assert.Equal("SAW", created.WS_NAM);
        }

        // The filter ids the plan loaders and the Gantt's operations pass on: a project level gives its first item as the
        // project, a contract level as the contract, any other level (or no items) neither.
        [Theory]
        [InlineData(ProjectAnalysisFilter.Project, new[] { 5, 6 }, 5, -1)]
        [InlineData(ProjectAnalysisFilter.Contract, new[] { 7 }, -1, 7)]
        [InlineData(ProjectAnalysisFilter.Drawing, new[] { 3 }, -1, -1)]
        [InlineData(ProjectAnalysisFilter.Project, new int[0], -1, -1)]
        public void A_project_plan_parameter_filters_by_its_first_item_at_project_or_contract_level(ProjectAnalysisFilter level, int[] items, int project, int contract)
        {
            IResourceDataParam param = new WorkstationProjectResourcesDataParam(level, items);

            Assert.Equal(project, param.ProjectFilterId);
            Assert.Equal(contract, param.ContractFilterId);
        }

        // Two workstation plan parameters are the same load when their waiting-time, activity and inactivity flags match,
        // whatever the grouping; without a parameter a loader leaves the model alone (workstations) or empties it (fabjob).
        [Fact]
        public void Workstation_parameters_compare_by_their_flags_and_a_missing_one_loads_nothing()
        {
            var param = new WorkstationResourcesDataParam(true, false, true, AnalysisEventGroupMode.None);
            Assert.Equal(param, new WorkstationResourcesDataParam(true, false, true, AnalysisEventGroupMode.Employee));
            Assert.NotEqual(param, new WorkstationResourcesDataParam(true, true, true, AnalysisEventGroupMode.None));
            Assert.NotEqual(param, new WorkstationResourcesDataParam(true, false, false, AnalysisEventGroupMode.None));

            var model = new CalendarModel();
            model.Appointments.Add(new Appointment());
            new WorkstationResourcesData().AddTasks(model, DateTime.Today, DateTime.Today.AddDays(1), null);
            Assert.Single(model.Appointments);
            new WorkstationFabjobEntityResourcesData().AddTasks(model, DateTime.Today, DateTime.Today.AddDays(1), null);
            Assert.Empty(model.Appointments);
        }

        private static Ws_Row Workstation(int id, string name, string description)
        {
            var dt = Table("WS", "WS_ID", "WS_NAM", "WS_DES");
            dt.Rows.Add(id, name, description);
            return new Ws_Row(dt.Rows[0]);
        }

        private static WsActivity_Table Activities(params object[][] rows)
        {
            var dt = Table("WS_ACTIVITY");
            dt.Columns.Add("WSA_ID", typeof(int));
            foreach (string column in new[] { "WS_ID", "WSA_DAT_IN", "WSA_DAT_OUT", "WS_NAM", "WS_DES" })
                dt.Columns.Add(column, typeof(object));
            foreach (string column in new[] { "WSA_IN_MANUAL", "WSA_OUT_MANUAL", "WSA_STATUS", "TBH_ID" })
                dt.Columns.Add(column, typeof(object));
            dt.PrimaryKey = new[] { dt.Columns["WSA_ID"] };
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new WsActivity_Table(dt);
        }

        private static NormeLin.SP_DataTable Table(string name, params string[] columns)
        {
            var dt = new NormeLin.SP_DataTable(name) { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in columns)
                dt.Columns.Add(column, typeof(object));
            return dt;
        }
    }
}
