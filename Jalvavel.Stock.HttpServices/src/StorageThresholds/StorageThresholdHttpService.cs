/*
 * Wraps a set of remote storage-threshold operations as typed async calls, each built from one
 * request DTO. Every method hands its DTO, an HTTP verb and a relative route to the inherited
 * CallEndpoint, awaits it and returns the Result as received, with no local checks or mapping.
 * Reads use Get and removals use Delete. Some routes carry a value taken from the DTO in the path,
 * while the same DTO is still passed along in full. The class keeps no state of its own beyond
 * what the constructor hands to the base.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using ObvaTec.Enums;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.Delete;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteByStockArticleIds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.DeleteItems;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetAll;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetById;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetByStockArticleIds;
using Jalvavel.Stock.HttpServices.StorageThresholds.Endpoints.GetTemplate;

namespace Jalvavel.Stock.HttpServices.StorageThresholds;

public class StorageThresholdHttpService : StockHttpService, IStorageThresholdHttpService
{
    /// <summary>
    /// Both dependencies go straight to the base type, and nothing is stored in this class.
    /// </summary>
    public StorageThresholdHttpService(IHttpService httpService, IUserContext userContext) :
        base(httpService, userContext)
    {
    }

    public async Task<Result<ItemsResponseDto<StorageThresholdDto>>> GetAll(
        GetAllStorageThresholdQueryDto query, CancellationToken cancellationToken)
    {
        var response = await CallEndpoint<GetAllStorageThresholdQueryDto, ItemsResponseDto<StorageThresholdDto>>(
            HttpMethodType.Get, $"GetAllStorageThreshold", query, cancellationToken);

        return response;
    }

    public async Task<Result<StorageThresholdDto>> GetById(
        GetStorageThresholdByIdQueryDto query, CancellationToken cancellationToken)
    {
        // The route ends with query.Id, so the Id must be set before calling, and the whole query
        // object is passed as well.
        var response = await CallEndpoint<GetStorageThresholdByIdQueryDto, StorageThresholdDto>(
            HttpMethodType.Get, $"GetStorageThresholdById/{query.Id}", query, cancellationToken);

        return response;
    }

    public async Task<Result<GetByStockArticleIdsResponseDto>> GetByStockArticleIds(GetByStockArticleIdsQueryDto query,
        CancellationToken cancellationToken)
    {
        // Despite the method name, only CompanyId goes into the path, so any article ids can
        // travel only within the query object passed with it.
        var response =
            await CallEndpoint<GetByStockArticleIdsQueryDto, GetByStockArticleIdsResponseDto>(HttpMethodType.Get,
                $"GetStorageThresholdByStockArticleIds/{query.CompanyId}", query, cancellationToken);

        return response;
    }

    public async Task<Result<TemplateResponseDto<DataStorageThresholdDto>>> GetTemplate(
        GetStorageThresholdTemplateQueryDto query, CancellationToken cancellationToken)
    {
        var response = await CallEndpoint<GetStorageThresholdTemplateQueryDto, TemplateResponseDto<
            DataStorageThresholdDto>>(HttpMethodType.Get, $"GetStorageThresholdTemplate", query, cancellationToken);

        return response;
    }

    public async Task<Result<DeleteResponseDto>> Delete(DeleteStorageThresholdCommandDto command,
        CancellationToken cancellationToken)
    {
        // This follows the same pattern as GetById, with command.Id forming the last route
        // segment.
        var response = await CallEndpoint<DeleteStorageThresholdCommandDto, DeleteResponseDto>(HttpMethodType.Delete,
            $"DeleteStorageThreshold/{command.Id}", command, cancellationToken);

        return response;
    }

    public async Task<Result<DeleteResponseDto>> DeleteByStockArticleIds(DeleteByStockArticleIdsQueryDto command,
        CancellationToken cancellationToken)
    {
        // This mirrors GetByStockArticleIds, with CompanyId in the route and the rest of the
        // selection carried only by the command object.
        var response =
            await CallEndpoint<DeleteByStockArticleIdsQueryDto, DeleteResponseDto>(HttpMethodType.Delete,
                $"DeleteStorageThresholdByStockArticleIds/{command.CompanyId}", command, cancellationToken);

        return response;
    }

    public async Task<Result<DeleteResponseDto>> DeleteItems(DeleteStorageThresholdsCommandDto command,
        CancellationToken cancellationToken)
    {
        // The route names no item, so the items to remove can only be given by the command object.
        var response = await CallEndpoint<DeleteStorageThresholdsCommandDto, DeleteResponseDto>(
            HttpMethodType.Delete,
            $"DeleteStorageThresholds", command, cancellationToken);

        return response;
    }
}
