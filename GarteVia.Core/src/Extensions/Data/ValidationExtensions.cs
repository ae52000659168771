/*
 * Converts FluentValidation failures into a ValidationResult with one property error per failure,
 * and turns a Result into a single ValidationFailure.
 */
using System.Collections.Generic;
using System.Linq;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using FluentValidation.Results;

namespace GarteVia.Core.Extensions.Data
{
	public static class ValidationExtensions
	{
		public static ValidationResult<T> AsValidationResult<T>(this IList<ValidationFailure> validations) 
			=> ValidationResult<T>.WithErrors(
				validations.Select(validation => Error.FromProperty(
					validation.PropertyName, 
					validation.ErrorMessage, 
					validation.AttemptedValue is null ? string.Empty : validation.AttemptedValue.ToString()))
				.ToArray());

		public static ValidationFailure AsValidationFailure(this Result result) 
		{
			// A successful result still yields a failure object, with an empty property name and
			// message.
			if (result.IsSuccess) return new ValidationFailure(string.Empty, string.Empty);

			var error = result.Error;
			// The error's code becomes the property name; a null error gives empty strings and no
			// attempted value.
			return new ValidationFailure(error?.Code ?? string.Empty, error?.Message ?? string.Empty, error?.Value ?? null);
		}
	}
}
