/*
 * Defines the DbUtils SQL backend, which reports its backend type, hands run arguments to the base
 * constructor, sets a class logger and offers version 1 as its only, default API version.
 */
using System.Collections.Generic;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using ObvaTec.Enums;

namespace GarteVia.DbUtils.API;


public partial class BackendDbUtils : SqlBackendBase
{

    public override BackendApplication BackendType => BackendApplication.DbUtils;
    public BackendDbUtils(BackendRunArgs args = null) : base(args)
    {
        logger = NLog.LogManager.GetCurrentClassLogger();
        Versions = new List<BackendVersion>
        {
            new BackendVersion(1) { IsDefault = true }
        };
    }
}
