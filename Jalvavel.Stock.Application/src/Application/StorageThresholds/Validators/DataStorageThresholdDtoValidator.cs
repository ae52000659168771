/*
 * Validates a data DTO with a single rule on the whole object, which the SetDataRules extension
 * builds from the injected shared validator.
 */
using FluentValidation;
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Application.StorageThresholds.Validators;

public class DataStorageThresholdDtoValidator : AbstractValidator<DataStorageThresholdDto>
{
	public DataStorageThresholdDtoValidator(IValidator<IStorageThresholdShared> sharedValidator)
		=> RuleFor(dto => dto).SetDataRules(sharedValidator);
}
