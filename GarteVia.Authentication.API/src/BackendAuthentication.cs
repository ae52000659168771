/*
 * Describes the Authentication backend as a SQL-backed backend with one API version, built from
 * run arguments that may be null.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using NLog;
using GarteVia.Core;
using GarteVia.Core.SqlData;
using ObvaTec.Enums;
using System.Collections.Generic;

namespace GarteVia.Authentication.API
{
    public class BackendAuthentication : SqlBackendBase
    {
        public BackendAuthentication(BackendRunArgs args = null) :base(args)
        {
            logger = LogManager.GetCurrentClassLogger();

            // The list holds a single version, 1, flagged as the default.
            Versions = new List<BackendVersion>() { new BackendVersion(1) { IsDefault = true } };
        }

        public override BackendApplication BackendType => BackendApplication.Authentication;
    }
}
