// The day view of the workload scheduling screen (WorkloadSchedulingDay, in no part), written from its callers: the form places it; the slot length and the processing kinds the resources and production items use; the members its manager reads: the calendar the resources draw on, AddResource (a resource on that calendar, its moves relayed), the item events, and the grid routines whose work no piece shows (they throw).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingDay : UserControl
    {
        /// <summary>The length in minutes of a production item's slot in a day (chosen: 30, the slot length of the tree's calendar views).</summary>
        public const int TimeSlotDuration = 30;

        /// <summary>What a production item processes: a part, a bar or a bundle (None before the manager sorts it).</summary>
        public enum ProcessingTypeSchedule
        {
            None,
            Part,
            Bar,
            Bundle
        }

        /// <summary>The calendar the resources of the day draw their items on (WorkloadSchedulingResource takes it).</summary>
        internal CalendarView calendarView = new CalendarView();

        public event EventHandler<List<(int WeekNumber, int Year, DayOfWeek DayOfWeek, int ResourceId)>> ResourceMoved;
        public event EventHandler<(int FromId, int ToId, ProductionItem PrdItem)> ItemResourceChanged;
        public event EventHandler<List<ProductionItem>> ProductionItemsAdded;
        public event EventHandler<List<ProductionItem>> ProductionItemsRemoved;
        public event EventHandler<List<ProductionItem>> ProductionItemsDaySelected;

        /// <summary>The item last clicked in the day (the manager's context menu acts on it).</summary>
        public ProductionItem LastProductionItemClicked { get; private set; }

        /// <summary>Adds a workstation row to the day's calendar; its moves are raised by this view.</summary>
        public WorkloadSchedulingResource AddResource(string text, int id, int idAlias, WeekNumber selectedWeek, int color, bool isAliasFirst, bool isAliasMiddle, bool isAliasLast)
        {
            var resource = new WorkloadSchedulingResource(calendarView, text, id, idAlias, selectedWeek, color, isAliasFirst, isAliasMiddle, isAliasLast);
            resource.ResourceMoved += (s, e) => ResourceMoved?.Invoke(this, e);
            resource.ItemResourceChanged += (s, e) => ItemResourceChanged?.Invoke(this, e);
            return resource;
        }

        public void UpdateGridContent(WeekNumber weekNumber, DateTime? day) => throw new NotImplementedException("WorkloadSchedulingDay.UpdateGridContent: the day view's drawing is in no part");
        public void CreatePartialProductionItem(WorkloadSchedulingResource resource, WorkloadSchedulingResourceArgs args) => throw new NotImplementedException("WorkloadSchedulingDay.CreatePartialProductionItem: in no part");
        public void EnsureVisibleResource(WorkloadSchedulingResource resource) => throw new NotImplementedException("WorkloadSchedulingDay.EnsureVisibleResource: in no part");
        public WorkloadSchedulingResource GetVisibleResource() => throw new NotImplementedException("WorkloadSchedulingDay.GetVisibleResource: in no part");
        public void ResourcesVisibleStatusUpdate() => throw new NotImplementedException("WorkloadSchedulingDay.ResourcesVisibleStatusUpdate: in no part");
        public void SelectRow(ProductionItem item) => throw new NotImplementedException("WorkloadSchedulingDay.SelectRow: in no part");
    }
}
