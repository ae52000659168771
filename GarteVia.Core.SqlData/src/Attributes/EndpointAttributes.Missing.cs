namespace GarteVia.Core.SqlData.Attributes;

// Written here: the markers that 160's vehicle request DTOs carry, which no part held. Each names the kind of endpoint
// its request is for; nothing reads them (the programs map their endpoints from the endpoint classes).

[AttributeUsage(AttributeTargets.Class)]
public sealed class GetItemsEndpointAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class GetByIdEndpointAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class GetTemplateEndpointAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class AddEndpointAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class UpdateEndpointAttribute : Attribute
{
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class DeleteEndpointAttribute : Attribute
{
}
