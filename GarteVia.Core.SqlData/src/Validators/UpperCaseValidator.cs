using FluentValidation;
using FluentValidation.Validators;

namespace GarteVia.Core.SqlData.Validators;

/// <summary>
/// Валидатор для проверки строковых свойств на верхний регистр
/// </summary>
public class UpperCaseValidator<T> : PropertyValidator<T, string>, IUpperCaseValidator
{
    public override string Name => "UpperCaseValidator";
    /// <summary>
    /// Null fails; empty passes. ToUpper uses the current culture, and characters with no case,
    /// such as digits, pass.
    /// </summary>
    public override bool IsValid(ValidationContext<T> context, string value)
    {
        if (value is null) return false;

        return value == value.ToUpper();
    }
}
