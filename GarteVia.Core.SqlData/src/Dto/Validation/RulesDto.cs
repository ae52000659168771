/*
 * Holds the rule lists for every property; the parameterless constructor starts with an empty
 * list.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace GarteVia.Core.SqlData.Dto.Validation;

public record RulesDto([property: Description(nameof(RulesDto.PropertyRules)), Required]
  List<PropertyRulesDto> PropertyRules)
{
  public RulesDto()
    : this([])
  {
  }
}
