using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;

/// <summary>
/// Provides options for integer parameters.
/// </summary>
/// <since value="6.7.0"/>
public record IntParameterOptionsDto : ParameterOptionsDto
{
    /// <summary>
    /// Gets or sets the minimum value.
    /// </summary>
    /// <since value="6.7.0"/>
    [Description("Minimum value.")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? MinimumValue
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the maximum acceptable value.
    /// </summary>
    /// <since value="6.7.0"/>
    [Description("Maximum value.")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? MaximumValue
    {
        get;
        set;
    }
}
