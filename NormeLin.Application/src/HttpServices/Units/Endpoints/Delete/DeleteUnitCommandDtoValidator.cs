/*
 * Validates a unit delete request by applying the shared SetIdRules to its Id.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;

namespace NormeLin.HttpServices.Units.Endpoints.Delete;

public class DeleteUnitCommandDtoValidator : AbstractValidator<DeleteUnitCommandDto>
{
  public DeleteUnitCommandDtoValidator()
  {
    RuleFor(r => r.Id)
        .SetIdRules();
  }
}
