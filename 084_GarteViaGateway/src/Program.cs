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
            BackendApplication? backendType = BackendMap.GetByDirectoryLocation();
            BackendRunArgs backendRunArgs = new()
            {
                BackendAppType = backendType,
                Args = args,
                ServiceRunTypes = [ServiceRunType.Backend, ServiceRunType.BackendHosted],
            };
            var serviceRegister = new Gateway(backendRunArgs) as IBackendService;

            if (serviceRegister == null) { throw new InvalidOperationException(nameof(serviceRegister) + " is null."); }

            serviceRegister.LoadSettings();
            serviceRegister.LoadRequirements();
            serviceRegister.Register();
            serviceRegister.Run();
        }
    }
}
