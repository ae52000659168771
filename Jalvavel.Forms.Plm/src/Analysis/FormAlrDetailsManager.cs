/*
 * Shows one alarm, message or information row from a binding source in a details form and keeps
 * the form's look in step with that row. The constructor selects the first tab and calls AdaptUI
 * once for the starting row. After that, the CurrentItemChanged handler (attached in HandleEvents,
 * removed in UnhandleEvents) reruns AdaptUI whenever the current row moves or changes. SetReadOnly
 * re-enables the main panel after a recursive walk over its child controls.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackAlrCsl;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Properties;
using Jalvavel.Processes.Api.Model;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Analysis
{
    public class FormAlrDetailsManager : FormEditBindingSourceManager<FormAlrDetails>, SOLVEVANReadOnly
    {

        public FormAlrDetailsManager(BindingSource bs): base(bs)
        {
            form.tabStrip1.SelectedTab = form.tiGeneral;
            form.toolTipMgr.SetToolTip(form.picDft, Traduction.TradWord("Défaut"));
            AdaptUI();
        }
        /// <summary>
        /// Descends into a child's own controls only when ControlReadOnlyRecursif returns true for
        /// that child; otherwise that subtree is skipped.
        /// </summary>
        private void FormControlReadOnly(Control ctrl, bool readOnly = false)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (SP_Fonction_Form.ControlReadOnlyRecursif(readOnly, c))
                {
                    FormControlReadOnly(c, readOnly);
                }
            }
        }

        private void AdaptUI()
        {
            form.btnDelete.Enabled = false;
            form.btnNew.Enabled = false;
            // If the current item is none or of another type, icon, title and font stay untouched,
            // but the delete and new buttons are disabled in every case.
            if (null != (form.bsFormEdit.Current as FeedbackAlrCsl_Row))
            {
                FeedbackAlrCsl_Row alr = form.bsFormEdit.Current as FeedbackAlrCsl_Row;
                // A row matching none of the three kinds keeps the previous icon and title.
                if (alr.IsAlarm())
                {
                    form.picAlr.Image = Properties.Resources.Alarms.ToBitmap();
                    this.form.Text = Traduction.TradWord("Alarme");
                }
                else if (alr.IsMessage())
                {
                    form.picAlr.Image = Properties.Resources.Messages.ToBitmap();
                    this.form.Text = Traduction.TradWord("Message");
                }
                else if (alr.IsInformation())
                {
                    form.picAlr.Image = Properties.Resources.Informations.ToBitmap();
                    this.form.Text = Traduction.TradWord("Information");
                }
                // An IS_DFT_DES of 1 italicizes the description and shows picDft. Any other value
                // restores regular text and hides the picture, which matters because this runs
                // again on each row change.
                this.form.tbDescription.Font = new Font(this.form.tbDescription.Font, alr.IS_DFT_DES.ToInt32() == 1 ? FontStyle.Italic : FontStyle.Regular);
                this.form.picDft.Visible = alr.IS_DFT_DES.ToInt32() == 1;
                form.toolTipMgr.SetToolTip(form.picAlr, Form.Text);
            }
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            form.bsFormEdit.CurrentItemChanged += bs_CurrentItemChanged;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.bsFormEdit.CurrentItemChanged -= bs_CurrentItemChanged;
        }

        private void bs_CurrentItemChanged(object sender, EventArgs e)
        {
            AdaptUI();
        }
        public void SetReadOnly(bool value)
        {
            if(value)
            {
                // Only a true value changes anything: after the walk, the panel and both picture
                // boxes are enabled again.
                FormControlReadOnly(form.pnlPrincipal, false);
                form.pnlPrincipal.Enabled = true;
                form.picAlr.Enabled = true;
                form.picDft.Enabled = true;
            }
        }
    }
}
