/*
 * Defines the SQL-backed backend for the Authorization application, which reports its backend type
 * and registers a single API version.
 */
#region

using NLog;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using ObvaTec.Enums;

#endregion

namespace GarteVia.Authorization.API
{
    public class BackendAuthorization : SqlBackendBase
    {
        #region Constructors

        public BackendAuthorization(BackendRunArgs? args = null) : base(args)
        {
            logger = LogManager.GetCurrentClassLogger();
            // The list holds exactly one entry, version 1, and marks it as the default.
            Versions = new List<BackendVersion>
            {
                new BackendVersion(1) { IsDefault = true }
            };
        }

        #endregion

        #region Public

        public override BackendApplication BackendType => BackendApplication.Authorization;

        #endregion
    }
}
