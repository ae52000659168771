/*
 * Validates a vehicle delete request by applying SetNotEmptyRule and then SetIdRules to Id in one
 * chained rule.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using NormeLin.HttpServices.Vehicles.Dto;

namespace NormeLin.HttpServices.Vehicles.Endpoints.Delete;

public class DeleteVehicleCommandDtoValidator : AbstractValidator<DeleteVehicleCommandDto>
{
  public DeleteVehicleCommandDtoValidator()
  {
    RuleFor(r => r.Id)
        .SetNotEmptyRule()
        .SetIdRules();
  }
}
