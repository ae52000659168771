using System;
using System.Globalization;
using System.Windows.Forms;

namespace NormeLin.Plm.Feedback.View_Feedback_Man
{
    /// <summary>
    /// The input check that the workshop assistant's feedback screen (085) runs before it saves.
    /// </summary>
    public partial class View_Feedback_Man_Table
    {
        /// <summary>
        /// Parses the input quantity and time of every row marked for feedback: a value that is not a number, or a
        /// negative one, is set as the error of its column (the row's HasError then tells it); the other rows' errors
        /// are cleared. Returns true when any row has an error.
        /// </summary>
        public bool ParseInputHasErrors()
        {
            bool hasErrors = false;
            foreach (View_Feedback_Man_Row row in this)
            {
                if (row.DataRow == null)
                    continue;

                row.DataRow.ClearErrors();
                if (row.INPUT_DONE == CheckState.Unchecked)
                    continue;

                foreach (string column in new[] { "INPUT_QTY", "INPUT_TIM" })
                {
                    object value = row[column];
                    if (value == null || value == DBNull.Value)
                        continue;

                    if (!double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out double number) || number < 0)
                    {
                        row.DataRow.SetColumnError(column, column);
                        hasErrors = true;
                    }
                }
            }
            return hasErrors;
        }
    }
}
