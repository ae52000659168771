// The routine of SelbeRelViewerManager that no piece holds, written from its callers: LoadCadFile(type, path) and
// LoadCadDirectory hand it a new entity, CloseCadFile hands it null; BackgroundWorker_DoWork and
// GoBackGroundWorkerProgressChanged are the worker it runs the load on.
using ElnoRa.Graphics;

namespace Jalvavel.Viewer
{
    public sealed partial class SelbeRelViewerManager
    {
        /// <summary>
        /// Loads the entity's parts on the progress worker and shows them; null closes the open file. The previous
        /// entity is disposed only once the new one has loaded: a load that throws leaves it to the caller.
        /// </summary>
        void LoadCadFile(ViewerEntity entity)
        {
            if (entity != null)
            {
                this.FormBackGroundWorker = new Jalvavel.Forms.BackGroundWorkerForm();
                this.FormBackGroundWorker.WorkerReportsProgress = true;
                this.FormBackGroundWorker.DoWork += this.BackgroundWorker_DoWork;
                try
                {
                    this.FormBackGroundWorker.RunWorkerAsync(entity);
                }
                finally
                {
                    this.FormBackGroundWorker.DoWork -= this.BackgroundWorker_DoWork;
                    this.FormBackGroundWorker.Dispose();
                    this.FormBackGroundWorker = null;
                }
            }

            if (this.ViewerFileToLoad != null)
                this.ViewerFileToLoad.Dispose();
            this.ViewerFileToLoad = entity;

            base.Form.partInfo.SelectedPart = null;
            base.Form.cadLayers.Layers = null;
            base.Form.cadBlocks.Blocks = null;
            base.Form.cadEntities.Entities = null;
            base.Form.partExplorer.File = entity;
            base.Form.SetFileText(entity != null ? entity.Path : null);
            if (entity == null)
                ((GraphicControl)base.Form.preview).ClearGraphics();
            this.DisableEnableGui();
        }
    }
}
