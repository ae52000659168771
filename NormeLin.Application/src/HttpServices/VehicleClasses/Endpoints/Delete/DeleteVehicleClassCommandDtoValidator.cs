/*
 * Validates a vehicle class delete request with one rule on Id, which chains SetNotEmptyRule
 * before SetIdRules in that order.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.VehicleClasses.Dto;

namespace NormeLin.HttpServices.VehicleClasses.Endpoints.Delete;

public class DeleteVehicleClassCommandDtoValidator : AbstractValidator<DeleteVehicleClassCommandDto>
{
  public DeleteVehicleClassCommandDtoValidator()
  {
    RuleFor(r => r.Id)
        .SetNotEmptyRule()
        .SetIdRules();
  }
}
