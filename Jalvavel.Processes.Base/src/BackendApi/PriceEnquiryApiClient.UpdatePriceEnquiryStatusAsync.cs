namespace Jalvavel.Processes.Base.BackendApi
{
    using System = global::System;
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.20.0.0 (NJsonSchema v10.9.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public partial class PriceEnquiryApiClient : BackendApiClientBase
    {
        
        public async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Stock.PriceEnquiryDto>> UpdatePriceEnquiryStatusAsync(int priceEnquiryStatus, System.Collections.Generic.IEnumerable<int> priceEnquiryIds)
        {
            return await UpdatePriceEnquiryStatusAsync(priceEnquiryStatus, priceEnquiryIds, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<ZalneBex.Stock.PriceEnquiryDto> UpdatePriceEnquiryAsync(ZalneBex.Stock.PriceEnquiryAndDetailsSaveDto saveDto, bool? saveSuppliers)
        {
            return await SavePriceEnquiryAndItemsAsync(saveSuppliers, saveDto, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<ZalneBex.Stock.OrderToProcessProductionChangeDto> GetPriceEnquiryDetailToProcessProductionChangeAsync(int? penId, int? pendId)
        {
            return await GetPriceEnquiryDetailToProcessProductionChangeAsync(penId, pendId, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<bool> ProcessProductionChangeForPriceEnquiryAsync(int? penId, int? pendId, System.Collections.Generic.IEnumerable<ZalneBex.Stock.ProcessProductionChangeDto> pendToProcessList)
        {
            return await ProcessProductionChangeForPriceEnquiryAsync(penId, pendId, pendToProcessList, System.Threading.CancellationToken.None);
        }

        public async System.Threading.Tasks.Task<ZalneBex.Stock.PriceEnquiryDto> DuplicatePriceEnquiryAsync(int id, string newNumber, System.Collections.Generic.IEnumerable<int> supplierIds)
        {
            return await DuplicatePriceEnquiryAsync(id, newNumber, supplierIds, System.Threading.CancellationToken.None);
        }

    }

    #pragma warning restore 1591
}
