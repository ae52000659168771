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

  // The description-data handler and endpoint read their hidden texts through this name (another version's holder): the
  // id is handed on to this assembly's own hidden-string runtime, as o.j and Label.Get do.
  public static string aam(int id) => da.abl(id);

  public static string aan(int id) => da.abl(id);
}
