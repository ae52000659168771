/*
 * Defines a grid column whose cells come from a ProgressMonitorCell template and cannot be sorted.
 * The column also carries the key each cell uses to pick its monitor data from a dictionary value.
 */
using System;
using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace ElnoRa
{
    [System.ComponentModel.ToolboxItem(false),System.Runtime.InteropServices.ComVisible(false)]
    public class ProgressMonitorColumn : SuperToolTipColumn
    {
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template is accepted. Any other template's type must be one that
                // ProgressMonitorCell can be assigned to, or an InvalidCastException with a
                // translated message is thrown.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(ProgressMonitorCell)))
                {
                    throw new InvalidCastException(Jalvavel.DefaultWorkingSet.DefaultString.TrlTextABCe18);
                }
                base.CellTemplate = value;
            }
        }
        public ProgressMonitorColumn() :base(new ProgressMonitorCell())
        {
            SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
        }
        /// <summary>
        /// ProgressMonitorCell.Paint reads this value on every paint, and a null value is treated
        /// as an empty key.
        /// </summary>
        private string m_ProgressDataPropertyName;
        public string ProgressDataPropertyName
        {
            get
            {
                return m_ProgressDataPropertyName;
            }
            set
            {
                m_ProgressDataPropertyName = value;
            }
        }
    }
}
