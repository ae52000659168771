namespace GarteVia.Core.SqlData.Validators;

/// <summary>
/// Marks the validator of upper-case texts.
/// </summary>
public interface IUpperCaseValidator
{
}
