/*
 * Declares the asynchronous subcontractor operations of an HTTP client, covering reads, writes, a
 * template request and a lookup by name. Unlike the profile, storage and treatment contracts, it
 * inherits no other interface. Each method takes one query or command DTO plus an optional
 * cancellation token and returns a Result around its payload.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Subcontractors.Dto;
using NormeLin.HttpServices.Subcontractors.Endpoints.Add;
using NormeLin.HttpServices.Subcontractors.Endpoints.Delete;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetAll;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetById;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetByName;
using NormeLin.HttpServices.Subcontractors.Endpoints.GetTemplate;
using NormeLin.HttpServices.Subcontractors.Endpoints.Update;

namespace NormeLin.HttpServices.Subcontractors;

public interface ISubcontractorHttpService
{
    Task<Result<ItemsResponseDto<SubcontractorDto>>> GetAll(
        GetAllSubcontractorQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<SubcontractorDto>> GetById(
        GetSubcontractorByIdQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<SubcontractorDto>> Add(
        AddSubcontractorCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<SubcontractorDto>> Update(
        UpdateSubcontractorCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<DeleteResponseDto>> Delete(
        DeleteSubcontractorCommandDto command,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// The template is the generic TemplateResponseDto over DataSubcontractorDto, the same shape
    /// the supplier and storage contracts use.
    /// </summary>
    Task<Result<TemplateResponseDto<DataSubcontractorDto>>> GetTemplate(
        GetSubcontractorTemplateQueryDto query,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Name lookup has its own response DTO instead of a SubcontractorDto, so its result shape is
    /// defined separately from the other reads.
    /// </summary>
    Task<Result<GetSubcontractorByNameResponseDto>> GetByName(
        GetSubcontractorByNameQueryDto query,
        CancellationToken cancellationToken = default
    );
}
