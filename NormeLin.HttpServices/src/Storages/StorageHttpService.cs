/*
 * Wraps each storage query and command as an HTTP call against routes built from the base class's
 * ApiData prefix, returning the base helpers' Result values. Every route's last fixed segment is
 * the DTO type's name from nameof, so renaming a DTO class changes the URL it calls. Reads use
 * GET, Add uses POST, Update uses PUT and Delete uses DELETE.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.Messaging;
using GarteVia.Core.Context;
using GarteVia.Core.Services.Http;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Storages.Dto;
using NormeLin.HttpServices.Storages.Endpoints.Add;
using NormeLin.HttpServices.Storages.Endpoints.Delete;
using NormeLin.HttpServices.Storages.Endpoints.GetAll;
using NormeLin.HttpServices.Storages.Endpoints.GetById;
using NormeLin.HttpServices.Storages.Endpoints.GetByIds;
using NormeLin.HttpServices.Storages.Endpoints.GetTemplate;
using NormeLin.HttpServices.Storages.Endpoints.Update;
using ObvaTec.Enums;

namespace NormeLin.HttpServices.Storages;

public class StorageHttpService : DataHttpService, IStorageHttpService
{
	/// <summary>
	/// Both dependencies go straight to DataHttpService, which owns the calls that every method
	/// here makes.
	/// </summary>
	public StorageHttpService(IHttpService httpService, IUserContext userContext) : base(httpService, userContext) { }

	// --- GET
	public async Task<Result<ItemsResponseDto<StorageDto>>> GetAll(
		GetAllStorageQueryDto query, CancellationToken cancellationToken = default)
	{
		// nameof is evaluated at compile time, so this route segment follows the DTO's class name
		// exactly.
		const string EndPoint = nameof(GetAllStorageQueryDto);
		return await CallEndpoint<GetAllStorageQueryDto, ItemsResponseDto<StorageDto>>(HttpMethodType.Get, $"{ApiData}/{EndPoint}", query, cancellationToken);
	}
	public async Task<Result<StorageDto>> GetById(
		GetStorageByIdQueryDto query, CancellationToken cancellationToken = default)
	{
		const string EndPoint = nameof(GetStorageByIdQueryDto);
		// The id goes into the path as well as being passed as the query, so Id 7 yields
		// "{ApiData}/GetStorageByIdQueryDto/7".
		return await CallEndpoint<GetStorageByIdQueryDto, StorageDto>(HttpMethodType.Get, $"{ApiData}/{EndPoint}/{query.Id}", query, cancellationToken);
	}

	public async Task<Result<IReadOnlyDictionary<int, StorageDto>>> GetByIds(
		GetStorageByIdsQueryDto query, CancellationToken cancellationToken = default)
	{
		const string EndPoint = nameof(GetStorageByIdsQueryDto);
		// Only the id list is handed on, and each returned StorageDto is keyed by its Id to form
		// the dictionary.
		return await GetByIdsAsync<StorageDto>($"{ApiData}/{EndPoint}", query.Ids, u => u.Id, cancellationToken: cancellationToken);
	}

	public async Task<Result<TemplateResponseDto<DataStorageDto>>> GetTemplate(
		GetStorageTemplateQueryDto query, CancellationToken cancellationToken = default)
	{
		const string EndPoint = nameof(GetStorageTemplateQueryDto);
		return await CallEndpoint<GetStorageTemplateQueryDto, TemplateResponseDto<DataStorageDto>>(HttpMethodType.Get, $"{ApiData}/{EndPoint}", query, cancellationToken);
	}

	// --- COMMANDS
	public async Task<Result<StorageDto>> Add(
		AddStorageCommandDto command, CancellationToken cancellationToken = default)
	{
		const string EndPoint = nameof(AddStorageCommandDto);
		// Only the Data payload is sent, not the whole command object.
		return await CallEndpoint<DataStorageDto, StorageDto>(HttpMethodType.Post, $"{ApiData}/{EndPoint}", command.Data, cancellationToken);
	}

	public async Task<Result<StorageDto>> Update(
		UpdateStorageCommandDto command, CancellationToken cancellationToken = default)
	{
		const string EndPoint = nameof(UpdateStorageCommandDto);
		// The id travels in the path while the body carries only the Data payload.
		return await CallEndpoint<DataStorageDto, StorageDto>(HttpMethodType.Put, $"{ApiData}/{EndPoint}/{command.Id}", command.Data, cancellationToken);
	}

	public async Task<Result<DeleteResponseDto>> Delete(
		DeleteStorageCommandDto command, CancellationToken cancellationToken = default)
	{
		const string EndPoint = nameof(DeleteStorageCommandDto);
		// Unlike Add and Update, the full command is passed as well as its Id in the path.
		return await CallEndpoint<DeleteStorageCommandDto, DeleteResponseDto>(HttpMethodType.Delete, $"{ApiData}/{EndPoint}/{command.Id}", command, cancellationToken);
	}
}
