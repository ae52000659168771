using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    // What the feedback screens and the checking jobs keep on a row besides its columns, and the tests they make on it.
    public partial class View_Feedback_Man_Row
    {
        public List<AssemblyTrackingInfo> ListTraceability { get; set; }

        public List<IGuidInfo> GuidList { get; set; }

        public ProcessingMonitorManDetail_Table ProcessingMonitorManDetailTable { get; set; }

        public CheckingState CheckingState { get; set; }

        public bool Enabled { get; set; } = true;

        // The stock a CNC feedback consumed, which the workshop assistant (085) sets; Sp_WsActivity_AddFeedback records it.
        public Jalvavel.Processes.Api.Model.Interfaces.IStockInfo StockInfo { get; set; }

        public bool HasInputQty()
        {
            return INPUT_QTY.ToInt32(0) > 0;
        }

        public bool HasCheckingState()
        {
            return CheckingState != CheckingState.None;
        }

        public bool HasInputOrChecking()
        {
            return HasInputQty() || HasCheckingState();
        }

        // The scrap test of the bar label that reads this row.
        public bool IsBarRemnantScrap()
        {
            return ProcessingBarLabel.GetFromViewFeedbackManRow(this).IsBarRemnantScrap();
        }

        /// <summary>Whether the row's identifier list (GuidList) was chosen and checked: the checking save writes it only then (085's feedback screen sets it).</summary>
        public bool GuidInfoValid { get; set; }

        public bool IsEquivalentTo(CheckingDetailItem detail, bool manageGuid) => throw new NotSupportedException("View_Feedback_Man_Row.IsEquivalentTo: its body did not come with the commit");

        // Column named after itself (chosen): nothing shows its column name.
        public object CheckingMultiUser
        {
            get { return this["CheckingMultiUser"]; }
            set { this["CheckingMultiUser"] = value; }
        }

        public object NESTING_BAR_WDT
        {
            get { return this["NESTING_BAR_WDT"]; }
            set { this["NESTING_BAR_WDT"] = value; }
        }
    }
}
