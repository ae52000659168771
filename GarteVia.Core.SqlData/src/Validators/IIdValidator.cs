namespace GarteVia.Core.SqlData.Validators;

/// <summary>
/// Marks the validator of Ids.
/// </summary>
public interface IIdValidator
{
}
