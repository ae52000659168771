/*
 * Carries one parameter update, a name plus a value typed only as object; the parameterless form
 * gives an empty name and a new object.
 */
using System.ComponentModel;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Endpoints.Update;

public record UpdateParameterDto(
    [property : Description("Name of the parameter to update")] string Name,
    [property: Description("Value (depending of type)")] object Value)
{
    public UpdateParameterDto() : this(string.Empty, new object()) { }
}
