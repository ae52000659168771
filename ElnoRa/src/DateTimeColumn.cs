/*
 * Defines a grid column whose cells come from a DateTimeCell template, sorts automatically and
 * keeps a CustomFormat string that Clone carries over to each copy.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Column whose cells can render dates with CustomFormat; without a format, the cell style
    /// decides.
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DateTimeColumn : DataGridViewColumn
    {
        private string customFormat;

        public string CustomFormat
        {
            get
            {
                return customFormat;
            }
            set
            {
                customFormat = value;
            }
        }

        public DateTimeColumn()
            : base(new DateTimeCell())
        {
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }

        public override object Clone()
        {
            DateTimeColumn column = (DateTimeColumn)base.Clone();
            // The base Clone creates the copy without this subclass's field, so CustomFormat is
            // set by hand; otherwise a cloned column would have a null format.
            column.CustomFormat = this.CustomFormat;
            return column;
        }
    }
}
