/*
 * Carries the numeric Id of the storage to delete.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Storages.Endpoints.Delete;

public record DeleteStorageCommandDto(int Id) : BaseIdDeleteCommandDto(Id)
{
    /// <summary>
    /// The parameterless constructor uses Id 0.
    /// </summary>
    public DeleteStorageCommandDto() : this(0)
    {
    }
}
