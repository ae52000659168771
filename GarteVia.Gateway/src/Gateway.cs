/*
 * Hosts a reverse-proxy gateway whose routes and clusters are read from configuration. It
 * overrides base-class startup hooks: settings add a required appsettings.json, services register
 * the proxy, and middlewares map it with one custom step. That step runs for each proxied request.
 * It resolves a database context from a fresh scope and writes four headers, with values looked up
 * in configuration, before forwarding the request.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using GarteVia.Core.Context;
using GarteVia.Core;
using ObvaTec.Enums;
using System;
using System.Collections.Generic;

namespace GarteVia.Gateway
{
    public class Gateway : BackendBase
    {
        /// <summary>
        /// Registers a single API version, 1, marked as the default; the logger is assigned here so
        /// the hooks and the proxy step can use it.
        /// </summary>
        public Gateway(BackendRunArgs? args = null) : base(args)
        {
            logger = LogManager.GetCurrentClassLogger();
            Versions = new List<BackendVersion>() { new BackendVersion(1) { IsDefault = true } };
        }

        public override BackendApplication BackendType => BackendApplication.Gateway;

        /// <summary>
        /// Calls the base first, then requires builder; appsettings.json must exist because
        /// optional is false, and reloadOnChange lets edits to it reach later configuration reads.
        /// </summary>
        protected override void LoadSettings()
        {
            base.LoadSettings();
            if (builder == null) { throw new InvalidOperationException(nameof(builder)); }

            builder.Configuration.AddJsonFile("appsettings.json", optional: false, reloadOnChange: true);
        }

        protected override void RegisterServices()
        {
            base.RegisterServices();

            // The routes and clusters that MapReverseProxy serves come from the ReverseProxy section.
            builder.Services.AddReverseProxy().LoadFromConfig(builder.Configuration.GetSection("ReverseProxy"));
        }

        /// <summary>
        /// Throws when application is null, so this hook only works after the application has been
        /// built.
        /// </summary>
        protected override void AddMiddlewares()
        {
            logger.Trace("**Middleware **** gateway");
            if (application == null) { throw new InvalidOperationException(nameof(application)); }
            application.MapReverseProxy(ConfigureProxyPipeline);
        }

        /// <summary>
        /// Adds one step to the proxy pipeline; it runs for each request that matches a configured
        /// route, before the request is sent on.
        /// </summary>
        private void ConfigureProxyPipeline(IReverseProxyApplicationBuilder proxy)
        {

            proxy.Use(async (context, next) =>
            {
                var proxyFeature = context.GetReverseProxyFeature();

                // destinations?.Count > 0 is false when the list is null, so only a non-empty list
                // logs its first destination id.
                var destinations = proxyFeature.AvailableDestinations;
                if (destinations?.Count > 0)
                { logger.Trace("DestinationId:" + destinations[0]?.DestinationId + ":"); }

                var cluster = proxyFeature.Cluster;
                // A new scope per request supplies a scoped database context, which is disposed
                // once the headers are set.
                using (var scope = application.Services.CreateScope())
                {
                    var _dbContext = scope.ServiceProvider.GetRequiredService<IDatabaseContext>();

                    if (_dbContext != null)
                    {
                        // When any of the four context values is blank, each blank one is logged
                        // and the incoming header of the same name is removed; the password value
                        // itself is never written to the log.
                        if (string.IsNullOrWhiteSpace(_dbContext?.ServerName) || string.IsNullOrWhiteSpace(_dbContext?.DatabaseName) || string.IsNullOrWhiteSpace(_dbContext?.UserName) || string.IsNullOrWhiteSpace(_dbContext?.Password))
                        {
                            logger.Warn("Env Vars is MISSING for some, USING DEFAULT APPSETTINGS in PROJECT Gateway" );
                            if (string.IsNullOrWhiteSpace(_dbContext?.ServerName)) { logger.Warn($"MISSING for {nameof(_dbContext.ServerName)}. USING DEFAULT VALUE {_dbContext?.ServerName}."); context.Request.Headers.Remove(nameof(_dbContext.ServerName)); }
                            if (string.IsNullOrWhiteSpace(_dbContext?.DatabaseName)) { logger.Warn($"MISSING for {nameof(_dbContext.DatabaseName)}. USING DEFAULT VALUE {_dbContext?.DatabaseName}."); context.Request.Headers.Remove(nameof(_dbContext.DatabaseName)); }
                            if (string.IsNullOrWhiteSpace(_dbContext?.UserName)) { logger.Warn($"MISSING for {nameof(_dbContext.UserName)}. USING DEFAULT VALUE {_dbContext?.UserName}."); context.Request.Headers.Remove(nameof(_dbContext.UserName)); }
                            if (string.IsNullOrWhiteSpace(_dbContext?.Password)) { logger.Warn($"MISSING for {nameof(_dbContext.Password)}. USING DEFAULT VALUE ***."); context.Request.Headers.Remove(nameof(_dbContext.Password)); }
                        }
                    }

                    // The context values serve as configuration keys, not as the header values: a
                    // ServerName of "Db:Server" puts the configuration entry at that key into the
                    // ServerName header, and a missing entry yields an empty value. The indexer
                    // replaces any incoming header of the same name.
                    string serverName = application.Configuration.GetValue<string>(_dbContext?.ServerName ?? string.Empty) ?? string.Empty;
                    context.Request.Headers[nameof(_dbContext.ServerName)] = serverName;
                    string databaseName = application.Configuration.GetValue<string>(_dbContext?.DatabaseName ?? string.Empty) ?? string.Empty; ;
                    context.Request.Headers[nameof(_dbContext.DatabaseName)] = databaseName;
                    string userName = application.Configuration.GetValue<string>(_dbContext?.UserName ?? string.Empty) ?? string.Empty; ;
                    context.Request.Headers[nameof(_dbContext.UserName)] = userName;
                    string password = application.Configuration.GetValue<string>(_dbContext?.Password ?? string.Empty) ?? string.Empty; ;
                    context.Request.Headers[nameof(_dbContext.Password)] = password;
                }
                // The request is forwarded only while the response hasn't started and the status
                // is still 200; otherwise next is skipped and the proxy does not send the request
                // on.
                if (context.Response.HasStarted == false && context.Response.StatusCode == 200)
                {
                    await next();
                }
            });
        }


    }
}
