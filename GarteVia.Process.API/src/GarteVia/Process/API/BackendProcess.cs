/*
 * Declares the Process backend: a SqlBackendBase subclass that passes optional run arguments to
 * its base and uses this class's own logger.
 */
using NLog;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using ObvaTec.Enums;





namespace GarteVia.Process.API;

public class BackendProcess : SqlBackendBase
{
    public override BackendApplication BackendType => BackendApplication.Process;


    public BackendProcess(BackendRunArgs? args = null) : base(args)
    {
        logger = LogManager.GetCurrentClassLogger();
        // Offers a single API version, 1, marked as the default.
        Versions = new List<BackendVersion>()
        {
            new BackendVersion(1) { IsDefault = true }
        };
    }


}
