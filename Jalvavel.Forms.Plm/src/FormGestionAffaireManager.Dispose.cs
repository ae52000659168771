using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa.Data.Alridex;
using Jalvavel.Forms.Data;
using System;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm
{
    #region FormGestionAffaireManager -----------------------------------------

    /// <summary>
    /// The FormGestionAffaireManager.
    /// </summary>
    public sealed partial class FormGestionAffaireManager :
        FormStandardManager<FormGestionAffaire>,
        Jalvavel.Processes.Plm.PartAction.IPartActionContext,
        Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
#if AFFAIR_REPEATED_MEMBERS // repeats the main piece's fields of the same name (same types); one copy is built
        private FormProductSelect productSelectForm;
        private FormFullScreenManager fullScreenManager = null;
#endif
        private bool isDisposed = false;
        private ElnoRa.Graphics.Preview.PreviewControl previewControl;
        private ValvoNia.UI.Cad.Preview.PreviewControl cadPreviewControl;
        private ElnoRa.DockPanel mainDockPanel;
        private ElnoRa.DockPanel secondaryDockPanel;
        private ElnoRa.DockPanel documentDockPanel;
#if AFFAIR_REPEATED_MEMBERS // repeats the main piece's fields of the same name (same types); one copy is built
        private ElnoRa.DockPanel previewDockPanel;
        private ProgressMonitorManager progressMonitor;
#endif

        /// <summary>
        /// Tears the window down only when the base dispose succeeds; returns false and logs a
        /// warning otherwise, leaving every field untouched so a later call can retry.
        /// </summary>
        public override bool Dispose()
        {
            // Loading is aborted and the progress bar ended before the base check, so these run
            // even when disposal is refused.
            if (progressMonitor is object)
            {
                progressMonitor.AbordLoading();
            }
            base.OnEndProgressBar();
            if (base.Dispose())
            {
                // Set before any release step, so the flag is already true while the panels and
                // viewers are being cleared.
                isDisposed = true;

                if (fullScreenManager is object)
                {
                    ((FormManager<FormFullScreen>)fullScreenManager).Close();
                    fullScreenManager = null;
                }
                // Only the control matching the current Display3DUseBReps setting is detached from
                // the preview dock item, before the matching clean-up below runs.
                if (previewControl is object)
                {
                    if (!ValvoNia.Base.Param.Display3DUseBReps)
                        previewDockPanel.DockItem.Control = null;
                }
                if (cadPreviewControl is object)
                {
                    if (ValvoNia.Base.Param.Display3DUseBReps)
                        previewDockPanel.DockItem.Control = null;
                }
                // The 3D drawing is removed and the drawer and viewers closed before the preview
                // clean-up.
                UnDraw3D();
                CloseDrawer();
                CloseViewers();
                if (ValvoNia.Base.Param.Display3DUseBReps)
                {
                    UnloadPreview();
                }
                else
                {
                    PreviewCleanUp();
                }
                mainDockPanel = null;
                secondaryDockPanel = null;
                // Handlers are removed before the panel reference is dropped; the panels
                // themselves are not disposed here.
                documentDockPanel.DockFullScreen -= new EventHandler(DoDockFullScreenHandler);
                documentDockPanel.UndockFullScreen -= new EventHandler(ResetDockFullScreenHandler);
                documentDockPanel = null;
                previewDockPanel.DockFullScreen -= new EventHandler(DoDockFullScreenHandler);
                previewDockPanel.UndockFullScreen -= new EventHandler(ResetDockFullScreenHandler);
                previewDockPanel = null;
                if (productSelectForm is object)
                {
                    productSelectForm.Dispose();
                    productSelectForm = null;
                }
                Log.WriteLog(LogEventType.Information, "Disposing GestionAffaireCore", GetType().Name, "");
                return true;
            }
            Log.WriteLog(LogEventType.Warning, "Disposing GestionAffaireCore not done", GetType().Name, "");
            return false;
        }
    }
    #endregion
}
