using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace GarteVia.Core.SqlData.Dto.Validation;

/// <summary>
/// Holds the validation rules that apply to one named property.
/// </summary>
public record PropertyRulesDto(string PropertyName, List<RuleDto> Rules)
{
  [Description(nameof(PropertyName)), Required] public string PropertyName { get; set; } = PropertyName;

  [Description(nameof(Rules)), Required] public List<RuleDto> Rules { get; set; } = Rules;

  /// <summary>
  /// Starts with an empty rule list, so rules can be appended later.
  /// </summary>
  public PropertyRulesDto(string propertyName)
    : this(propertyName, [])
  {
  }
}
