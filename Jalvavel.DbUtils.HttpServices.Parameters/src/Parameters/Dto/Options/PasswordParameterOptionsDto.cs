using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace Jalvavel.DbUtils.HttpServices.Parameters.Dto.Options;

/// <summary>
/// Provides options for password parameters.
/// </summary>
/// <since value="6.7.0"/>
public record PasswordParameterOptionsDto : ParameterOptionsDto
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

    /// <inheritdoc />
    /// <since value="6.7.0"/>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(MaxLength));
        builder.Append(" = ");
        builder.Append(MaxLength);

        return true;
    }
}
