/*
 * Builds run arguments from the command line, hands them to a new Gateway backend, and blocks the
 * process until that backend's asynchronous Run finishes.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using NLog;
using GarteVia.Core;
using ObvaTec.Enums;
using System;
using System.Diagnostics.CodeAnalysis;


namespace GarteVia.Gateway
{
    public class Program
    {

        public static void Main(string[] args)
        {
            BackendRunArgs backendRunArgs = new(args);
            var serviceRegister = new Gateway(backendRunArgs) as IBackend;

            // An as cast yields null instead of throwing, so this check turns a failed cast into
            // an immediate error naming the variable.
            if (serviceRegister == null) { throw new InvalidOperationException(nameof(serviceRegister) + " is null."); }

            // Run loads the settings, registers the services and middlewares, and runs the host.
            serviceRegister.Run().GetAwaiter().GetResult();
        }
    }
}
