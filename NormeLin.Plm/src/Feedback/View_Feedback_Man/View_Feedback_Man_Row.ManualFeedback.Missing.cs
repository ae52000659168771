// Members of another version of the feedback view's row that 053's manual feedback screen (FormFeedbackManualManager) reads, written from its callers; no query of this tree gives the supplier column, and no piece shows which properties are read-only or how a time is spread, so each throws.
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    public partial class View_Feedback_Man_Row
    {
        /// <summary>The row's subcontractor (supplier) id, which the Excel import presets the subcontractor filters with.</summary>
        public object SUP_ID
        {
            get { throw new NotImplementedException("View_Feedback_Man_Row.SUP_ID: no query of this tree gives the view's supplier column"); }
        }

        /// <summary>Whether the row's property may not be edited (the import writes INPUT_CST only where MEF_INOUT is editable).</summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            throw new NotImplementedException("View_Feedback_Man_Row.IsReadOnlyProperty: no piece shows which of the view's properties are read-only");
        }

        /// <summary>Spreads a duration and an end date over the given unlocked rows, with the workstation, employee, heat and supplier entered (the manual feedback screen's dispatch button).</summary>
        public static void DispatchTime(List<View_Feedback_Man_Row> rows, double newValue, DateTime newDate, int type, int specialCaseElem, string helper, string search)
        {
            throw new NotImplementedException("View_Feedback_Man_Row.DispatchTime: no piece shows how the time is spread over the rows");
        }
    }
}
