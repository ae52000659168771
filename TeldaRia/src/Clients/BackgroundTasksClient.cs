/*
 * Typed client with no members of its own, bound to SolveVanBackgroundTasksService through
 * BaseClient.
 */
using TeldaRia.ServiceContracts;

namespace TeldaRia.Clients
{
    public class BackgroundTasksClient:BaseClient<SolveVanBackgroundTasksService>
    {
        
    }
}
