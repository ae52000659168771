/*
 * Describes the stock backend: a SQL backend that logs through NLog and reports its type as Stock.
 */
using System.Collections.Generic;
using NLog;
using GarteVia.Core;
using GarteVia.Core.SqlData;

namespace GarteVia.Stock.API;

public class BackendStock : SqlBackendBase
{
    public BackendStock(BackendRunArgs? args = default) : base(args)
    {
        logger = LogManager.GetCurrentClassLogger();
        // Exactly one version, 1, is registered, and it is the default.
        Versions = new List<BackendVersion> { new(1) { IsDefault = true }, };
    }

    public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Stock;
}
