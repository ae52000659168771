using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Plan;
using Jalvavel.Forms.Plm.WorkResource;
using NormeLin;
using NormeLin.Plm.WorkResource.Resource;
using NormeLin.Plm.WorkResource.ResourceCategory;
using NormeLin.Plm.WorkResource.ResourceEvent;
using ValvoNia.Base.Enums;
using ValvoNia.Base.WorkstationType;
using Xunit;
using CalendarView = DevComponents.DotNetBar.Schedule.CalendarView;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ResourceHierarchyScheduleTests
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void SetField(object target, string name, object value)
        {
            Type type = target.GetType();
            while (type.GetField(name, Private) == null)
                type = type.BaseType;
            type.GetField(name, Private).SetValue(target, value);
        }

        private static object Call(object target, string name, params object[] args)
        {
            Type type = target.GetType();
            while (type.GetMethod(name, Private) == null)
                type = type.BaseType;
            return type.GetMethod(name, Private).Invoke(target, args);
        }

        // The screens' standard forms cannot be made under Mono: each form stands uninitialized with the controls its
        // manager reads, and the manager over the tables its load reads.
        private static T Uninitialized<T>()
        {
            return (T)FormatterServices.GetUninitializedObject(typeof(T));
        }

        // A resource node as the hierarchy screen builds it: over a resource row, with no schedules and no categories.
        private static ResourceNode Node(int id, string name, ResourceType type, WsType subType)
        {
            var table = new SP_DataTable("RESOURCE");
            table.Columns.Add("RSC_ID", typeof(int));
            table.Columns.Add("RSC_PID", typeof(int));
            table.Columns.Add("RSC_NAM", typeof(string));
            table.Columns.Add("RSC_TYP", typeof(int));
            table.Columns.Add("RCA_ID", typeof(int));
            table.Columns.Add("RSC_SUB_TYP", typeof(int));
            table.Columns.Add("RSC_NAM_ORIG", typeof(string));
            var row = new Resource_Row(table.Rows.Add(id, DBNull.Value, name, (int)type, 0, (int)subType, ""));
            var categories = new SP_DataTable("RESOURCE_CATEGORY");
            categories.Columns.Add("RCA_ID", typeof(int));
            categories.Columns.Add("RCA_NAM", typeof(string));
            categories.PrimaryKey = new[] { categories.Columns["RCA_ID"] };
            return new ResourceNode(row, new DataRow[0], new ResourceCategory_Table(categories));
        }

        private static FormResourceHierarchyManager HierarchyManager(FormResourceHierarchy form)
        {
            var manager = Uninitialized<FormResourceHierarchyManager>();
            SetField(manager, "form", form);
            return manager;
        }

        // A resource dropped under another takes that one's id as its parent; dropped at the top it has none.
        [Fact]
        public void A_dropped_resource_takes_its_new_parent()
        {
            var form = Uninitialized<FormResourceHierarchy>();
            form.atvResourceHierarchy = new AdvTree();
            FormResourceHierarchyManager manager = HierarchyManager(form);
            ResourceNode site = Node(1, "Usine", ResourceType.Workstation, WsType.Site);
            ResourceNode department = Node(2, "Soudure", ResourceType.Workstation, WsType.Department);

            Call(manager, "OnResourceHierarchyBeforeNodeDrop", form.atvResourceHierarchy, new TreeDragDropEventArgs(department, null, site));
            Assert.Equal(1, department.UnderlyingResource.RSC_PID);

            Call(manager, "OnResourceHierarchyBeforeNodeDrop", form.atvResourceHierarchy, new TreeDragDropEventArgs(department, site, null));
            Assert.Equal(DBNull.Value, department.UnderlyingResource.RSC_PID);
        }

        // While dragging, the tree takes a department under a site but not under a workstation (a leaf).
        [Fact]
        public void A_department_may_go_under_a_site_but_not_under_a_workstation()
        {
            var form = Uninitialized<FormResourceHierarchy>();
            FormResourceHierarchyManager manager = HierarchyManager(form);
            ResourceNode site = Node(1, "Usine", ResourceType.Workstation, WsType.Site);
            ResourceNode saw = Node(3, "Scie 1", ResourceType.Workstation, WsType.Saw);
            ResourceNode department = Node(2, "Soudure", ResourceType.Workstation, WsType.Department);

            var underSite = new TreeDragFeedbackEventArgs(department, site);
            Call(manager, "OnResourceHierarchyNodeDragFeedback", form.atvResourceHierarchy, underSite);
            Assert.True(underSite.AllowDrop);

            var underSaw = new TreeDragFeedbackEventArgs(department, saw);
            Call(manager, "OnResourceHierarchyNodeDragFeedback", form.atvResourceHierarchy, underSaw);
            Assert.False(underSaw.AllowDrop);
        }

        private static ResourceEvent_Table Events(params object[] resourceIds)
        {
            var table = new SP_DataTable("RESOURCE_EVENT") { ConnectionObject = new NormeLin.MySQL.ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            table.Columns.Add("REV_ID", typeof(int));
            table.Columns.Add("RSC_ID", typeof(int));
            int id = 1;
            foreach (object rscId in resourceIds)
                table.Rows.Add(id++, rscId);
            return new ResourceEvent_Table(table);
        }

        // Saving the resource schedule gives each event that has no resource yet the screen's resource; an event that
        // has one keeps it.
        [Fact]
        public void Saving_the_schedule_gives_its_resource_to_the_events_without_one()
        {
            ResourceEvent_Table events = Events(DBNull.Value, 7);
            var manager = Uninitialized<FormResourceScheduleManager>();
            SetField(manager, "_resourceEventTable", events);
            SetField(manager, "_rsc_id", 12);

            Call(manager, "BeforeSave", new CancelEventArgs());

            Assert.Equal(new object[] { 12, 7 }, events.Select(e => e.RSC_ID).ToArray());
        }

        // The calendar's context menu: a selected time range offers only a new event; with no range and no clicked
        // event the menu does not open.
        [Fact]
        public void The_calendar_menu_offers_a_new_event_on_a_range_and_stays_shut_on_nothing()
        {
            var form = Uninitialized<FormResourceSchedule>();
            form.calendarView = new CalendarView();
            form.biCtxNewEvent = new ButtonItem();
            form.biCtxUpdEvent = new ButtonItem();
            form.biCtxDelEvent = new ButtonItem();
            var manager = Uninitialized<FormResourceScheduleManager>();
            SetField(manager, "form", form);

            form.calendarView.DateSelectionStart = new DateTime(2026, 6, 1, 8, 0, 0);
            form.calendarView.DateSelectionEnd = new DateTime(2026, 6, 1, 10, 0, 0);
            var open = new PopupOpenEventArgs();
            Call(manager, "biContextMenu_PopupOpen", form.biContextMenu, open);
            Assert.False(open.Cancel);
            Assert.True(form.biCtxNewEvent.Visible);
            Assert.False(form.biCtxUpdEvent.Visible);
            Assert.False(form.biCtxDelEvent.Visible);

            form.calendarView.DateSelectionEnd = form.calendarView.DateSelectionStart;
            var shut = new PopupOpenEventArgs();
            Call(manager, "biContextMenu_PopupOpen", form.biContextMenu, shut);
            Assert.True(shut.Cancel);
        }
    }
}
