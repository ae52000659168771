/*
 * Carries the display and scheduling data for one processing item placed on a resource. A private
 * scheduling row supplies SCH_ID and is attached through either SetScheduling overload.
 * CloneWithNewQty splits an item into a copy that carries a partial quantity. ProductionItemText
 * formats the tooltip from the quantity, produced count and per-unit duration.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using System;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
    public partial class WorkloadSchedulingResourceArgs
    {
        public string Name { get; set; }
        public string ProcessingName { get; set; }
        public double ProcessingQty { get; set; }
        public int ProcessingTotalQty { get; set; }
        public int ProducedQty { get; set; }
        public double ProcessingDuration { get; set; }
        public DayOfWeek? DayOfWeek { get; set; }
        public string FabJobName { get; set; }
        public DateTime? FabJobProductionStart { get; set; }
        public DateTime? FabJobProductionEnd { get; set; }
        public bool AnyPartialQty { get; set; }
        public string ProcessingProfile { get; set; }
        public string ProcessingMaterial { get; set; }
        public string ProcessingProject { get; set; }
        public string ProcessingDrawing { get; set; }
        public string ProcessingAssembly { get; set; }
        public string ProcessingPhase { get; set; }
        public string ProcessingJob { get; set; }
        public int ProcessingId { get; set; }
        /// <summary>
        /// Dereferences the private scheduling row, so reading this before a SetScheduling call
        /// fails; IsSchedulingNotNull lets callers check first.
        /// </summary>
        public int SCH_ID { get { return scheduling.SCH_ID.ToInt32(0); } }
        private Scheduling_Row scheduling;
        public bool IsSchedulingNotNull()
        {
            return scheduling != null;
        }
        /// <summary>
        /// Shares the scheduling row reference held by another item's ResourceArgs instead of
        /// creating a new one.
        /// </summary>
        public void SetScheduling(ProductionItem productionItem)
        {
            scheduling = productionItem.ResourceArgs.scheduling;
        }
        public void SetScheduling(Scheduling_Row scheduling)
        {
            this.scheduling = scheduling;
        }
        /// <summary>
        /// Copies the listed properties, replaces the quantity and always marks the copy as
        /// partial. The scheduling row and ShouldCreatePartialQty are not copied, so the clone
        /// needs SetScheduling before SCH_ID is read.
        /// </summary>
        internal WorkloadSchedulingResourceArgs CloneWithNewQty(double newPartialQty)
        {
            return new WorkloadSchedulingResourceArgs
            {
                Name = Name,
                ProcessingName = ProcessingName,
                ProcessingQty = newPartialQty,
                ProcessingTotalQty = ProcessingTotalQty,
                ProcessingDuration = ProcessingDuration,
                ProcessingType = ProcessingType,
                FabJobName = FabJobName,
                ProcessingProfile = ProcessingProfile,
                ProcessingMaterial = ProcessingMaterial,
                ProcessingProject = ProcessingProject,
                ProcessingDrawing = ProcessingDrawing,
                ProcessingAssembly = ProcessingAssembly,
                ProcessingPhase = ProcessingPhase,
                ProcessingJob = ProcessingJob,
                ProcessingId = ProcessingId,
                OriginalProductionItem = OriginalProductionItem,
                ProducedQty = ProducedQty,
                FabJobProductionStart = FabJobProductionStart,
                FabJobProductionEnd = FabJobProductionEnd,
                DayOfWeek = DayOfWeek,
                WorkloadSchedulingResource = WorkloadSchedulingResource,
                AnyPartialQty = true
            };
        }
        /// <summary>
        /// An item becomes read-only as soon as any quantity has been produced.
        /// </summary>
        public bool IsReadonly
        {
            get
            {
                return ProducedQty > 0;
            }
        }
        public WorkloadSchedulingDay.ProcessingTypeSchedule ProcessingType { get; set; }
        public WorkloadSchedulingResource WorkloadSchedulingResource { get; internal set; }
        public ProductionItem OriginalProductionItem { get; internal set; }
        public string ProductionItemText
        {
            get
            {
                // ProcessingDuration is taken as seconds per unit. For example, 90 s × 4 units =
                // 360 s, which the format below renders as "00.00:06:00".
                TimeSpan totalDuration = TimeSpan.FromSeconds(ProcessingDuration * ProcessingQty);
                string remainingDurationLabel = string.Empty;
                string partialQtyLabel = WorkloadSchedulingTool.GetLabelPartialQty(ProcessingQty);
                string partialQtyProducedLabel = string.Empty;
                string toolTip;

                // Only partly produced items show remaining against total. For example, with
                // quantity 10, 4 produced and 60 s per unit, the remaining time is (10 - 4) × 60 =
                // 360 s and the label shows the remaining 6 units against 10.
                if (ProducedQty != 0 && ProcessingQty != ProducedQty)
                {
                    TimeSpan remainingDuration = TimeSpan.FromSeconds((ProcessingQty - ProducedQty) * ProcessingDuration);
                    // Renders days, hours, minutes and seconds; the dot and colons are escaped
                    // because TimeSpan custom formats treat them as literals only when escaped.
                    remainingDurationLabel = remainingDuration.ToString(@"dd\.hh\:mm\:ss");
                    partialQtyProducedLabel = WorkloadSchedulingTool.GetLabelPartialQty(ProcessingQty - ProducedQty);
                    toolTip = $"{Traduction.TradWord(ProcessingType.GetDescription())} : {ProcessingName}{Environment.NewLine}{Environment.NewLine}{partialQtyProducedLabel} / {partialQtyLabel}{Environment.NewLine}{Environment.NewLine}{remainingDurationLabel}{Environment.NewLine} / {totalDuration.ToString(@"dd\.hh\:mm\:ss")}";
                }
                else if (ProcessingQty == ProducedQty)
                {
                    toolTip = $"{Traduction.TradWord(ProcessingType.GetDescription())} : {ProcessingName}{Environment.NewLine}{Environment.NewLine}{partialQtyLabel}{Environment.NewLine}{Environment.NewLine}{totalDuration.ToString(@"dd\.hh\:mm\:ss")}";
                }
                else
                {
                    toolTip = $"{Traduction.TradWord(ProcessingType.GetDescription())} : {ProcessingName}{Environment.NewLine}{Environment.NewLine}{partialQtyLabel}{Environment.NewLine}{Environment.NewLine}{totalDuration.ToString(@"dd\.hh\:mm\:ss")}";
                }
                return toolTip;
            }
        }
        /// <summary>
        /// Only code inside this assembly can set it, and CloneWithNewQty leaves it false on the
        /// copy.
        /// </summary>
        public bool ShouldCreatePartialQty { get; internal set; }
    }
}
