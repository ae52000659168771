namespace Jalvavel.Processes.Base.BackendApi
{
    /// <summary>
    /// A file sent to the back-end as a multipart part (StockManagementApiClient.ImportSuppliers); NSwag generates it
    /// beside its clients and it did not come with the commit.
    /// </summary>
    public class FileParameter
    {
    }
}
