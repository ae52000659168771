using System.Collections.Generic;
using System.Data;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// What the workshop assistant's feedback screen (085, its pieces of another naming) reads and sets on a row
    /// besides the columns of View_Feedback_Man_Row.Columns.cs.
    /// </summary>
    public partial class View_Feedback_Man_Row
    {
        /// <summary>
        /// The phase name that the screen shows beside a nesting bar; read from the view's column of that name.
        /// </summary>
        public object NESTING_FAS_NAM
        {
            get { return this["NESTING_FAS_NAM"]; }
            set { this["NESTING_FAS_NAM"] = value; }
        }

        /// <summary>
        /// The job name that the screen shows beside a nesting bar; read from the view's column of that name.
        /// </summary>
        public object NESTING_JOB_NAM
        {
            get { return this["NESTING_JOB_NAM"]; }
            set { this["NESTING_JOB_NAM"] = value; }
        }

        /// <summary>
        /// True while the row's data row holds an error (set by View_Feedback_Man_Table.ParseInputHasErrors).
        /// </summary>
        public bool HasError => DataRow != null && DataRow.HasErrors;

        /// <summary>
        /// True when the row is being fed back: changed and with an input quantity, the rows that the save stamps.
        /// </summary>
        public bool Feedbacking => State != DataRowState.Unchanged && HasInputQty();

        /// <summary>
        /// True when the row's processing has assemblies whose identifiers the feedback asks for.
        /// </summary>
        public bool NeedGuidInfo => GuidAssemblies != null && GuidAssemblies.Count > 0;

        /// <summary>
        /// True when the part has a preparation degree (its label is filled in).
        /// </summary>
        public bool IsAssignedPreparationDegree()
        {
            return !string.IsNullOrWhiteSpace(PART_PCE_DEG_PREP_LABEL.ToStringValue());
        }

        /// <summary>
        /// Takes the traceability (tracking number and supplier) of a production check's records.
        /// </summary>
        public void SetTraceability(CheckingProductionInfos_Table infos)
        {
            ListTraceability = infos
                .Select(info => new AssemblyTrackingInfo(info.CPI_TRA.ToStringValue(), info.CPI_SUPPLIER.ToStringValue()))
                .ToList();
        }
    }
}
