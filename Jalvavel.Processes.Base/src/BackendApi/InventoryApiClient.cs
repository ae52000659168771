namespace Jalvavel.Processes.Base.BackendApi {
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class InventoryApiClient : BackendApiClientBase {
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto>> ProcessInventoryAsync(int companyId, System.DateTimeOffset? inventoryDate, bool? processAllProfileStock, bool? processAllProductStock, bool? processAllPlateStock)
        {
            async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.InventoryDto>> Run()
            {
                var result_ = await this.GetAll3Async(companyId, inventoryDate, processAllProfileStock, processAllProductStock, processAllPlateStock, System.Threading.CancellationToken.None).ConfigureAwait(false);
                return result_;
            }
            return Run();
        }
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OfflineInventoryDataDto>> GetOfflineDataAsync(int companyId)
        {
            async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.OfflineInventoryDataDto>> Run()
            {
                var result_ = await this.GetOfflineInventoryDataAsync(companyId, System.Threading.CancellationToken.None).ConfigureAwait(false);
                return result_;
            }
            return Run();
        }
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<ZalneBex.Stock.InventoryDto> GetTrackingBarcodeDetailsAsync(ZalneBex.Stock.TrackingBarcodeArgsDto trackingBarcodeArgs)
        {
            async System.Threading.Tasks.Task<ZalneBex.Stock.InventoryDto> Run()
            {
                var result_ = await this.GetTrackingBarcodeDetailsAsync(trackingBarcodeArgs, System.Threading.CancellationToken.None).ConfigureAwait(false);
                return result_;
            }
            return Run();
        }
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<ZalneBex.Stock.ImportInventoryDetailsResponse> UploadInventoriesAsync(int companyId, int langNumber, ValvoNia.Base.Enums.Unite unite, FileParameter fileToUpload)
        {
            async System.Threading.Tasks.Task<ZalneBex.Stock.ImportInventoryDetailsResponse> Run()
            {
                var result_ = await this.UploadInventoriesAsync(companyId, langNumber, unite, fileToUpload, System.Threading.CancellationToken.None).ConfigureAwait(false);
                return result_;
            }
            return Run();
        }
        /// <returns>Success</returns>
        public System.Threading.Tasks.Task<FileResponse> DownloadInventoriesAsync(int companyId, System.DateTimeOffset inventoryDate, int langNumber, bool withCombinationNotInStock, bool withProductsNotInStock)
        {
            async System.Threading.Tasks.Task<FileResponse> Run()
            {
                var result_ = await this.DownloadInventoriesAsync(companyId, inventoryDate, langNumber, withCombinationNotInStock, withProductsNotInStock, System.Threading.CancellationToken.None).ConfigureAwait(false);
                return result_;
            }
            return Run();
        }
    }
}
