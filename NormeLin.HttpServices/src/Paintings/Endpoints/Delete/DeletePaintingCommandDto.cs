using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Paintings.Endpoints.Delete;

/// <summary>
/// Dto for deleting a Painting
/// </summary>
/// <param name="Id">Id of the Painting to delete</param>
public record DeletePaintingCommandDto(int Id) : BaseIdDeleteCommandDto(Id)
{
    /// <summary>
    /// Id 0 placeholder for binding; the real id replaces it before the command is sent.
    /// </summary>
    public DeletePaintingCommandDto() : this(0) { }
}
