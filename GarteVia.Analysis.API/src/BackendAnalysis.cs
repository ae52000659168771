/*
 * Defines the Analysis backend on top of the SQL backend base, giving it its own class logger and
 * one version, 1, marked as default.
 */
using GarteVia.Core;
using GarteVia.Core.SqlData;

namespace GarteVia.Analysis.API
{
    public class BackendAnalysis : SqlBackendBase
    {
        public override ObvaTec.Enums.BackendApplication BackendType => ObvaTec.Enums.BackendApplication.Analysis;

        public BackendAnalysis(BackendRunArgs? args = null) : base(args)
        {
            logger = NLog.LogManager.GetCurrentClassLogger();
            Versions = [new BackendVersion(1) { IsDefault = true }];
        }
    }
}
