/*
 * Response record that pairs default data for a new record with the validation rules that apply to
 * it.
 */
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using GarteVia.Core.SqlData.Dto.Validation;
namespace GarteVia.Core.SqlData.Endpoints.GetTemplate;
public record TemplateResponseDto<T>(T DefaultData, RulesDto ValidationRules) where T : new()
{
    /// <summary>
    /// The parameterless constructor builds T through Activator.CreateInstance, which the new()
    /// constraint allows, and pairs it with a new RulesDto.
    /// </summary>
    public TemplateResponseDto() : this(Activator.CreateInstance<T>(), new RulesDto())
    {
    }

    /// <summary>
    ///     Record Default Data
    /// </summary>
    [Required]
    public T DefaultData { get; set; } = DefaultData;

    /// <summary>
    ///     Validation Rules
    /// </summary>
    [Description(nameof(ValidationRules))]
    [Required]
    public RulesDto ValidationRules { get; init; } = ValidationRules;
}
