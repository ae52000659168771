/*
 * Builds a 0–100 spin box inside a DotNetBar ControlContainerItem and uses it to filter a grid
 * column to rows whose value equals the chosen number. BuildEditors creates the control and wires
 * its events. Each ValueChanged copies the number into the inherited stringValue and calls
 * OnFilterChanged, and StringFilter then joins DataPropertyName, " = " and stringValue.
 * SerializedFilterValue reads and writes the spin box directly, so it has an effect only after
 * BuildEditors has run.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using DevComponents.DotNetBar;

namespace ElnoRa.NormeLinGridView.Filters.ProgressBarFilter
{
    public class ProgressEqualFilter: BaseFilter
    {
        /// <summary>
        /// Assigned in BuildEditors and null before then. While it is null, the
        /// SerializedFilterValue getter returns null and its setter does nothing.
        /// </summary>
        SpIntegerInput Integer;

        public override string Name => nameof(ProgressEqualFilter);

        /// <summary>
        /// With DataPropertyName "Progress" and a spin value of 40, this yields "Progress = 40".
        /// </summary>
        public override string StringFilter => DataPropertyName + " = " + stringValue;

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
                    // Any text that does not parse as an int, such as null or "abc", sets the spin
                    // box to 0 instead of keeping its previous value.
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

        public ProgressEqualFilter(DataGridViewColumn column) : base(column)
        {

        }

        /// <summary>
        /// The container and the spin box both get a 180×20 size, and AllowItemResize is off, so
        /// the hosting item keeps the editor at that width.
        /// </summary>
        protected override void BuildEditors()
        {
            DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
            this.Integer = new SpIntegerInput();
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
            // MinValue and MaxValue bound the filter value to 0–100.
            this.Integer.MaxValue = 100;
            controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.Integer.MinValue = 0;
            this.Integer.Name = "integerInput1";
            this.Integer.ShowUpDown = true;
            this.Integer.Size = new System.Drawing.Size(180, 20);
            // StringFilter reads only stringValue, never the control, so this handler is what
            // keeps the expression in step with the spin box.
            this.Integer.ValueChanged += new System.EventHandler(this.IntegerInput_ValueChanged);
            this.Integer.Click += new EventHandler(Integer_Click);
            // ControlEditor is the spin box itself, while Editor is the container item that hosts
            // it.
            this.ControlEditor = this.Integer;
            this.Editor = controlContainerItem1;
            this.Integer.Width = 180;
        }

        void IntegerInput_ValueChanged(object sender, EventArgs e)
        {
            var control = sender as IntegerInput;
            if (control is not null)
            {
                this.stringValue = control.Value.ToString();
            }
            else
            {
                // A sender that is not an IntegerInput clears stringValue. OnFilterChanged is
                // raised in both branches.
                this.stringValue = null;
            }
            OnFilterChanged();
        }

        


        /// <summary>
        /// Moves keyboard focus to the clicked spin box so typed digits reach it.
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
