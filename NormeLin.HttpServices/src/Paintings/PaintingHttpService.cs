/*
 * Maps each painting operation onto one HTTP call to a route under api/data/paintings, and leaves
 * sending the request and wrapping the reply in a Result to the inherited CallEndpoint and
 * GetByIdsAsync helpers. Reads use GET, creation uses POST, update uses PUT and removal uses
 * DELETE. Operations on a single painting put its id into the path, while Add and Update send only
 * the command's Data as the request value. The class holds no state of its own beyond what the
 * base constructor receives.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Paintings.Endpoints.Add;
using NormeLin.HttpServices.Paintings.Endpoints.Delete;
using NormeLin.HttpServices.Paintings.Endpoints.GetAll;
using NormeLin.HttpServices.Paintings.Endpoints.GetById;
using NormeLin.HttpServices.Paintings.Endpoints.GetByIds;
using NormeLin.HttpServices.Paintings.Endpoints.GetTemplate;
using NormeLin.HttpServices.Paintings.Endpoints.Update;
using ObvaTec.Enums;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NormeLin.HttpServices.Paintings
{
    public class PaintingHttpService : DataHttpService, IPaintingHttpService
    {
        /// <summary>
        /// Both dependencies go straight to the base class, which performs the calls.
        /// </summary>
        public PaintingHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext)
        {
        }

        public async Task<Result<ItemsResponseDto<PaintingDto>>> GetAll(GetAllPaintingQueryDto query, CancellationToken cancellationToken)
        {
            return await CallEndpoint<GetAllPaintingQueryDto, ItemsResponseDto<PaintingDto>>(HttpMethodType.Get, "api/data/paintings", query, cancellationToken);
        }

        public async Task<Result<PaintingDto>> GetById(GetPaintingByIdQueryDto query, CancellationToken cancellationToken)
        {
            // The id appears in the path, and the whole query is still passed as the request
            // argument.
            return await CallEndpoint<GetPaintingByIdQueryDto, PaintingDto>(HttpMethodType.Get, $"api/data/paintings/{query.Id}", query, cancellationToken);
        }

        public async Task<Result<IReadOnlyDictionary<int, PaintingDto>>> GetByIds(GetPaintingByIdsQueryDto query, CancellationToken cancellationToken)
        {
            // A null expand-link value yields a null entry rather than a missing key, because ?.
            // short-circuits the ToString call.
            var optionalParameters = new Dictionary<string, string>
            {
                {"paintingExpandLinks", query.PaintingExpandLinks?.ToString()},
                {"paintingToolingExpandLinks", query.PaintingToolingExpandLinks?.ToString()}
            };

            // The selector tells the helper which value of each painting, its Id, serves as the
            // key of the returned dictionary.
            return await GetByIdsAsync<PaintingDto>("api/data/paintings", query.Ids, painting => painting.Id, optionalParameters, cancellationToken);
        }

        public async Task<Result<TemplateResponseDto<DataPaintingDto>>> GetTemplate(GetPaintingTemplateQueryDto query, CancellationToken cancellationToken)
        {
            return await CallEndpoint<GetPaintingTemplateQueryDto, TemplateResponseDto<DataPaintingDto>>(HttpMethodType.Get, "api/data/paintings/template", query, cancellationToken);
        }

        public async Task<Result<PaintingDto>> Add(AddPaintingCommandDto command, CancellationToken cancellationToken)
        {
            // Only the Data payload is passed, so no other member of the command is part of the
            // request.
            return await CallEndpoint<DataPaintingDto, PaintingDto>(HttpMethodType.Post, "api/data/paintings", command.Data, cancellationToken);
        }

        public async Task<Result<PaintingDto>> Update(UpdatePaintingCommandDto command, CancellationToken cancellationToken)
        {
            // The id comes from the command and goes into the path, while Data is passed as the
            // request value.
            return await CallEndpoint<DataPaintingDto, PaintingDto>(HttpMethodType.Put, $"api/data/paintings/{command.Id}", command.Data, cancellationToken);
        }

        public async Task<Result<DeleteResponseDto>> Delete(DeletePaintingCommandDto command, CancellationToken cancellationToken)
        {
            // Unlike Add and Update, the whole command is passed as the request argument, besides
            // its Id being placed in the path.
            return await CallEndpoint<DeletePaintingCommandDto, DeleteResponseDto>(HttpMethodType.Delete, $"api/data/paintings/{command.Id}", command, cancellationToken);
        }
    }
}
