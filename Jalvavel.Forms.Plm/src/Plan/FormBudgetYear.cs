/*
 * Runs a dialog where the user either picks an existing budget year for the two ids given to the
 * constructor or types a new four-digit year. The manager loads the matching table into the form's
 * binding source and wires the OK, Cancel and key handlers. When the dialog closes with OK, it
 * turns the choice into BdgYear, RybId and Creating, which the caller reads after the dialog ends.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Plan
{
    public partial class FormBudgetYear : FormBaseDialog
    {
        public FormBudgetYear()
        {
            this.InitializeComponent();
        }
    }

    public sealed class FormBudgetYearManager : FormBaseDialogManager<FormBudgetYear>
    {
        /// <summary>
        /// A value of -1 in these fields means unset or no existing row, and the closing handler
        /// relies on that.
        /// </summary>
        private int resCpyId = -1;
        private int resRscId = -1;
        private int resBdgYear = -1;
        private bool creating;
        private int resRybId = -1;
        private NormeLin.Plm.Plan.ResourceYearBudget.ResourceYearBudget_Table resRybTable;

        public int BdgYear
        {
            get
            {
                return this.resBdgYear;
            }
            set
            {
                this.resBdgYear = value;
            }
        }

        public int RybId
        {
            get
            {
                return this.resRybId;
            }
            set
            {
                this.resRybId = value;
            }
        }

        public bool Creating
        {
            get
            {
                return this.creating;
            }
            set
            {
                this.creating = value;
            }
        }

        /// <summary>
        /// Presets Cancel so that the closing handler does nothing unless OK was explicitly chosen.
        /// </summary>
        public FormBudgetYearManager() 
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Chains to base() rather than to the parameterless constructor, so DialogResult is not
        /// preset here.
        /// </summary>
        public FormBudgetYearManager(int cpyId, int rscId) : base() 
        {
            this.resCpyId = cpyId;
            this.resRscId = rscId;
        }

        public override void Load()
        {
            base.Load();
            this.resRybTable = NormeLin.Plm.Plan.ResourceYearBudget.ResourceYearBudget_Factory.GetByCpyRsc(this.resCpyId, this.resRscId);
            // The combo box shows whatever table this source holds, so this assignment must happen
            // before the dialog is shown.
            this.Form.resourceYearBudgetTableBindingSource.DataSource = this.resRybTable;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Every handler attached here is detached in UnhandleEvents, and any new handler needs
            // a matching removal there.
            this.Form.biOK.Click += this.biOK_Click;
            this.Form.FormClosing += this.FormBudgetYear_FormClosing;
            this.Form.cbYear.KeyDown += this.cbYear_KeyDown;
            this.Form.biCancel.Click += this.biCancel_Click;
            this.Form.cbYear.KeyPress += this.cbYear_KeyPress;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.biOK.Click -= this.biOK_Click;
            this.Form.cbYear.KeyPress -= this.cbYear_KeyPress;
            this.Form.biCancel.Click -= this.biCancel_Click;
            this.Form.FormClosing -= this.FormBudgetYear_FormClosing;
            this.Form.cbYear.KeyDown -= this.cbYear_KeyDown;
        }

        protected override void Trad()
        {
            base.Trad();
            this.Form.Text = this.Form.Text.TradWord();
        }

        private void biOK_Click(object sender, System.EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Form.Close();
        }

        private void biCancel_Click(object sender, System.EventArgs e)
        {
            this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Form.Close();
        }

        /// <summary>
        /// Only an OK close is checked. A selected row supplies its year and id, which gives
        /// creating = false. With no selection, typed text such as "2031" gives year 2031 and id
        /// -1, which gives creating = true. Text that yields no positive year cancels the close and
        /// keeps the dialog open.
        /// </summary>
        private void FormBudgetYear_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.Form.DialogResult == System.Windows.Forms.DialogResult.OK) 
            {
                if (this.Form.cbYear.SelectedItem != null)
                {
                    this.resBdgYear = (this.Form.cbYear.SelectedItem as NormeLin.Plm.Plan.ResourceYearBudget.ResourceYearBudget_Row).RYB_YEAR.ToInt32(-1);
                    this.resRybId = (this.Form.cbYear.SelectedItem as NormeLin.Plm.Plan.ResourceYearBudget.ResourceYearBudget_Row).RYB_ID.ToInt32(-1);
                }
                else
                {
                    this.resRybId = -1;
                    this.resBdgYear = this.Form.cbYear.Text.ToInt32(-1);
                }

                // A non-negative id means an existing budget row. Otherwise a positive typed year
                // marks that a new one is to be created.
                if (this.resRybId < 0)
                {
                    if (this.resBdgYear > 0)
                    {
                        e.Cancel = false;
                        this.creating = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }

                }
                else
                {
                    this.creating = false;
                    e.Cancel = false;
                }

            }
        }

        /// <summary>
        /// Control keys pass through and non-digits are blocked. A digit is accepted only while
        /// fewer than four characters remain after the selection is replaced. For example, "2024"
        /// with nothing selected blocks a fifth digit, but with "24" selected 4 - 2 = 2, so the
        /// digit is accepted.
        /// </summary>
        private void cbYear_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else if (!char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
            else if ((this.Form.cbYear.Text.Length - this.Form.cbYear.SelectionLength) < 4)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void cbYear_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter and Escape go through the same handlers as the buttons, so DialogResult is set
            // before the close and the closing check still runs.
            if (e.KeyCode == System.Windows.Forms.Keys.Return) 
            {
                e.Handled = true;
                this.biOK_Click(null, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                e.Handled = true;
                this.biCancel_Click(null, null);
            }
        }
    }
}
