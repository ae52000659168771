/*
 * Gives a grid column a "not equal" filter whose value is picked in a 0–100 IntegerInput spin box
 * hosted in a DotNetBar ControlContainerItem. BuildEditors builds and wires the spin box before
 * anything else can use it. Each ValueChanged stores the number as text in the inherited
 * stringValue and raises OnFilterChanged, and StringFilter turns that text into the expression.
 * SerializedFilterValue reads and writes the spin box value directly for saving and restoring.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;

namespace ElnoRa.NormeLinGridView.Filters.ProgressBarFilter
{
    public class ProgressNotEqualFilter: BaseFilter
    {
        /// <summary>
        /// Null until BuildEditors assigns it, which makes SerializedFilterValue return null and
        /// ignore writes in the meantime.
        /// </summary>
        IntegerInput Integer;

        public override string Name => nameof(ProgressNotEqualFilter);

        /// <summary>
        /// "&lt;&gt;" is the inequality operator of this expression, so a value of 40 on "Progress"
        /// gives "Progress &lt;&gt; 40", which drops only rows exactly at 40.
        /// </summary>
        public override string StringFilter => DataPropertyName + " <> " + stringValue;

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
                    // If the text fails to parse, for example null or "12a", the spin box is reset
                    // to 0.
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

        public ProgressNotEqualFilter(DataGridViewColumn column) : base(column)
        {

        }

        /// <summary>
        /// Both the hosting item and the spin box are 180×20, and item resizing is off, so the
        /// editor stays that size.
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
            // With MinValue below, this keeps the compared value within 0–100.
            this.Integer.MaxValue = 100;
            controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.Integer.MinValue = 0;
            this.Integer.Name = "integerInput1";
            this.Integer.ShowUpDown = true;
            this.Integer.Size = new System.Drawing.Size(180, 20);
            // StringFilter reads only stringValue, and only this handler refreshes it from the
            // control.
            this.Integer.ValueChanged += new System.EventHandler(this.IntegerInput_ValueChanged);
            this.Integer.Click += new EventHandler(Integer_Click);
            this.ControlEditor = this.Integer;
            this.Editor = controlContainerItem1;
            this.Integer.Width = 180;
        }

        /// <summary>
        /// Converts the new Value to text, for example 40 to "40", then tells listeners through
        /// OnFilterChanged that the filter changed.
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
                // Used when sender is not an IntegerInput. OnFilterChanged is raised regardless.
                this.stringValue = null;
            }
            OnFilterChanged();
        }

        /// <summary>
        /// Moves keyboard focus to the clicked spin box so typed digits edit it.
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
