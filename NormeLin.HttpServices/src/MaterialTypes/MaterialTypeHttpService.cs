/*
 * Wraps the MaterialType endpoints of a remote API as typed async calls. Each method picks an HTTP
 * verb and a route under api/MaterialType and chooses what to send as the payload. It hands these,
 * with the cancellation token, to the CallEndpoint helper inherited from DataHttpService, which is
 * built from the injected IHttpService and IUserContext. The methods keep no state of their own,
 * so they can be called in any order, and each returns the helper's Result as it was received.
 */
namespace NormeLin.HttpServices.MaterialTypes;

using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using GarteVia.Core.Context;

using Endpoints.Add;
using Endpoints.Delete;
using Endpoints.DeleteItems;
using Endpoints.GetAll;
using Endpoints.GetById;
using Endpoints.GetTemplate;
using Endpoints.SaveItems;
using Endpoints.Update;

using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Materials.Endpoints.GetByIds;
using ObvaTec.Enums;

using Dto;

/// <summary>
/// Service class for handling HTTP requests related to material types within the application.
/// </summary>
public class MaterialTypeHttpService(IHttpService httpService, IUserContext userContext) : DataHttpService(httpService, userContext), IMaterialTypeHttpService
{
	/// <inheritdoc />
	public async Task<Result<MaterialTypeDto>> Add(AddMaterialTypeCommandDto command, CancellationToken cancellationToken)
	{
		// Only command.Data is sent, and the response is read as MaterialTypeDto, a different type
		// from the DataMaterialTypeDto in the body.
		var result = await this.CallEndpoint<DataMaterialTypeDto, MaterialTypeDto>(HttpMethodType.Post, "api/MaterialType/Add", command.Data, cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<MaterialTypeDto>> Update(UpdateMaterialTypeCommandDto command, CancellationToken cancellationToken)
	{
		// The Id travels only in the route, so Id 7 gives api/MaterialType/Update/7, while the
		// body holds just command.Data, the same shape Add sends.
		var result = await this.CallEndpoint<DataMaterialTypeDto, MaterialTypeDto>
		(HttpMethodType.Put, $"api/MaterialType/Update/{command.Id}", command.Data, cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<DeleteResponseDto>> Delete(DeleteMaterialTypeCommandDto command, CancellationToken cancellationToken)
	{
		// The whole command goes out as the body even though its Id is already in the route,
		// unlike Update, which sends only command.Data.
		var result = await this.CallEndpoint<DeleteMaterialTypeCommandDto, DeleteResponseDto>(HttpMethodType.Delete, $"api/MaterialType/Delete/{command.Id}", command, cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<int>> Delete(DeleteMaterialTypesCommandDto command, CancellationToken cancellationToken)
	{
		// The bulk delete uses POST to DeleteItems rather than the DELETE verb used for a single
		// item, and its reply is read as a plain int instead of a DeleteResponseDto.
		var result = await this.CallEndpoint<DeleteMaterialTypesCommandDto, int>(HttpMethodType.Post, "api/MaterialType/DeleteItems", command, cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<ItemsResponseDto<MaterialTypeDto>>> GetAll(GetAllMaterialTypeQueryDto query, CancellationToken cancellationToken)
	{
		// The query object is handed to the helper as the payload even for GET, and how it is
		// encoded is left to CallEndpoint.
		var result = await this.CallEndpoint<GetAllMaterialTypeQueryDto, ItemsResponseDto<MaterialTypeDto>>(HttpMethodType.Get, "api/MaterialType/FetchAll", query, cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<MaterialTypeDto>> GetById(GetMaterialTypeByIdQueryDto query, CancellationToken cancellationToken)
	{
		// The Id appears in the route and again inside the query object passed as the payload.
		var result = await this.CallEndpoint<GetMaterialTypeByIdQueryDto, MaterialTypeDto>(
			HttpMethodType.Get,
			$"api/MaterialType/Fetch/{query.Id}",
			query,
			cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<IReadOnlyList<MaterialTypeDto>>> GetByIds(GetMaterialByIdsQueryDto query, CancellationToken cancellationToken)
	{
		// CompanyId and ExpandLinks are interpolated straight into the route text, so CompanyId 5
		// with ExpandLinks true yields api/MaterialType/FetchItems/CompanyId=5&ExpandLinks=True,
		// and only the Ids sequence goes as the POST body.
		var result = await this.CallEndpoint<IEnumerable<int>, IReadOnlyList<MaterialTypeDto>>
		(HttpMethodType.Post,
			$"api/MaterialType/FetchItems/CompanyId={query.CompanyId}&ExpandLinks={query.ExpandLinks}",
			query.Ids,
			cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<TemplateResponseDto<DataMaterialTypeDto>>> GetTemplate(GetMaterialTypeTemplateQueryDto query, CancellationToken cancellationToken)
	{
		// The template is typed on DataMaterialTypeDto, the same payload type that Add and Update
		// send.
		var result = await this.CallEndpoint<GetMaterialTypeTemplateQueryDto, TemplateResponseDto<DataMaterialTypeDto>>(HttpMethodType.Get, "api/MaterialType/GetTemplate", query, cancellationToken);

		return result;
	}

	/// <inheritdoc />
	public async Task<Result<IReadOnlyList<MaterialTypeDto>>> SaveMaterials(SaveMaterialTypesCommandDto command, CancellationToken cancellationToken)
	{
		// Unlike Add, the whole command goes out as the body, and the reply is read as a list of
		// MaterialTypeDto.
		var result = await this.CallEndpoint<SaveMaterialTypesCommandDto, IReadOnlyList<MaterialTypeDto>>(HttpMethodType.Post, "api/MaterialType/SaveItems", command, cancellationToken);

		// The Result is returned without being inspected, so any failure it carries reaches the
		// caller unchanged.
		return result;
	}
}
