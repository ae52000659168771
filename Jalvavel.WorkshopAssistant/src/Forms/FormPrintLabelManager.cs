/*
 * Generic dialog manager for any form derived from FormPrintLabel that adds an Options button. The
 * button opens the module options as a modal dialog sliding in from the right, and the handler is
 * detached again in UnhandleEvents.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using ValvoNia.UI;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormPrintLabelManager<T> : FormDialogManager<T> where T : FormPrintLabel
    {
        public FormPrintLabelManager(Context context)
          : base(context)
        {
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.BtnOptions.Click += new EventHandler(this.BtnOptions_Click);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // A new delegate for the same instance and method compares equal, so this removes the
            // handler added in HandleEvents.
            this.Form.BtnOptions.Click -= new EventHandler(this.BtnOptions_Click);
        }
        private void BtnOptions_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.BtnOptions);
            try
            {
                // Load runs before ShowModal, and the using block disposes the options manager
                // once the modal dialog returns.
                using (FormModuleOptionsManager moduleOptionsManager = new FormModuleOptionsManager((object)this.Context as Context))
                {
                    moduleOptionsManager.Load();
                    moduleOptionsManager.ShowModal(new eSlideSide?(eSlideSide.Right));
                }
            }
            catch (Exception ex)
            {
                // Errors from opening the options are shown to the user rather than thrown.
                ElnoRa.MessageBox.Show(ex);
            }
        }
    }
}
