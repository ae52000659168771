/*
 * Collapses the right-hand ribbon while a web view form is open and points its embedded web view
 * at a page chosen by the destination passed to the constructor. AfterOpenAndNew records whether
 * the ribbon was expanded before collapsing it, and BeforeClose reads that flag to expand it
 * again. The target page is resolved through a WebviewHelper built from the backend call info and
 * the form's web view control.
 */
using NormeLin;
using Jalvavel.Logic;
using ValvoNia.Single;


using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Webview
{
    public sealed class FormWebviewManager : Jalvavel.Forms.Data.FormStandardManager<FormWebview>
    {
        readonly WebviewHelper.WebviewDestination _destination;
        /// <summary>
        /// Ribbon state captured at open, so a ribbon the user had already collapsed is not forced
        /// open on close.
        /// </summary>
        private bool _ribbonbaropen;

        public FormWebviewManager() : base()
        {

        }

        public FormWebviewManager(WebviewHelper.WebviewDestination destination) : this()
        {
            _destination = destination;
        }



        protected override void HandleEvents()
        {
            base.HandleEvents();
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
        }



        protected override void AfterOpenAndNew()
        {
            // The expanded state must be read before it is changed, otherwise BeforeClose could
            // never tell whether to restore it.
            _ribbonbaropen = this.Form.FormRibbonDroitManager.Form.ribbonControl.Expanded;
            if (this._ribbonbaropen == true)
                this.Form.FormRibbonDroitManager.Form.ribbonControl.Expanded = false;

            #region Webview
            var hlp = new WebviewHelper(GetNewBackendApiCallerBaseInfo(), form.wvWebView);

            // A destination matching none of the three branches leaves the web view unnavigated.
            if (_destination == WebviewHelper.WebviewDestination.Stock)
            {
                hlp.NavigateToRelative("index.html", true, false); 
            }
            else if (_destination == WebviewHelper.WebviewDestination.Analysis)
            {
                hlp.NavigateToRelative("analyze.html", true, true);
            }
            else if (_destination == WebviewHelper.WebviewDestination.Bench)
            {
                // The path embeds the context's CpyId, e.g. CpyId 3 gives
                // "Processes/BENCH/3/index.html".
                hlp.NavigateToRelative($"Processes/BENCH/{base.PlmContext.CpyId}/index.html", true, true);
            }

            #endregion
        }

        protected override void BeforeClose()
        {
            // Restored before base.BeforeClose runs the rest of the closing sequence.
            if (this._ribbonbaropen == true)
                this.Form.FormRibbonDroitManager.Form.ribbonControl.Expanded = true;

            base.BeforeClose();
        }
    }
}
