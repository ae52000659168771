/*
 * Declares the material delete command, a sealed record adding nothing to the base id-based delete
 * command.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;

namespace NormeLin.HttpServices.Materials.Endpoints.Delete;

public sealed record DeleteMaterialCommandDto
    :
    BaseIdDeleteCommandDto
{

    public DeleteMaterialCommandDto()
        : base()
    {
    }
}
