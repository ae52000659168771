/*
 * Declares the DataGridView column that pairs with IntegerInputCell. It holds the limits, step and
 * editor options that the cell copies onto IntegerInputEditingControl each time editing starts. It
 * also holds DataPropertyMaxQuantityName, which names a per-row source for the upper limit. The
 * properties only store what they are given, so a MinValue above MaxValue is accepted here.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;

namespace ElnoRa
{
    [System.ComponentModel.ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class IntegerInputColumn : DataGridViewColumn
    {
        #region member
        #region private members
        /// <summary>
        /// Null by default, which makes every row use MaxValue. When set, it names a column of a
        /// bound DataRow, a property of a bound object, or the DataPropertyName of another grid
        /// column for unbound rows.
        /// </summary>
        private string m_dataPropertyMaxQuantityName = null;

        private int m_minValue = int.MinValue;

        private int m_maxValue = int.MaxValue;

        private int m_increment = 1;

        private bool m_showUpDown = true;

        private bool m_upDownKeyIncrement = true;
        #endregion private members
        #endregion member

        #region public properties
        public string DataPropertyMaxQuantityName
        {
            get { return m_dataPropertyMaxQuantityName; }
            set { m_dataPropertyMaxQuantityName = value; }
        }

        public int MinValue
        {
            get { return m_minValue; }
            set { m_minValue = value; }
        }

        public int MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }

        public int Increment
        {
            get { return m_increment; }
            set { m_increment = value; }
        }

        public bool ShowUpDown
        {
            get { return m_showUpDown; }
            set { m_showUpDown = value; }
        }

        public bool UpDownKeyIncrement
        {
            get { return m_upDownKeyIncrement; }
            set { m_upDownKeyIncrement = value; }
        }
        #endregion

        #region constructor/destructor
        /// <summary>
        /// The template is a new IntegerInputCell, so rows added to the grid get that cell type.
        /// Automatic sort mode lets a header click sort the column.
        /// </summary>
        public IntegerInputColumn()
            : base(new IntegerInputCell())
        {
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }
        #endregion constructor/destructor

        #region public members

        /// <summary>
        /// A null template passes the check; any type not derived from IntegerInputCell throws
        /// InvalidCastException before the template is replaced.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Ensure that the cell used for the template is an IntegerInputCell.
                if (value != null &&
                    !typeof(IntegerInputCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("Must be a IntegerInputCell");
                }
                base.CellTemplate = value;
            }
        }
        #endregion
    }
}
