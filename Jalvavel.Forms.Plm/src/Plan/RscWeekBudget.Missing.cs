using System;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Plan.ResourceWeekBudget;

namespace ElnoRa.Data.Alridex.Plan.Budget
{
    /// <summary>
    /// Written from FormResourceBudgetManager's calls (in no part): one week of a resource's yearly budget,
    /// its hours and tons, bound by the manager to the week row's RWB_HCOUNT/RWB_PCOUNT. With
    /// ConstrainTonsHours set, a change of one value moves the other in the year's ratio of the maxima
    /// handed to InitFromRow (tons maximum / hours maximum).
    /// </summary>
    public class RscWeekBudget : UserControl
    {
        readonly Label lblWeek = new Label();
        readonly NumericUpDown niHours = new NumericUpDown();
        readonly NumericUpDown niTons = new NumericUpDown();
        readonly CheckBox chbConstrain = new CheckBox();
        double hoursMax;
        double tonsMax;
        bool updating;

        public event EventHandler HoursValueChanged;
        public event EventHandler TonsValueChanged;

        public RscWeekBudget()
        {
            foreach (NumericUpDown aInput in new[] { niHours, niTons })
            {
                aInput.DecimalPlaces = 2;
                aInput.Maximum = 1000000000;
                aInput.Dock = DockStyle.Top;
            }
            lblWeek.Dock = DockStyle.Top;
            lblWeek.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chbConstrain.Dock = DockStyle.Top;
            Controls.AddRange(new Control[] { chbConstrain, niTons, niHours, lblWeek });
            niHours.ValueChanged += (s, e) => OnValueChanged(true);
            niTons.ValueChanged += (s, e) => OnValueChanged(false);
        }

        public bool ConstrainTonsHours
        {
            get { return chbConstrain.Checked; }
            set { chbConstrain.Checked = value; }
        }

        public double HoursValue
        {
            get { return (double)niHours.Value; }
            set { niHours.Value = (decimal)value; }
        }

        public double TonsValue
        {
            get { return (double)niTons.Value; }
            set { niTons.Value = (decimal)value; }
        }

        /// <summary>Shows the row's week and values; the maxima give the hours/tons ratio of the constraint.</summary>
        public void InitFromRow(ResourceWeekBudget_Row row, double hoursMax, double tonsMax)
        {
            this.hoursMax = hoursMax;
            this.tonsMax = tonsMax;
            lblWeek.Text = row.RWB_WEEK.ToInt32(0).ToString();
            bool aConstrain = ConstrainTonsHours;
            ConstrainTonsHours = false;
            HoursValue = row.RWB_HCOUNT.ToDouble(0);
            TonsValue = row.RWB_PCOUNT.ToDouble(0);
            ConstrainTonsHours = aConstrain;
        }

        void OnValueChanged(bool hours)
        {
            if (!updating && ConstrainTonsHours && hoursMax > 0 && tonsMax > 0)
            {
                updating = true;
                try
                {
                    if (hours)
                        TonsValue = HoursValue * tonsMax / hoursMax;
                    else
                        HoursValue = TonsValue * hoursMax / tonsMax;
                }
                finally
                {
                    updating = false;
                }
            }
            EventHandler aHandler = hours ? HoursValueChanged : TonsValueChanged;
            if (aHandler != null) aHandler(this, EventArgs.Empty);
        }
    }
}
