/*
 * Declares the asynchronous supplier operations of an HTTP client, with the same method set and
 * shapes as the subcontractor contract: reads, writes, a template request and a lookup by name. It
 * inherits no other interface. Every method takes one query or command DTO and an optional
 * cancellation token, and returns a Result around its payload.
 */
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.Add;
using NormeLin.HttpServices.Suppliers.Endpoints.Delete;
using NormeLin.HttpServices.Suppliers.Endpoints.GetAll;
using NormeLin.HttpServices.Suppliers.Endpoints.GetById;
using NormeLin.HttpServices.Suppliers.Endpoints.GetByName;
using NormeLin.HttpServices.Suppliers.Endpoints.GetTemplate;
using NormeLin.HttpServices.Suppliers.Endpoints.Update;

namespace NormeLin.HttpServices.Suppliers;

public interface ISupplierHttpService
{
    Task<Result<ItemsResponseDto<SupplierDto>>> GetAll(
        GetAllSupplierQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<SupplierDto>> GetById(
        GetSupplierByIdQueryDto query,
        CancellationToken cancellationToken = default
    );

    Task<Result<SupplierDto>> Add(
        AddSupplierCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<SupplierDto>> Update(
        UpdateSupplierCommandDto command,
        CancellationToken cancellationToken = default
    );

    Task<Result<DeleteResponseDto>> Delete(
        DeleteSupplierCommandDto command,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// The template comes back as the generic TemplateResponseDto over DataSupplierDto, not as a
    /// supplier-specific type.
    /// </summary>
    Task<Result<TemplateResponseDto<DataSupplierDto>>> GetTemplate(
        GetSupplierTemplateQueryDto query,
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Name lookup returns a dedicated response DTO rather than a SupplierDto.
    /// </summary>
    Task<Result<GetSupplierByNameResponseDto>> GetByName(
        GetSupplierByNameQueryDto query,
        CancellationToken cancellationToken = default
    );
}
