namespace GarteVia.Core.SqlData.Endpoints.UpdateByIds;

/// <summary>
/// Marks the data of an update by Id; ValidatorExtensions registers a validator for each such type.
/// </summary>
public interface IUpdateIdData
{
}
