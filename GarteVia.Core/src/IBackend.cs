/*
 * Extends the backend description with lifecycle control: run arguments, supported, default and
 * deprecated versions, the nullable ASP.NET Core builder and application, and a backend tree
 * through References and Parent. Run, Stop and both configuration setters return a bool in a Task.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using GarteVia.Core.Configuration;

namespace GarteVia.Core;

public interface IBackend : IBackendBase
{
    BackendRunArgs Args { get; }

    IReadOnlyList<BackendVersion> Versions { get; }
    BackendVersion DefaultVersion { get; }
    IReadOnlyList<BackendVersion> DeprecatedVersions { get; }

    WebApplicationBuilder? Builder { get; }
    WebApplication? Application { get; }
    
    List<IBackend> References { get; }
    IBackend? Parent { get; set; }

    Task<bool> Run(bool async = false, CancellationToken cancellationToken = default);
    Task<bool> Stop(CancellationToken cancellationToken = default);
    Task<bool> SetDatabaseServerConfiguration(DatabaseServerConfiguration configuration);
    Task<bool> SetLicenseServerConfiguration(LicenseServerConfiguration configuration);
}
