namespace GarteVia.Core.SqlData.Dto;

/// <summary>
/// Marks the data of a save by Id.
/// </summary>
public interface ISaveIdData
{
}
