/*
 * Configures the Reporting backend on top of the SQL backend base: the constructor passes the run
 * arguments to the base, then assigns a class logger and a version list, and BackendType reports
 * the Reporting application kind.
 */
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using NLog.Web;
using RabbitMQ.Client.Events;
using GarteVia.Core;
using GarteVia.Core.Exceptions;
using GarteVia.Core.SqlData;
using ObvaTec.Extensions;
using StackExchange.Redis;
using Swashbuckle.AspNetCore.SwaggerGen;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using ObvaTec.Enums;

namespace GarteVia.Reporting.API
{
    public class BackendReporting : SqlBackendBase
    {

        public BackendReporting(BackendRunArgs args = null) : base(args)
        {
            logger = NLog.LogManager.GetCurrentClassLogger();
            // The list holds a single entry, version 1, which is flagged as the default.
            Versions = new List<BackendVersion>()
            {
                new BackendVersion(1){IsDefault = true},

            };
        }

        public override ObvaTec.Enums.BackendApplication BackendType => BackendApplication.Reporting;
    }
}
