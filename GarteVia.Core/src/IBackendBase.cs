/*
 * Describes a backend's status, start time, names, type and addresses; only AuthenticationStatus
 * and JwtToken have setters.
 */
using System;
using ObvaTec.Enums;

namespace GarteVia.Core;

public interface IBackendBase
{
    BackendStatus Status { get; }
    DateTime? StartTime { get; }
    
    string Name { get; }
    string ShortName { get; }
    string Description { get; }
    BackendApplication BackendType { get; }
    
    string RootUrl { get; }
    string Url { get; }
    /// <summary>
    /// ushort limits the port to 0–65535.
    /// </summary>
    ushort PortNumber { get; }
    
    string GatewayUrl { get; }
    
    AuthenticationStatus AuthenticationStatus { get; set; }
    string? JwtToken { get; set; }
    bool IsOnSpDomain { get; }
}
