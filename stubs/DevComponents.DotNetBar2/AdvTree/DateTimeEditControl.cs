// Stand-in for DevComponents.AdvTree.DateTimeEditControl of the DevComponents DotNetBar control library
// (not served by any registry): a date and time picker that edits a tree cell.
using System;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public class DateTimeEditControl : DateTimePicker, ICellEditControl
    {
        public event EventHandler EditComplete;

        public event EventHandler CancelEdit;

        public bool EditWordWrap { get; set; }

        /// <summary>The date edited; a value that is no date leaves the picker as it is.</summary>
        public object CurrentValue
        {
            get { return Value; }
            set
            {
                if (value is DateTime date)
                    Value = date;
            }
        }

        public void BeginEdit()
        {
        }

        public void EndEdit()
        {
            EditComplete?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
                EndEdit();
            else if (e.KeyCode == Keys.Escape)
                CancelEdit?.Invoke(this, EventArgs.Empty);
        }
    }
}
