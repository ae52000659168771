namespace Jalvavel.Processes.Base.BackendApi
{
    /// <summary>
    /// A file sent to the back-end as a multipart part (StockManagementApiClient.ImportSuppliers, PriceEnquiryApiClient.ImportPricesAsync);
    /// NSwag generates it beside its clients and it did not come with the commit. It is the IFileParameter that the callers
    /// (172's interface) hand on, and that the stock caller passes to the clients as a FileParameter.
    /// </summary>
    public class FileParameter : Jalvavel.Processes.Api.BackendApi.IFileParameter
    {
        public FileParameter(System.IO.Stream data)
            : this(data, null)
        {
        }

        public FileParameter(System.IO.Stream data, string fileName)
        {
            Data = data;
            FileName = fileName;
        }

        public System.IO.Stream Data { get; private set; }

        public string FileName { get; private set; }

        public string ContentType { get; private set; }
    }
}
