/*
 * A drop-down menu button whose three sub-buttons act as one radio group for picking a display
 * unit. A click checks only the clicked sub-button and maps it to SelectedUnit, with the default
 * button mapping to Unite.Undefined. The SelectedUnit setter re-syncs the check marks and raises
 * PropertyChanged only when the value actually changes.
 */
using System;
using System.ComponentModel;

using DevComponents;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    public partial class SetDisplayUnitControl : ButtonItem, INotifyPropertyChanged
    {
        public SetDisplayUnitControl()
        {
            InitializeComponent();

            // Click on a button:
            //  - update button checked statuts
            //  - set unit
            btnSetUnitDefault.Click += Button_Click;
            btnSetUnitMetric .Click += Button_Click;
            btnSetUnitImperial.Click += Button_Click;

            SelectedUnit = Unite.Undefined;
        }

        private void Button_Click(object sender, EventArgs e)
        {
            // The loop casts every entry in SubItems to ButtonItem, so only ButtonItem sub-items
            // may be added to this control.
            if (sender is ButtonItem btnSender)
            {
                // Only one button is toogled
                foreach (ButtonItem btn in SubItems)
                    btn.Checked = btn == btnSender;

                // Set unit
                if (btnSetUnitMetric.Checked == true)
                    SelectedUnit = Unite.Metric;
                else
                if (btnSetUnitImperial.Checked == true)
                    SelectedUnit = Unite.Imperial;
                else
                    SelectedUnit = Unite.Undefined;
            }
        }


        // ---------- SelectedUnit ---------------------------------
        private Unite _selectedUnit;
        public Unite SelectedUnit
        {
            get
            {
                return _selectedUnit;
            }
            set
            {
                // Clicking the already selected button sets the same value again, so this check
                // skips the update and raises no event.
                if (!_selectedUnit.Equals(value))
                {
                    _selectedUnit = value;

                    // Re-checking here keeps the buttons consistent when SelectedUnit is set from
                    // code rather than by a click.
                    btnSetUnitMetric .Checked    = _selectedUnit == Unite.Metric;
                    btnSetUnitDefault.Checked    = _selectedUnit == Unite.Undefined;
                    btnSetUnitImperial .Checked  = _selectedUnit == Unite.Imperial;
                    NotifyUI("SelectedUnit");
                }
            }
        }

        // ---------- Update Event ---------------------------------
        private void NotifyUI(string propertyChange)
        {
            if(PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyChange));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
