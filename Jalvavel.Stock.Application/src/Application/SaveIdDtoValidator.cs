using FluentValidation;
using GarteVia.Core.SqlData.Dto;

namespace Jalvavel.Stock.Application;

/// <summary>
/// Checks that Id and Data match the Action: Add needs Data and no Id, Update needs both, Keep
/// needs Id and no Data; any other Action fails.
/// </summary>
public class SaveIdDtoValidator<T> : AbstractValidator<ISaveIdDto<T>>, ISaveIdDtoValidator<T> 
	where T : ISaveIdData, new()
{
	public SaveIdDtoValidator(IValidator<T> dataValidator)
	{
		RuleFor(saveId => saveId).Custom((saveId, context) =>
		{
			if (saveId.Action == SaveIdActionDto.Add)
			{
				// An Id on Add is refused, so a new record never carries one.
				if (saveId.Id != null || saveId.Data == null)
				{
					context.AddFailure("Invalid Data");
					return;
				}

				// Data errors are copied into this result, so callers see one combined failure
				// list.
				var dataValidationResult = dataValidator.Validate(saveId.Data);

				if (!dataValidationResult.IsValid)
					dataValidationResult.Errors.ForEach(error => context.AddFailure(error));

				return;
			}

			if (saveId.Action == SaveIdActionDto.Update)
			{
				if (saveId.Id == null || saveId.Data == null)
				{
					context.AddFailure("Id And Data Is Must For Edit");
					return;
				}

				var dataValidationResult = dataValidator.Validate(saveId.Data);

				if (!dataValidationResult.IsValid)
					dataValidationResult.Errors.ForEach(error => context.AddFailure(error));

				return;
			}

			if (saveId.Action == SaveIdActionDto.Keep)
			{
				// Data on Keep is refused too, despite the message naming only Id.
				if (saveId.Id == null || saveId.Data != null)
					context.AddFailure("Id Must Have Value For Remove");

				return;
			}

			context.AddFailure("Invalid Action", "Action Must Have Known Value");
		});
	}
}
