/*
 * Describes one validation rule: its type, message template, error code and optional extra
 * arguments, each tagged with a Description naming the property.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace GarteVia.Core.SqlData.Dto.Validation;

public record RuleDto
{
  [Description("Type"), Required] public string Type { get; set; } = string.Empty;

  /// <summary>
  /// Null until set, unlike Type, which starts empty.
  /// </summary>
  [Description(nameof(MessageTemplate)), Required] public string MessageTemplate { get; set; } = null!;

  [Description(nameof(ErrorCode)), Required] public string ErrorCode { get; set; } = null!;

  [Description(nameof(AdditionalArgs))] public object? AdditionalArgs { get; set; }
}
