namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

/*
 * Record type to hold parameters
 */
public record class ParameterListDto
(
    [property: Description("Name")][property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? Name,

    [property: Required][property: Description("Categories")] Dictionary<string, Dictionary<string, ParameterDto>> Categories
)
{
    public ParameterListDto()
        : this(null, [])
    {
    }
}
