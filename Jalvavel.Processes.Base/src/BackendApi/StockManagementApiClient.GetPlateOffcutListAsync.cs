/*
 * Forwards a plate offcut query to GetAvailablePlateOffcutsAsync and passes every filter argument
 * through unchanged.
 */
namespace Jalvavel.Processes.Base.BackendApi;

public partial class StockManagementApiClient : BackendApiClientBase
{
    /// <summary>Gets the list of plate offcuts.</summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> GetPlateOffcutListAsync(System.DateTimeOffset dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int? treatmentId)
    {
        // Because the local function is async, any exception from the call ends up in the returned
        // task rather than being thrown when GetPlateOffcutListAsync is called.
        async System.Threading.Tasks.Task<System.Collections.Generic.IEnumerable<ZalneBex.Nesting.PlateOffcutDto>> _()
        {
            // Passing CancellationToken.None means callers cannot cancel this request.
            return await GetAvailablePlateOffcutsAsync(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId, System.Threading.CancellationToken.None);
        }
        return _();
    }

}
