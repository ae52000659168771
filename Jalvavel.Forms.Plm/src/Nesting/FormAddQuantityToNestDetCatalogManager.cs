/*
 * Drives the quantity dialog. A constructor sets the input's lower bound, and Trad picks the
 * captions according to which constructor ran. The handlers turn Ok, Cancel, Enter and Escape into
 * the form's DialogResult, and the caller then reads the count through NewQuantity.
 */
using DevComponents.Editors;
using System;
using System.Runtime.Remoting.Contexts;
using System.Windows.Forms;
using NormeLin.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed class FormAddQuantityToNestDetCatalogManager : FormBaseDialogManager<FormAddQuantityToNestDetCatalog>
    {
        
        /// <summary>
        /// Set only by the parameterless constructor and false otherwise; Trad reads it to choose
        /// the captions.
        /// </summary>
        private bool _WithoutMin;
        public FormAddQuantityToNestDetCatalogManager(int minValue)
        {
            // A minimum of 0 is raised to 1, the designer default; any other value, such as 5,
            // becomes the lower bound unchanged.
            if (minValue == 0)
            {
                this.Form.iiAddedQuantity.MinValue = 1;
            }
            else
            {
                this.Form.iiAddedQuantity.MinValue = minValue;
            }
        }

        public FormAddQuantityToNestDetCatalogManager()
        {
            this.Form.iiAddedQuantity.MinValue = 1;
            _WithoutMin = true;

        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.btnOk.Click += new EventHandler(this.BtnOk_Click);
            this.Form.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.Form.KeyDown += new KeyEventHandler(this.Form_KeyDown);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.KeyDown -= new KeyEventHandler(this.Form_KeyDown);
            this.Form.btnOk.Click -= new EventHandler(this.BtnOk_Click);
            this.Form.btnCancel.Click -= new EventHandler(this.BtnCancel_Click);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Trad()
        {
            base.Trad();
            // Without a minimum only the title changes and the label keeps its designer text;
            // otherwise the title and label get the same translated string.
            if (_WithoutMin)
            {
                this.Form.Text = Jalvavel.Forms.Plm.PmReception.TradName.G(1);
            }
            else
            {
                this.Form.Text = Jalvavel.Forms.Plm.PmReception.TradName.G(2);
                this.Form.lblPartQuantity.Text = Jalvavel.Forms.Plm.PmReception.TradName.G(2);
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // A disabled Ok button leaves DialogResult unset, so the dialog stays open.
            if (this.Form.btnOk.Enabled == true)
            {
                this.Form.DialogResult = DialogResult.OK;
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            if (this.Form.btnCancel.Enabled == true)
            {
                this.Form.DialogResult = DialogResult.Cancel;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Shift+Enter or Ctrl+Escape match neither branch.
            if (e.KeyData == Keys.Return)
            {
                if (this.Form.btnOk.Enabled == true)
                {
                    this.Form.btnOk.RaiseClick();

                }
                return;
            }
            if (e.KeyData == Keys.Escape)
            {
                // Unlike Enter, Escape does no Enabled check here; BtnCancel_Click makes that
                // check.
                this.Form.btnCancel.RaiseClick();
            }
        }

        public int NewQuantity
        {
            get
            {
                // The designer starts this value at 1 and sets its maximum to 9999.
                return this.Form.iiAddedQuantity.Value;
            }
        }
    }
}
