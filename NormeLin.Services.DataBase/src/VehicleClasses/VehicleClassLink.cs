/*
 * Declares the link type that wraps a VehicleClass with its additional-property and expand-link
 * types.
 */
using System.Diagnostics.CodeAnalysis;
using NormeLin.VehicleClasses;

namespace NormeLin.Services.DataBase.VehicleClasses;

public partial class VehicleClassLink : DomainLink<VehicleClass, VehicleClassLink.AdditionalProperties, VehicleClassLink.ExpandLinks>
{
    public VehicleClassLink() : base()
    {
    }
}
