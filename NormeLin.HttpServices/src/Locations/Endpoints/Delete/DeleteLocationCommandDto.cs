using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Locations.Endpoints.Delete;

/// <summary>
/// Implements a delete command
/// </summary>
/// <param name="Id">The ID of the item to delete</param>
#region snippet_Backend
public record DeleteLocationCommandDto(int Id) : BaseIdDeleteCommandDto(Id)
#endregion
{
    /// <summary>
    /// Parameterless constructor for binding; it leaves Id at 0 until the route or body supplies
    /// the item to delete.
    /// </summary>
    public DeleteLocationCommandDto() : this(0)
    {
    }
}
