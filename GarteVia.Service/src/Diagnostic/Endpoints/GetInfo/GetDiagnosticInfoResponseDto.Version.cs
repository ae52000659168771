/*
 * Carries diagnostic facts about the backend: version, environment name, debugger and development
 * flags, database configuration and connection state, and service names. Each positional parameter
 * is redeclared as a settable property carrying a Description attribute, so values can be changed
 * after construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GarteVia.Service.Diagnostic.Endpoints.GetInfo;

public sealed record GetDiagnosticInfoResponseDto(string Version,
     string Environment,
     bool HasDebugger,
     bool IsDevelopment,
     bool IsDatabaseConfigured,
     bool IsDatabaseConnected,
     List<string> Services) : IEquatable<GetDiagnosticInfoResponseDto>
{
    [Description("Backend version")]
    public string Version { get; set; } = Version;
    [Description("Backend environment")]
    public string Environment { get; set; } = Environment;
    [Description("Has the backend a debugger attached ?")]
    public bool HasDebugger { get; set; } = HasDebugger;
    [Description("Is backend a development version ?")]
    public bool IsDevelopment { get; set; } = IsDevelopment;
    [Description("Is database configured ?")]
    public bool IsDatabaseConfigured { get; set; } = IsDatabaseConfigured;
    [Description("Is database connected ?")]
    public bool IsDatabaseConnected { get; set; } = IsDatabaseConnected;
    [Description("List of backend services")]
    public List<string> Services { get; set; } = Services;
    /// <summary>
    /// The parameterless constructor gives defaults: new Version().ToString() yields "0.0", the
    /// environment is Production, every flag is false, and the service list is empty but not null.
    /// </summary>
    public GetDiagnosticInfoResponseDto() : this(new System.Version().ToString(),
                 Microsoft.Extensions.Hosting.Environments.Production,
                 false,
                 false,
                 false,
                 false,
                 new List<string>())
    { }
}
