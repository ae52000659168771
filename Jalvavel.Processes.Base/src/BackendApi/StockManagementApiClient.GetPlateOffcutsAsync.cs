namespace Jalvavel.Processes.Base.BackendApi
{
    using ZalneBex.Enums.Feedback;
    using ZalneBex.Enums.Stock;
    using ZalneBex.Feedback;
    using ZalneBex.Nesting;
    using ZalneBex.Stock;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    public partial class StockManagementApiClient: BackendApiClientBase
    {
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetPlateOffcutsAsync(System.Nullable<int> stockArticleId, System.Nullable<int> profileId, System.Nullable<int> materialId, System.Nullable<int> storageId, System.Nullable<int> locationId, System.Nullable<double> length, System.Nullable<double> width, System.Nullable<int> treatmentId)
        {
            return GetAvailablePlateOffcutsAsync(DateTime.Now, profileId, materialId, storageId, locationId, length, width, treatmentId, CancellationToken.None);
        }

        /// <exception cref="ApiException">A server side error occurred.</exception>
        public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.StockToTermDto>> GetStockDateAndTermDateAndUnitsAsync(System.Nullable<int> langNumber, ZalneBex.Stock.StockToTermRequestDto stockToTermRequest)
        {
            return GetStockToTermAsync(langNumber, stockToTermRequest, CancellationToken.None);
        }

    }
}
