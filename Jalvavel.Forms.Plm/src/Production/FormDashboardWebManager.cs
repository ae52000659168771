/*
 * Ties a dashboard form to a webview form. After opening, it may request a webview form aimed at
 * the analysis destination and keep its managed form. When that form closes, this manager quits
 * too. When it is disposed, the reference is dropped so later event wiring skips it.
 */
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Webview;
using System;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed class FormDashboardWebManager : FormStandardManager<FormDashboardWeb>
    {
        ManagedForm _managedFormDashboardWeb = null;

        public FormDashboardWebManager() { }

        #region Events/EventsHandler
        /// <summary>
        /// Removing before adding leaves one subscription per handler, even if the handlers were
        /// already attached in AfterOpenAndNew or this runs more than once.
        /// </summary>
        protected override void HandleEvents() {
            base.HandleEvents();
            if (_managedFormDashboardWeb != null)
            {
                _managedFormDashboardWeb.Closed -= On_ManagedForm_Closed;
                _managedFormDashboardWeb.SpDisposing -= On_ManagedForm_Disposing;
                _managedFormDashboardWeb.Closed += On_ManagedForm_Closed;
                _managedFormDashboardWeb.SpDisposing += On_ManagedForm_Disposing;
            }
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            if (_managedFormDashboardWeb != null)
            {
                _managedFormDashboardWeb.Closed -= On_ManagedForm_Closed;
                _managedFormDashboardWeb.SpDisposing -= On_ManagedForm_Disposing;
            }
        }
        #endregion Events/EventsHandler

        #region Actions

        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();

            // A webview is requested only when saving is disabled after opening; otherwise the
            // field stays null and no handlers are attached.
            if (!Form.tsBtnSave.Enabled)
            {
                Function fm = new Function();
                fm.bCreation = false;
                fm.bDelete = false;
                fm.bModification = true;
                fm.TypeFunction = typeof(FormWebviewManager);
                fm.Parameter = new object[] { WebviewHelper.WebviewDestination.Analysis };

                // The call may return null, and then nothing is subscribed.
                _managedFormDashboardWeb = SendRibbonDroitManager(fm);
                if (_managedFormDashboardWeb != null)
                {
                    _managedFormDashboardWeb.Closed += On_ManagedForm_Closed;
                    _managedFormDashboardWeb.SpDisposing += On_ManagedForm_Disposing;
                }
            }
        }

        private void On_ManagedForm_Closed(object sender, EventArgs e)
        {
            this.Action_Quit();
        }
        private void On_ManagedForm_Disposing(object sender, EventArgs e)
        {
            // Clearing the field makes HandleEvents and UnhandleEvents skip the disposed form from
            // now on.
            _managedFormDashboardWeb.SpDisposing -= On_ManagedForm_Disposing;
            _managedFormDashboardWeb = null;
        }
        #endregion Actions
    }
}
