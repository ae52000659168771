using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using Jalvavel.Forms.Plm.Sequencing;
using NormeLin;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.Sequencing.Workload;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ResourceCategory;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class SequencingWorkloadTests
    {
        // The sequencing screen loads its calendar resources as its manager does (BeginLoad, the resource tree's nodes,
        // EndLoad): an unchecked branch hides its whole subtree, checked leaves and all, so nothing loads and no
        // workstation or employee is looked up. (Checked leaves need the workstation table or a node icon, both read
        // through hidden-string tables, so they cannot be made here.)
        [Fact]
        public void An_unchecked_branch_of_the_resource_tree_loads_nothing()
        {
            var tree = new AdvTree();
            var site = Node(10, "Plant", ResourceType.Workstation, false, 0);
            site.Nodes.Add(Node(1, "SAW", ResourceType.Workstation, true, 14));
            tree.Nodes.Add(site);

            var data = new MixedResourcesData();
            data.BeginLoad();
            data.AddResourceNodesToResourceData(tree.Nodes, null, null);
            data.EndLoad();

            Assert.Empty(data.ResourceDataList);
        }

        // The calendar's load (the Gantt calls AddTasks with the screen's parameter): each workload becomes a locked entry
        // under its resource, in the resource's colour; a job in production with a processing monitor moves to the
        // monitor's times and the monitor row takes the workload id; a parked job shows the parking image; a planned job
        // whose production has a checked MEF shows tentative; the owner's caption adds the planned time.
        [Fact]
        public void The_workload_calendar_shows_each_workload_under_its_resource()
        {
            var saw = new MixedResource(Resource(1, "SAW", ResourceType.Undefined), Resource(1, "SAW", ResourceType.Undefined)) { CalendarColor = eCalendarColor.Teal };
            var model = new CalendarModel();
            model.Owners.Add(new Owner(saw.Name) { Tag = saw, ColorScheme = saw.CalendarColor });

            var day = DateTime.Today.AddDays(10);
            var workloads = Workloads(
                new object[] { 11, 1, 100, 2, "J-11", day.AddHours(8), day.AddHours(9), 3600, (int)WorkloadStatus.Processing },
                new object[] { 12, 1, 101, 0, "J-12", day.AddHours(10), day.AddHours(11), 1800, (int)WorkloadStatus.OnHold },
                new object[] { 13, 1, 102, 0, "J-13", day.AddHours(12), day.AddHours(13), 600, (int)WorkloadStatus.Scheduled });
            var monitors = Monitors(new object[] { 100, 2, day.AddHours(8).AddMinutes(30), day.AddHours(10), 5400, DBNull.Value });
            List<int> asked = null;
            var param = new MixedResourceDataParam
            {
                WorkloadTableProvider = (ids, from, to, force) =>
                {
                    asked = ids;
                    return new WorkloadAndMonitors { Worloads = workloads, ProcessingMonitors = monitors, ProcessingMefChkProd = new Dictionary<int, int> { { 102, 7 } } };
                }
            };

            IResourcesData data = new MixedResourcesData();
            data.AddTasks(model, day, day.AddDays(1), param);

            Assert.Equal(new[] { 1 }, asked);
            Appointment inProduction = model.Appointments.Single(a => a.Id == 11);
            Assert.Equal(day.AddHours(8).AddMinutes(30), inProduction.StartTime);
            Assert.Equal(day.AddHours(10), inProduction.EndTime);
            Assert.Equal(Appointment.TimerMarkerOutOfOffice, inProduction.TimeMarkedAs);
            Assert.Equal(11, Convert.ToInt32(monitors[0]["WKL_ID_PCM"]));
            Assert.Equal("SAW", inProduction.OwnerKey);
            Assert.True(inProduction.Locked);
            Assert.Equal("TealCategory", inProduction.CategoryColor);
            Assert.Equal("parking", model.Appointments.Single(a => a.Id == 12).ImageKey);
            Assert.Equal(Appointment.TimerMarkerTentative, model.Appointments.Single(a => a.Id == 13).ImageKey);
            Assert.Equal(6000, saw.ResourceRow.PlanTime);
            Assert.Equal("SAW" + Environment.NewLine + "01:40:00", model.Owners[0].DisplayName);
        }

        private static SP_DataTable Table(string name, params string[] columns)
        {
            var dt = new SP_DataTable(name) { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in columns)
                dt.Columns.Add(column, typeof(object));
            return dt;
        }

        private static Resource_Row Resource(int id, string name, ResourceType type)
        {
            var table = Table("RESOURCE", "RSC_ID", "RSC_PID", "RSC_NAM", "RSC_TYP", "RCA_ID", "RSC_SUB_TYP", "RSC_NAM_ORIG", "RSC_TIME_GAP");
            return new Resource_Row(table.Rows.Add(id, DBNull.Value, name, (int)type, 0, 0, "", 15));
        }

        // A node of the screen's resource tree, as the resource screens build it: no schedules, no categories.
        private static ResourceNode Node(int id, string name, ResourceType type, bool check, int colorIndex)
        {
            var categories = new SP_DataTable("RESOURCE_CATEGORY");
            categories.Columns.Add("RCA_ID", typeof(int));
            categories.Columns.Add("RCA_NAM", typeof(string));
            categories.PrimaryKey = new[] { categories.Columns["RCA_ID"] };
            var node = new ResourceNode(Resource(id, name, type), new DataRow[0], new ResourceCategory_Table(categories));
            node.ColorIndex = colorIndex;
            node.CheckState = check ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
            return node;
        }

        private static Workload_Table Workloads(params object[][] rows)
        {
            var dt = Table("WORKLOAD");
            dt.Columns.Add("WKL_ID", typeof(int));
            foreach (string column in new[] { "RSC_ID", "PCS_ID", "PCF_ORD", "WKL_NAM", "WKL_DATE_START", "WKL_DATE_END", "WKL_DUR", "WKL_STA" })
                dt.Columns.Add(column, typeof(object));
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new Workload_Table(dt);
        }

        private static Processing_Monitor_Table Monitors(params object[][] rows)
        {
            var dt = Table("PROCESSING_MONITOR", "PCS_ID", "PCF_ORD", "WKL_STARTMACHING", "PCM_SPD", "PCM_DUR", "WKL_ID_PCM");
            foreach (object[] row in rows)
                dt.Rows.Add(row);
            return new Processing_Monitor_Table(dt);
        }
    }
}
