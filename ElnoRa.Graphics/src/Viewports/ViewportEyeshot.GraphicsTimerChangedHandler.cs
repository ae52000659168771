/*
 * Runs analysis over every entity of the engine on a thread-pool thread. AnalysisInternal starts
 * the run only when analysis is not yet activated, and records any failure in the exception field.
 * The worker then rebuilds snap points on the drafting plane when drafting is active.
 */
namespace ElnoRa.Graphics.Viewports
{
    using devDept.Eyeshot;
    using devDept.Eyeshot.Control.Labels;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using ElnoRa.Graphics.Drafter;
    using ElnoRa.Graphics.Engines;
    using ElnoRa.Graphics.Supervisor;
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        public delegate void GraphicsTimerChangedHandler(Jalvavel.Graphics.GraphicsObject graphics);
        private async void AnalysisInternal()
        {
            try
            {
                if (AnalysisActivated == false)
                {
                    InitializeAnalysis();

                    // Awaiting keeps exceptions from the worker inside this try block.
                    await Task.Run(() => analysis_worker_DoWork());
                }
            }
            catch (Exception ex)
            {
                // An async void method has no caller to receive errors, so they are stored
                // instead.
                this.exception = new Jalvavel.Graphics.GraphicException(Jalvavel.Graphics.EntityErrorType.ServiceError, ex, "");
            }
        }
        private void analysis_worker_DoWork()
        {
            int entityindex = 0;
            Entity entity = null;
            // Cleared first, so an earlier stop request cannot end this run; setting it later
            // stops after the current entity.
            stopAnalysis = false;
            // Count is read on each pass, so entities added mid-run are analysed too.
            while (entityindex < base.Entities.Count)
            {
                entity = base.Entities[entityindex];
                if (stopAnalysis == true)
                    break;
                RunEntityAnalysis(entity);
                entityindex += 1;
            }

            // Snap points are generated even when the loop was stopped early.
            if (this.ActivateDraft == true)
                GenerateSnapPoints(this.draftingPlane);
        }
        private enum AnalysisState
        {
            New,
            Updated,
        }
    }
}
