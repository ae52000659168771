/*
 * Gives a grid column a "less than" filter edited through a 0–100 IntegerInput spin box hosted in
 * a DotNetBar ControlContainerItem. BuildEditors must run first: it creates the spin box, hooks
 * ValueChanged and Click, and hands the control and its container to the inherited ControlEditor
 * and Editor. Every value change is copied as text into stringValue and followed by
 * OnFilterChanged, and StringFilter builds the comparison from that text. SerializedFilterValue
 * stores and restores the plain integer held by the spin box.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;

namespace ElnoRa.NormeLinGridView.Filters.ProgressBarFilter
{
    public class ProgressInfFilter: BaseFilter
    {
        /// <summary>
        /// Null until BuildEditors runs, so SerializedFilterValue returns null and ignores
        /// assignments until then.
        /// </summary>
        IntegerInput Integer;

        public override string Name => nameof(ProgressInfFilter);

        /// <summary>
        /// Keeps rows whose percentage is strictly less than the spin box value. A value of 0
        /// therefore matches no row in a 0–100 column.
        /// </summary>
        public override string StringFilter => DataPropertyName + " < " + stringValue;

        /// <summary>
        /// Round trip example: a spin value of 25 serializes as "25", and assigning "25" back sets
        /// the spin box to 25.
        /// </summary>
        public override string SerializedFilterValue
        {
            get
            {
                if (this.Integer is not null)
                {
                    return (this.Integer as IntegerInput).Value.ToString();
                }
                return null;
            }
            set
            {
                if (this.Integer is not null)
                {
                    int value2 = 0;
                    // A failed parse, including a null string, resets the spin box to 0 rather
                    // than leaving it unchanged.
                    if(int.TryParse(value, out value2))
                    {
                        (this.Integer as IntegerInput).Value = value2;
                    }
                    else
                    {
                        (this.Integer as IntegerInput).Value = 0;
                    }
                }
            }
        }

        public ProgressInfFilter(DataGridViewColumn column) : base(column)
        {

        }

        /// <summary>
        /// Both the container item and the spin box are sized 180×20 with item resizing disabled,
        /// which keeps the editor at a fixed width inside the menu.
        /// </summary>
        protected override void BuildEditors()
        {
            DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
            this.Integer = new IntegerInput();
            // controlContainerItem1
            controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            controlContainerItem1.AllowItemResize = false;
            controlContainerItem1.Control = this.Integer;
            controlContainerItem1.Name = "controlContainerItem1";
            controlContainerItem1.Size = new System.Drawing.Size(180, 20);
            // Integer
            this.Integer.BackgroundStyle.Class = "DateTimeInputBackground";
            this.Integer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.Integer.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            // Together with MinValue below, this restricts user input to 0–100.
            this.Integer.MaxValue = 100;
            controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.Integer.MinValue = 0;
            this.Integer.Name = "integerInput1";
            this.Integer.ShowUpDown = true;
            this.Integer.Size = new System.Drawing.Size(180, 20);
            // The handler is the only code here that writes stringValue, so StringFilter reflects
            // the last value the control reported.
            this.Integer.ValueChanged += new System.EventHandler(this.IntegerInput_ValueChanged);
            this.Integer.Click += new EventHandler(Integer_Click);
            this.ControlEditor = this.Integer;
            this.Editor = controlContainerItem1;
            this.Integer.Width = 180;
        }

        /// <summary>
        /// With DataPropertyName "Progress" and the spin box moved to 40, this sets stringValue to
        /// "40", and StringFilter becomes "Progress &lt; 40".
        /// </summary>
        void IntegerInput_ValueChanged(object sender, EventArgs e)
        {
            var control = sender as IntegerInput;
            if (control is not null)
            {
                this.stringValue = control.Value.ToString();
            }
            else
            {
                // Reached when sender is not an IntegerInput. The filter change is still announced
                // below.
                this.stringValue = null;
            }
            OnFilterChanged();
        }

        /// <summary>
        /// Clicking the spin box gives it keyboard focus, so typing edits its value.
        /// </summary>
        void Integer_Click(object sender, EventArgs e)
        {
            var control = sender as Control;
            if(control != null)
            {
                control.Focus();
            }
        }

        
    }
}
