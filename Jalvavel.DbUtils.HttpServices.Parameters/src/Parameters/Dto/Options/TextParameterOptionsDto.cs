using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;

/// <summary>
/// Provides options for text parameters.
/// </summary>
/// <since value="6.7.0"/>
public record TextParameterOptionsDto : ParameterOptionsDto
{
    /// <summary>
    /// Maximum length.
    /// </summary>
    /// <since value="6.7.0"/>
    [Description("Maximum length.")]
    [Required]
    public int MaxLength
    {
        get;
        set;
    } = 250;

    /// <summary>
    /// Gets or sets a value indicating whether the text supports multiple lines.
    /// </summary>
    /// <since value="6.7.0"/>
    [Description(
        "Gets a value indicating whether the text supports multiple lines.")]
    [Required]
    public bool IsMultiLine
    {
        get;
        set;
    }
}
