namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto;

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

/*
 * Parameter dto
 */
public record class ParameterDto
(
    [property: Required][property: Description("Type")] ParameterTypeDto Type,
    [property: Required][property: Description("Description (displayed text)")] string Description,
    [property: Required][property: Description("Is enabled or not")] bool Enabled,

    [property: Description("Value")] object? Value,
    [property: Description("Value of parent parameter that enables or not the current parameter")][property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] object? ParentEnableValue,

    [property: Description("Options")][property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] ParameterOptionsDto? Options,
    [property: Required][property: Description("Sub parameters")]
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] Dictionary<string, ParameterDto>? SubParameters
)
{
    public ParameterDto()
        : this(ParameterTypeDto.Text, string.Empty, true, null, null, null, null)
    {
    }
}
