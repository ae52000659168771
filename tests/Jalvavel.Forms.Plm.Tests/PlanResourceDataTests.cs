using System;
using System.Collections.Generic;
using System.Data;
using DevComponents.Schedule.Model;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data.Alridex.Plan.ResourceData;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.Ws;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PlanResourceDataTests
    {
        // A workstation resource of the plan's resource data takes its id from the workstation row's WS_ID and its name
        // and description trimmed; a resource needs its data row.
        [Fact]
        public void A_workstation_resource_reads_its_row_and_refuses_a_missing_one()
        {
            var resource = new WorkstationRessource(null, Workstation(7, " SAW 1 ", "Band saw  "));

            Assert.Equal(7, resource.Id);
            Assert.Equal("SAW 1", resource.Name);
            Assert.Equal("Band saw", resource.Description);
            Assert.Null(resource.ResourceRow);
            Assert.Throws<ArgumentNullException>(() => new WorkstationRessource(null, null));
        }

        // The resource data keeps the first list it loads (a later load is dropped), gives its resources as a new untyped
        // list each time, and hands the untyped AddTasks on to the typed one with its own parameter type.
        [Fact]
        public void Resources_data_keeps_its_first_load_and_hands_untyped_calls_on_to_the_typed_ones()
        {
            var data = new Workstations();
            var first = new WorkstationRessource(null, Workstation(1, "A", "a"));
            data.LoadList(new List<WorkstationRessource> { first });
            data.LoadList(new List<WorkstationRessource> { new WorkstationRessource(null, Workstation(2, "B", "b")) });

            Assert.True(data.IsLoaded);
            Assert.Equal(ResourceType.Workstation, data.ResourceType);
            Assert.Same(first, Assert.Single(data.ResourceDataListType));
            data.ResourceDataList.Add(first);
            Assert.Single(data.ResourceDataList);

            var param = new WorkstationsParam();
            ((IResourcesData)data).AddTasks(new CalendarModel(), DateTime.Today, DateTime.Today.AddDays(1), param);
            Assert.Same(param, data.Received);
            Assert.Throws<InvalidCastException>(() => ((IResourcesData)data).Param = new OtherParam());
        }

        private static Ws_Row Workstation(int id, string name, string description)
        {
            var dt = new DataTable("WS");
            dt.Columns.Add("WS_ID", typeof(object));
            dt.Columns.Add("WS_NAM", typeof(object));
            dt.Columns.Add("WS_DES", typeof(object));
            dt.Rows.Add(id, name, description);
            return new Ws_Row(dt.Rows[0]);
        }

        private class WorkstationsParam : IResourceDataParam
        {
            public int ProjectFilterId => -1;
            public int ContractFilterId => -1;
        }

        private class OtherParam : IResourceDataParam
        {
            public int ProjectFilterId => -1;
            public int ContractFilterId => -1;
        }

        // The plan's loaders of workstations are of another version (out), so the base is taken through a plain one.
        private class Workstations : ResourcesData<WorkstationRessource, WorkstationsParam>
        {
            public WorkstationsParam Received;

            public Workstations() : base(ResourceType.Workstation) { }

            public void LoadList(List<WorkstationRessource> list) => Load(list);

            public override WorkstationRessource GetItem(Resource_Row resourceRow, Row row) => new WorkstationRessource(resourceRow, (Ws_Row)row);

            public override void AddTasks(CalendarModel calendarModel, DateTime startDateTime, DateTime endDateTime, WorkstationsParam param) => Received = param;
        }
    }
}
