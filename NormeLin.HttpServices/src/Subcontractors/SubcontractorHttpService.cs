/*
 * Typed client for a subcontractor resource. Each method pairs one operation with an HTTP verb and
 * a relative path under "Subcontractors". It then passes the verb, path, payload and cancellation
 * token to the inherited CallEndpoint, whose typed Result it returns. Identifiers travel in the
 * path, and Add and Update send only their Data part.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetAll;
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.Add;
using NormeLin.HttpServices.Subcontractors.Endpoints.Update;
using NormeLin.HttpServices.Subcontractors.Endpoints.Delete;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetById;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetTemplate;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Subcontractors;

/// <summary>
/// Declares no fields of its own, so every call depends only on its arguments and what the base
/// class holds.
/// </summary>
public class SubcontractorHttpService : DataHttpService, ISubcontractorHttpService
{
    /// <summary>
    /// Passes both dependencies to the base unchanged and adds nothing.
    /// </summary>
    public SubcontractorHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext)
    {
    }

    /// <summary>
    /// The path is fixed, so any filtering carried by the query object reaches the endpoint only
    /// through the payload handed to CallEndpoint.
    /// </summary>
    public async Task<Result<ItemsResponseDto<SubcontractorDto>>> GetAll(GetAllSubcontractorQueryDto query,
        CancellationToken cancellationToken = default)
        => await CallEndpoint<GetAllSubcontractorQueryDto, ItemsResponseDto<SubcontractorDto>>(HttpMethodType.Get,
            "Subcontractors", query, cancellationToken);

    /// <summary>
    /// The Id is formatted into the path, so Id 42 gives "Subcontractors/42", and the same query
    /// object is still passed as the payload.
    /// </summary>
    public async Task<Result<SubcontractorDto>> GetById(GetSubcontractorByIdQueryDto query,
        CancellationToken cancellationToken = default)
        => await CallEndpoint<GetSubcontractorByIdQueryDto, SubcontractorDto>(HttpMethodType.Get,
            $"Subcontractors/{query.Id}", query, cancellationToken);

    /// <summary>
    /// The name is escaped before it is placed into the path, so a name containing '/', '?'
    /// or '#' stays one segment rather than changing the route or the query.
    /// </summary>
    public async Task<Result<GetSubcontractorByNameResponseDto>> GetByName(GetSubcontractorByNameQueryDto query,
        CancellationToken cancellationToken = default)
        => await CallEndpoint<GetSubcontractorByNameQueryDto, GetSubcontractorByNameResponseDto>(HttpMethodType.Get,
            $"Subcontractors/ByName/{Uri.EscapeDataString(query.Name)}", query, cancellationToken);
    

    /// <summary>
    /// Returns a template of DataSubcontractorDto, the same type that Add and Update send as their
    /// payload.
    /// </summary>
    public async Task<Result<TemplateResponseDto<DataSubcontractorDto>>> GetTemplate(
        GetSubcontractorTemplateQueryDto query, CancellationToken cancellationToken = default)
        => await CallEndpoint<GetSubcontractorTemplateQueryDto, TemplateResponseDto<DataSubcontractorDto>>(HttpMethodType.Get,
            "Subcontractors/Template", query, cancellationToken);

    /// <summary>
    /// Posts to the collection path and sends command.Data, not the whole command.
    /// </summary>
    public async Task<Result<SubcontractorDto>> Add(AddSubcontractorCommandDto command, CancellationToken cancellationToken = default)
        => await CallEndpoint<DataSubcontractorDto, SubcontractorDto>(HttpMethodType.Post,
            $"Subcontractors", command.Data, cancellationToken);

    /// <summary>
    /// Puts the Id in the path and sends only Data as the payload, with the same payload type as
    /// Add.
    /// </summary>
    public async Task<Result<SubcontractorDto>> Update(UpdateSubcontractorCommandDto command, CancellationToken cancellationToken = default)
        => await CallEndpoint<DataSubcontractorDto, SubcontractorDto>(HttpMethodType.Put,
            $"Subcontractors/{command.Id}", command.Data, cancellationToken);

    /// <summary>
    /// Unlike Add and Update, this sends the whole command as the payload, even though its Id is
    /// already in the path.
    /// </summary>
    public async Task<Result<DeleteResponseDto>> Delete(DeleteSubcontractorCommandDto command, CancellationToken cancellationToken = default)
        => await CallEndpoint<DeleteSubcontractorCommandDto, DeleteResponseDto>(HttpMethodType.Delete,
            $"Subcontractors/{command.Id}", command, cancellationToken);
}
