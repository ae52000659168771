// The week view of the workload scheduling screen (WorkloadSchedulingWeek, in no part), written from its callers: the form places it; the members its manager reads: the resources it lists (those of the day view), the item events, and the grid routines whose work no piece shows (they throw).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingWeek : UserControl
    {
        private readonly List<WorkloadSchedulingResource> resources = new List<WorkloadSchedulingResource>();

        public event EventHandler<List<ProductionItem>> ProductionItemsAdded;
        public event EventHandler<List<ProductionItem>> ProductionItemsDaySelected;
        public event EventHandler<ProductionItem> ProductionItemsDoubleClick;

        /// <summary>Lists a resource of the day view in the week.</summary>
        public void AddResource(WorkloadSchedulingResource resource) => resources.Add(resource);

        public void UpdateGridContent(WeekNumber weekNumber, bool returningBack) => throw new NotImplementedException("WorkloadSchedulingWeek.UpdateGridContent: the week view's grid is in no part");
        public void DeactivateMultiSelect() => throw new NotImplementedException("WorkloadSchedulingWeek.DeactivateMultiSelect: in no part");
        public void EnsureVisibleResource(WorkloadSchedulingResource resource) => throw new NotImplementedException("WorkloadSchedulingWeek.EnsureVisibleResource: in no part");
        public WorkloadSchedulingResource GetVisibleResource() => throw new NotImplementedException("WorkloadSchedulingWeek.GetVisibleResource: in no part");
        public void RefreshCellAndSetColor(ProductionItem item) => throw new NotImplementedException("WorkloadSchedulingWeek.RefreshCellAndSetColor: in no part");
        public void ResourcesVisibleStatusUpdate() => throw new NotImplementedException("WorkloadSchedulingWeek.ResourcesVisibleStatusUpdate: in no part");
        public DateTime? SelectedDate() => throw new NotImplementedException("WorkloadSchedulingWeek.SelectedDate: in no part");
    }
}
