/*
 * Names the country to delete by its integer Id alone.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Endpoints.DeleteById;

namespace NormeLin.HttpServices.Countries.Endpoints.Delete;

public record DeleteCountryCommandDto(
    int Id
) : BaseIdDeleteCommandDto(Id)
{
    /// <summary>
    /// Id defaults to 0.
    /// </summary>
    public DeleteCountryCommandDto() : this(0)
    {
    }
}
