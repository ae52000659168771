// The stock-tracking screen's traceability-folder button handler (in no piece), written from its manager: it runs the manager's GenerateTracabilityFolderDoWork on its progress worker form.
namespace Jalvavel.Forms.Plm.Analysis
{
    public sealed partial class FormStockTrackingManager
    {
        private void BtnGenerateTracabilityFolderOnClick(object sender, System.EventArgs e)
        {
            this.backGroundWorkerForm = new BackGroundWorkerForm(false, false, false);
            this.backGroundWorkerForm.DoWork += this.GenerateTracabilityFolderDoWork;
            this.backGroundWorkerForm.RunWorkerAsync();
        }
    }
}
