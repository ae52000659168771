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
    }

    /// <summary>
    /// Registers the CAD module with the backend's services so its functions are served.
    /// </summary>
    protected override void RegisterServices()
    {
        base.RegisterServices();
        ModuleCad.Add(builder.Services);
    }

    public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Cad;
}
