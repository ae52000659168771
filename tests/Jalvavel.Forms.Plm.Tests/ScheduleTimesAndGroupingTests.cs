using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Jalvavel.Forms.Plm.Sequencing;
using Jalvavel.Forms.Plm.Subcontracting;
using Jalvavel.Forms.Plm.WorkResource;
using NormeLin.Plm.Subcontracting;
using NormeLin.Plm.WorkResource.ScheduleDet;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ScheduleTimesAndGroupingTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        // The workload sequencing's placing of a job (PlaceWorkload adds the night through AddNonWorkingTime): on a
        // 07:00-17:00 schedule, a two-hour job placed at 18:00, after the day's end, runs from 07:00 the next morning
        // and ends at 09:00.
        [Fact]
        public void A_job_placed_after_the_day_end_ends_two_hours_into_the_next_day()
        {
            var days = new NormeLin.SP_DataTable("SCHEDULE_DET") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in new[] { "SCD_ID", "SCDD_DAY", "SCDD_HUR_DEB", "SCDD_MIN_DEB", "SCDD_HUR_FIN", "SCDD_MIN_FIN" })
                days.Columns.Add(column, typeof(object));
            for (int day = 0; day < 7; day++)
                days.Rows.Add(5, day, 7, 0, 17, 0);
            var schedule = new ScheduleDet_ViewModel(new ScheduleDet_Table(days));

            var data = new MixedResourcesData();
            Type link = typeof(MixedResourcesData).GetNestedType("ScheduleResource", BindingFlags.NonPublic);
            object resource = Activator.CreateInstance(link);
            link.GetProperty("RscId").SetValue(resource, 1);
            link.GetProperty("ScdId").SetValue(resource, 5);
            var links = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(link));
            links.Add(resource);
            typeof(MixedResourcesData).GetField("_scheduleResources", Private).SetValue(data, links);
            typeof(MixedResourcesData).GetField("_scheduleListByScdId", Private).SetValue(data, new Dictionary<int, ScheduleDet_ViewModel> { { 5, schedule } });

            var manager = (FormWorkloadSequencingManager)FormatterServices.GetUninitializedObject(typeof(FormWorkloadSequencingManager));
            typeof(FormWorkloadSequencingManager).GetField("_Data", Private).SetValue(manager, data);
            var from = new DateTime(2026, 6, 3, 18, 0, 0);

            var seconds = (double)typeof(FormWorkloadSequencingManager).GetMethod("AddNonWorkingTime", Private).Invoke(manager, new object[] { 7200.0, 1, from });

            Assert.Equal(new DateTime(2026, 6, 4, 9, 0, 0), from.AddSeconds(seconds));
        }

        // The resource event editor (as the resource calendar opens it): entering the start hour while it stands after
        // the end hour (10:00 against 09:00) pulls the start back to one minute before the end.
        [Fact]
        public void Entering_a_start_hour_past_the_end_pulls_it_back_before_the_end()
        {
            var form = (FormEditResourceEvent)FormatterServices.GetUninitializedObject(typeof(FormEditResourceEvent));
            GC.SuppressFinalize(form);
            form.dtiEventStartDate = new ElnoRa.SpDateTimeInput { Value = new DateTime(2026, 6, 3) };
            form.dtiEventEndDate = new ElnoRa.SpDateTimeInput { Value = new DateTime(2026, 6, 3) };
            form.dtiEventStartHour = new ElnoRa.SpDateTimeInput { Value = new DateTime(2026, 6, 3, 10, 0, 0) };
            form.dtiEventEndHour = new ElnoRa.SpDateTimeInput { Value = new DateTime(2026, 6, 3, 9, 0, 0) };
            var manager = (FormEditResourceEventManager)FormatterServices.GetUninitializedObject(typeof(FormEditResourceEventManager));
            Type type = typeof(FormEditResourceEventManager);
            while (type.GetField("form", Private) == null)
                type = type.BaseType;
            type.GetField("form", Private).SetValue(manager, form);

            typeof(FormEditResourceEventManager).GetMethod("DtiEventStartHour_Enter", Private).Invoke(manager, new object[] { null, EventArgs.Empty });

            Assert.Equal(new DateTime(2026, 6, 3, 8, 59, 0), form.dtiEventStartHour.Value);
        }

        // The subcontracting grid's grouping by physical file (ApplySubContractingDisplayIndex, run as the screen builds
        // its columns): the original file column joins the fixed, frozen block of image, node and subcontractor.
        [Fact]
        public void Grouping_by_physical_file_freezes_the_original_file_column()
        {
            var dgv = new DataGridView();
            foreach (string name in new[] { "Colonne job en cours", "Node", "SubContractorName", "ProjectNameForSubcontractorFilter", "OriginalFile", "Fichier" })
                dgv.Columns.Add(new DataGridViewTextBoxColumn { Name = name });
            for (int i = 0; i < 3; i++)
                dgv.Columns[i].Frozen = true;
            var saved = (Dictionary<DataGridViewColumn, int>)typeof(BuildSubcontractingColumns).GetField("previousDisplayIndexForRestore", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            saved.Clear();
            saved.Add(dgv.Columns["OriginalFile"], 4);

            BuildSubcontractingColumns.ApplySubContractingDisplayIndex(SubcontractingGrouping.PhysicalFile);

            Assert.True(dgv.Columns["OriginalFile"].Frozen);
            saved.Clear();
        }
    }
}
