using GarteVia.Core;
using Jalvavel.Cad.Application;
using ObvaTec;

namespace GarteVia.Cad.API;

public class BackendCad : BackendBase
{
    public BackendCad(BackendRunArgs? args = null): base(args)
    {
        logger = NLog.LogManager.GetCurrentClassLogger();

        // Only one version exists, so it must be the default.
        Versions = new List<BackendVersion>
        {
            new(1)
            {
                IsDefault = true
            }
        };

        // Registers the module in the process-wide API so its functions are served; running this
        // constructor twice would add the module again.
        SING.Api.Modules.Add<ModuleCad>();
    }

    public override Lib.Enums.BackendApplication BackendType => Lib.Enums.BackendApplication.Cad;
}
