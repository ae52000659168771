/*
 * Gives a grid column a "less than or equal" filter whose bound is picked in a 0–100 IntegerInput
 * spin box hosted in a DotNetBar ControlContainerItem. BuildEditors creates and wires the spin
 * box, and after it the inherited ControlEditor and Editor hold the control and its container.
 * Each value change writes the number as text into stringValue and calls OnFilterChanged.
 * StringFilter combines DataPropertyName, " <= " and that text. SerializedFilterValue saves and
 * restores the number in the spin box itself.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;

namespace ElnoRa.NormeLinGridView.Filters.ProgressBarFilter
{
    public class ProgressInfOrEqualFilter : BaseFilter
    {
        /// <summary>
        /// Set only by BuildEditors. Before that, SerializedFilterValue yields null on read and
        /// ignores writes.
        /// </summary>
        IntegerInput Integer;

        public override string Name => nameof(ProgressInfOrEqualFilter);

        /// <summary>
        /// A spin value of 60 on column "Progress" gives "Progress &lt;= 60". At the maximum of
        /// 100, every row in a 0–100 column passes.
        /// </summary>
        public override string StringFilter => DataPropertyName + " <= " + stringValue;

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
                    // Non-numeric or null input falls back to 0 rather than keeping the current
                    // value.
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

        public ProgressInfOrEqualFilter(DataGridViewColumn column) : base(column)
        {

        }

        /// <summary>
        /// The container item and the spin box share the size 180×20, and AllowItemResize is false,
        /// so the editor keeps that width in the menu.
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
            // Paired with MinValue below, this limits the bound to 0–100.
            this.Integer.MaxValue = 100;
            controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.Integer.MinValue = 0;
            this.Integer.Name = "integerInput1";
            this.Integer.ShowUpDown = true;
            this.Integer.Size = new System.Drawing.Size(180, 20);
            // StringFilter depends on stringValue, which only this handler updates from the
            // control.
            this.Integer.ValueChanged += new System.EventHandler(this.IntegerInput_ValueChanged);
            this.Integer.Click += new EventHandler(Integer_Click);
            this.ControlEditor = this.Integer;
            this.Editor = controlContainerItem1;
            this.Integer.Width = 180;
        }

        /// <summary>
        /// Converts the control's Value to text, for example 60 to "60", before notifying listeners
        /// through OnFilterChanged.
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
                // Used when sender is not an IntegerInput. OnFilterChanged still runs afterwards.
                this.stringValue = null;
            }
            OnFilterChanged();
        }

        /// <summary>
        /// Moves keyboard focus to the spin box when it is clicked, so keyboard input goes to it.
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
