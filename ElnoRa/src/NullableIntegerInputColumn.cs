using System;
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView.Filters.TextBoxFilter;
using ValvoNia.Base;

namespace ElnoRa
{
    /// <summary>
    /// A column of input cells which can hold an integer number.
    /// Each cell uses an input box to edit the data.
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class NullableIntegerInputColumn : System.Windows.Forms.DataGridViewColumn
    {
        #region UpDown properties

        /// <summary>
        /// No check here keeps MinValue below MaxValue or Increment above zero, so a caller that
        /// sets the limits has to keep them in order itself.
        /// </summary>
        private int _minValue = int.MinValue;
        private int _maxValue = int.MaxValue;
        private int _increment = 1;
        private string _dataPropertyMaxQuantityName;

        bool _showUpDown = true;
        bool _upDownKeyIncrement = true;
        private bool _allowEmptyState = true;

        /// <summary>
        /// Holds only a property name; this column never reads it itself.
        /// </summary>
        public string DataPropertyMaxQuantityName
        {
            get { return _dataPropertyMaxQuantityName; }
            set { _dataPropertyMaxQuantityName = value; }
        }

        /// <summary>
        /// Minimum input value
        /// </summary>
        public int MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        /// <summary>
        /// Maximum input value
        /// </summary>
        public int MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// Increment/decrement step
        /// </summary>
        public int Increment
        {
            get { return _increment; }
            set { _increment = value; }
        }

        /// <summary>
        /// Shows or hides the up/down button
        /// </summary>
        public bool ShowUpDown
        {
            get { return _showUpDown; }
            set { _showUpDown = value; }
        }

        /// <summary>
        /// Whether the standard up and down arrow keyboard shortcuts should
        /// impact the input value.
        /// </summary>
        public bool UpDownKeyIncrement
        {
            get { return _upDownKeyIncrement; }
            set { _upDownKeyIncrement = value; }
        }

        /// <summary>
        /// Whether the input can be left empty or is required to hold a number
        /// </summary>
        public bool AllowEmptyState
        {
            get { return _allowEmptyState; }
            set { _allowEmptyState = value; }
        }

        /// <summary>
        /// The clear button is hidden by default and appears only when this is set.
        /// </summary>
        private bool _buttonClearVisible = false;

        /// <summary>
        /// Whether shows a small x to allow user to clear cell value
        /// </summary>
        public bool ButtonClearVisible
        {
            get
            {
                return _buttonClearVisible;
            }
            set
            {
                _buttonClearVisible = value;
            }
        }

        #endregion

        /// <summary>
        /// Creates a new <see cref="NullableIntegerInputColumn"/>
        /// </summary>
        public NullableIntegerInputColumn()
            : base(new NullableIntegerInputCell())
        {
            // Automatic sorting lets a header click sort the column without the grid needing any
            // extra handler.
            this.SortMode = DataGridViewColumnSortMode.Automatic;
        }

        /// <summary>
        /// Retrieves or sets the cell used as a template to create the rest of the cells in the column.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Ensure that the cell used for the template is a NullableIntegerInputCell.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(NullableIntegerInputCell)))
                {
                    throw new InvalidCastException("Must be a NullableIntegerInputCell");
                }
                base.CellTemplate = value;
            }
        }
    }

}
