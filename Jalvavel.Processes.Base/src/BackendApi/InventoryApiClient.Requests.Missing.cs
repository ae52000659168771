namespace Jalvavel.Processes.Base.BackendApi
{
    // The token-taking requests that the short overloads of InventoryApiClient.cs call and whose generated bodies did not
    // come with the commit. The upload and the export run the synchronous requests written on 177's inventoriesUpload and
    // inventoriesDownload routes (InventoryApiClient.Missing.cs). The barcode details are asked with a tracking's barcode
    // values and answered with an inventory line; 177 answers that on two routes, the scan that adds to the inventory and
    // the scan that takes from it (inventory/scantrk/add, inventory/scantrk/decr), and nothing shows which one is meant.
    public partial class InventoryApiClient
    {
        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.ImportInventoryDetailsResponse> UploadInventoriesAsync(int companyId, int langNumber, ValvoNia.Base.Enums.Unite unite, FileParameter fileToUpload, System.Threading.CancellationToken cancellationToken)
        {
            return System.Threading.Tasks.Task.Run(() => UploadInventories(companyId, langNumber, unite, fileToUpload), cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<FileResponse> DownloadInventoriesAsync(int companyId, System.DateTimeOffset inventoryDate, int langNumber, bool withCombinationNotInStock, bool withProductsNotInStock, System.Threading.CancellationToken cancellationToken)
        {
            return System.Threading.Tasks.Task.Run(() => DownloadInventories(companyId, inventoryDate, langNumber, withCombinationNotInStock, withProductsNotInStock), cancellationToken);
        }

        public virtual System.Threading.Tasks.Task<ZalneBex.Stock.InventoryDto> GetTrackingBarcodeDetailsAsync(ZalneBex.Stock.TrackingBarcodeArgsDto trackingBarcodeArgs, System.Threading.CancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("The barcode details request has two routes on the back-end (scan to add, scan to decrement); which one it uses did not come with the commit.");
        }
    }
}
