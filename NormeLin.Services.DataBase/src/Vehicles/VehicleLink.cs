/*
 * Wraps a Vehicle as a domain link whose VehicleClass link is read and written through the base
 * GetLink and SetLink, keyed by the ExpandLinks.VehicleClass flag.
 */
using NormeLin.Services.DataBase.VehicleClasses;
using NormeLin.Vehicles;
using System;

namespace NormeLin.Services.DataBase.Vehicles;

public class VehicleLink : DomainLink<Vehicle, VehicleLink.AdditionalProperties, VehicleLink.ExpandLinks>
{
    public VehicleClassLink? VehicleClass
    {
        get => GetLink<VehicleClassLink>(ExpandLinks.VehicleClass);
        set => SetLink(ExpandLinks.VehicleClass, value);
    }

    /// <summary>
    /// Flags attribute lets these values combine bitwise.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0,
        VehicleClassName = 1 << 0,
        All = 3
    }

    [Flags]
    public enum ExpandLinks
    {
        None = 0,
        VehicleClass = 1 << 0,
        All = 3
    }
}
