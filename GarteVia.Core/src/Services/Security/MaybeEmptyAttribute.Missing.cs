namespace GarteVia.Core.Services.Security;

/// <summary>
/// Marks an endpoint parameter that may come empty (the with-result work-unit status query). Nothing in the tree
/// reads it or shows another effect, so the parameter binds as the same query of the endpoint without a result does.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Parameter)]
public sealed class MaybeEmptyAttribute : System.Attribute
{
}
