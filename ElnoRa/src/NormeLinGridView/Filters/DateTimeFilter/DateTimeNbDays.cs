using DevComponents.DotNetBar;
using DevComponents.Editors;
using System;
using System.Globalization;
using System.Windows.Forms;


namespace ElnoRa.NormeLinGridView.Filters.DateTimeFilter
{
    /// <summary>
    /// Filter on Date Time within a number of days before today
    /// </summary>
    public class DateTimeNbDays : BaseFilter
    {
        // number of days editor
        private SpIntegerInput _integerEditor;

        #region Constructors

        /// <summary>
        /// Construct a default DateTimeNbDays
        /// </summary>
        /// <param name="column"></param>
        public DateTimeNbDays(DataGridViewColumn column) : base(column)
        {
        }

        #endregion

        #region BaseFilter overrides

        /// <summary>
        /// Filter name as displayed in the grid's columns filter drop down
        /// <seealso cref="BaseFilter"/>
        /// </summary>
        public override string Name => cp.eab(25657);

        /// <summary>
        /// Retreives the string that will be used for filtering (DataView implementation)
        /// </summary>
        public override string StringFilter
        {
            get {
                // The cut-off is today at midnight minus the chosen number of days. E.g. with 30
                // days on 31 March the cut-off is 1 March 00:00.
                DateTime dateTime = DateTime.Today.AddDays(-((IntegerInput)_integerEditor).Value);
                return string.Format(CultureInfo.InvariantCulture, cp.eab(25654), DataPropertyName, dateTime);
            }
        }

        /// <summary>
        /// Retreives the string that will be used for filtering (SQL implementation)
        /// </summary>
        public override string SqlStringFilter => string.Format(cp.eab(25619), DataPropertyName, ((IntegerInput)_integerEditor).Value);

        /// <summary>
        /// Serialized filter value (backup)
        /// </summary>
        public override string SerializedFilterValue
        {
            get {
                // Returns null until the editors are built, so nothing is saved for a filter that
                // was never shown.
                if (_integerEditor != null)
                    return _integerEditor.Value.ToString();
                return null;
            }
            set {

                if (_integerEditor != null)
                {
                    // The value is parsed with the current culture's integer rules.
                    if (value != null && int.TryParse(value, out var result))
                    {
                        _integerEditor.Value = result;
                        return;
                    }
                    // A missing or unparsable saved value falls back to the largest allowed number
                    // of days, which reaches back furthest.
                    _integerEditor.Value = 20000;
                }
            }
        }
        #endregion

        #region Build controls

        protected override void BuildEditors()
        {
            _integerEditor =
                new SpIntegerInput();
            
            _integerEditor.Click += IntegerInput_Click;
            _integerEditor.ValueChanged += IntegerInput_ValueChanged;
            _integerEditor.BackgroundStyle.Class = cp.eab(27340);
            _integerEditor.BackgroundStyle.CornerType = eCornerType.Square;
            _integerEditor.ShowUpDown = true;
            _integerEditor.Location = new System.Drawing.Point(306, 317);
            _integerEditor.Name = cp.eab(27349);
            _integerEditor.Size = new System.Drawing.Size(180, 21);
            _integerEditor.Style = eDotNetBarStyle.StyleManagerControlled;
            // The range of 1 to 20000 days keeps the count positive, so the cut-off always lies
            // before today.
            _integerEditor.MinValue = 1;
            _integerEditor.MaxValue = 20000;
            // Thirty days is the starting value until a saved value is restored.
            _integerEditor.Value = 30;
            ControlEditor = _integerEditor;

            ControlContainerItem editor;
            editor = new ControlContainerItem();
            editor.AllowItemResize = false;
            editor.MenuVisibility = eMenuVisibility.VisibleAlways;
            editor.Name = cp.eab(25761);
            editor.Size = new System.Drawing.Size(180, 20);
            editor.Control = _integerEditor;
            Editor = editor;
        }
        #endregion

        #region Control's events

        // Notify the filter change from the number of days editor
        private void IntegerInput_ValueChanged(object sender, EventArgs e)
        {
            // Every value change refilters, because unlike the date filter there is no stored copy
            // of the value to compare with.
            OnFilterChanged();
        }

        // make sure to grab the focus when clicking the integer input, in order to let the user set a different value
        // using 
        // the keyboard
        private void IntegerInput_Click(object sender, EventArgs e)
        {
            Control dateTimeInput = sender as Control;
            if (dateTimeInput != null)
                dateTimeInput.Focus();
        }
        #endregion
    }
}
