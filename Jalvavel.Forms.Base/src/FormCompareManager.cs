/*
 * Links a comparison form to the standard manager's lifecycle. When the form becomes visible, it
 * loads the compare control. It also re-raises the control's AfterDiffClick as its own event, with
 * the manager as sender.
 */
using System;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Gestionnaire fiches de comparaison
    /// </summary>
    public class FormCompareManager<T>: FormStandardManager<T> where T:FormCompare
    {
        /// <summary>
        /// Evènement après le bouton différence
        /// </summary>
        public event EventHandler AfterDiffClick;

        protected override void FormVisible()
        {        
            base.FormVisible();

            // Runs after the base visibility handling, so the comparison content is loaded only
            // once the standard form setup is done.
            this.Form.compareControl1.LoadControl();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.compareControl1.AfterDiffClick += CompareControl1_AfterDiffClick;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Mirrors the subscription in HandleEvents. Without it, the control keeps a reference
            // to this manager, and each further HandleEvents call would raise AfterDiffClick one
            // more time per click.
            this.Form.compareControl1.AfterDiffClick -= CompareControl1_AfterDiffClick;
        }

        private void CompareControl1_AfterDiffClick(object sender, EventArgs e)
        {
            OnAfterDiffClick();
        }

        protected virtual void OnAfterDiffClick()
        {
            // With no subscribers the event is null and nothing is raised.
            if (AfterDiffClick!= null)
                this.AfterDiffClick(this, new EventArgs());
        }
    }
}
