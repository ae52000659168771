/*
 * Requires a non-empty, 4×4 two-dimensional Values array.
 */
using FluentValidation;
using Jalvavel.Cad.HttpServices.Geometry.Dto;

namespace Jalvavel.Cad.HttpServices.Geometry.Validators;

public class MatrixDtoValidator : AbstractValidator<MatrixDto>
{
  public MatrixDtoValidator()
  {
    RuleFor(value => value.Values)
      .NotEmpty()
      .WithMessage($"{nameof(MatrixDto.Values)} must be set");

    // The When guard skips GetLength on a null array, so null gets only the NotEmpty error. A 0×4
    // array fails both NotEmpty and this row check.
    RuleFor(value => value.Values.GetLength(0))
      .Equal(4)
      .WithName($"{nameof(MatrixDto.Values)} row count")
      .WithMessage($"{nameof(MatrixDto.Values)} must contain 4 rows")
      .When(value => value.Values != null);

    RuleFor(value => value.Values.GetLength(1))
      .Equal(4)
      .WithName($"{nameof(MatrixDto.Values)} column count")
      .WithMessage($"{nameof(MatrixDto.Values)} must contain 4 columns")
      .When(value => value.Values != null);
  }
}
