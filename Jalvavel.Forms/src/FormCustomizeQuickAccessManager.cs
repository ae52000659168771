/*
 * Lets the user customize a ribbon's quick access toolbar in a dialog. Load fills the dialog's
 * customize panel from the ribbon, and OK writes the panel's changes back to it. Escape follows
 * the same path as Cancel. Each handler added in HandleEvents is removed in UnhandleEvents.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Ribbon;
using ValvoNia.Base;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
    public class FormCustomizeQuickAccessManager : FormManager<FormCustomizeQuickAccess>
    {
        public RibbonControl ribbonControl;
        /// <summary>
        /// Load reads this ribbon and OK writes changes back to it.
        /// </summary>
        public FormCustomizeQuickAccessManager(RibbonControl ribbonControl) : base()
        {
            this.ribbonControl = ribbonControl;
        }

        protected override void Trad()
        {
            Form.Text = ValvoNia.Base.Traduction.TradWord(Form.Text);
            base.Trad();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnCancel.Click += this.BtnCancel_Click;
            Form.btnOk.Click += this.BtnOk_Click;            
            Form.KeyDown += Form_KeyDown;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnCancel.Click -= this.BtnCancel_Click;
            Form.btnOk.Click -= this.BtnOk_Click;
            Form.KeyDown -= Form_KeyDown;
        }
        #region Event
        public override void Load()
        {
            base.Load();
            Form.QatCustomizePanel.LoadItems(ribbonControl);
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Comparing KeyData exactly means Escape with a modifier such as Shift does not
            // trigger Cancel.
            if (e.KeyData == Keys.Escape)
            {
                Form.btnCancel.RaiseClick();
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // When nothing changed, the ribbon is left untouched, but the dialog still closes with
            // OK.
            if (Form.QatCustomizePanel.DataChanged)
            {
                ribbonControl.ApplyQatCustomizePanelChanges(Form.QatCustomizePanel);
            }
            Form.DialogResult = DialogResult.OK;
        }
        #endregion

    }
}
