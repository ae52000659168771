/*
 * Maps each supplier operation onto one request to a relative "suppliers" route and hands the
 * sending, and the Result wrapping, to the inherited CallEndpoint. The read methods and Delete
 * pass their whole query or command object as the payload, while Add and Update pass only the
 * command's Data. Routes that target a single supplier carry its Id in the path.
 */
using GarteVia.Core.Context;
using GarteVia.Core.Services.Http;
using ObvaTec.Enums;
using NormeLin.HttpServices.Suppliers.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.GetById;
using NormeLin.HttpServices.Suppliers.Endpoints.GetAll;
using NormeLin.HttpServices.Suppliers.Endpoints.GetByName;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Suppliers.Endpoints.Add;
using NormeLin.HttpServices.Suppliers.Endpoints.Delete;
using NormeLin.HttpServices.Suppliers.Endpoints.Update;
using GarteVia.Core.Messaging;
using System.Threading;
using System.Threading.Tasks;
using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Suppliers.Endpoints.GetTemplate;

namespace NormeLin.HttpServices.Suppliers;

/// <summary>
/// Service HTTP pour la gestion des fournisseurs
/// </summary>
public class SupplierHttpService : DataHttpService, ISupplierHttpService
{
	/// <summary>
	/// Both dependencies go straight to the base constructor, and this class declares no state of
	/// its own.
	/// </summary>
	public SupplierHttpService(IHttpService httpService, IUserContext userContext)
		: base(httpService, userContext)
	{
	}

	public async Task<Result<ItemsResponseDto<SupplierDto>>> GetAll(
		GetAllSupplierQueryDto query,
		CancellationToken cancellationToken = default)
	
		=> await CallEndpoint<GetAllSupplierQueryDto, ItemsResponseDto<SupplierDto>>(
			HttpMethodType.Get,
			$"suppliers",
			query,
			cancellationToken: cancellationToken);

	/// <summary>
	/// The Id forms the path, so Id 42 gives suppliers/42, and the whole query is still passed to
	/// CallEndpoint.
	/// </summary>
	public async Task<Result<SupplierDto>> GetById(
		GetSupplierByIdQueryDto query,
		CancellationToken cancellationToken = default)
	
		=> await CallEndpoint<GetSupplierByIdQueryDto, SupplierDto>(
			HttpMethodType.Get,
			$"suppliers/{query.Id}",
			query,
			cancellationToken: cancellationToken);

	/// <summary>
	/// The name is percent-escaped so that characters such as a slash or a space stay inside one
	/// path segment: "A/B Co" becomes suppliers/by-name/A%2FB%20Co. Uri.EscapeDataString throws on
	/// a null Name.
	/// </summary>
	public async Task<Result<GetSupplierByNameResponseDto>> GetByName(
		GetSupplierByNameQueryDto query,
		CancellationToken cancellationToken = default)
	
		=> await CallEndpoint<GetSupplierByNameQueryDto, GetSupplierByNameResponseDto>(
			HttpMethodType.Get,
			"suppliers/by-name/" + Uri.EscapeDataString(query.Name),
			query,
			cancellationToken: cancellationToken);

	/// <summary>
	/// Only command.Data is passed as the payload of the POST, so other members of the command are
	/// not sent.
	/// </summary>
	public async Task<Result<SupplierDto>> Add(
		AddSupplierCommandDto command,
		CancellationToken cancellationToken = default)
	
		=> await CallEndpoint<DataSupplierDto, SupplierDto>(
			HttpMethodType.Post,
			$"suppliers",
			command.Data,
			cancellationToken: cancellationToken);

	/// <summary>
	/// The Id goes only into the PATCH route, and Data is the payload, which is the same
	/// DataSupplierDto shape that Add sends.
	/// </summary>
	public async Task<Result<SupplierDto>> Update(
		UpdateSupplierCommandDto command,
		CancellationToken cancellationToken = default)
	
		=> await CallEndpoint<DataSupplierDto, SupplierDto>(
			HttpMethodType.Patch,
			$"suppliers/{command.Id}",
			command.Data,
			cancellationToken: cancellationToken);

	/// <summary>
	/// Unlike Add and Update, the full command is passed, and its Id also forms the path.
	/// </summary>
	public async Task<Result<DeleteResponseDto>> Delete(
		DeleteSupplierCommandDto command,
		CancellationToken cancellationToken = default)
	
		=> await CallEndpoint<DeleteSupplierCommandDto, DeleteResponseDto>(
			HttpMethodType.Delete,
			$"suppliers/{command.Id}",
			command,
			cancellationToken: cancellationToken);
	
	/// <summary>
	/// Returns a blank DataSupplierDto, the same shape that Add and Update send.
	/// </summary>
	public async Task<Result<TemplateResponseDto<DataSupplierDto>>> GetTemplate(
		GetSupplierTemplateQueryDto query,
		CancellationToken cancellationToken = default)
	
		=> await CallEndpoint<GetSupplierTemplateQueryDto, TemplateResponseDto<DataSupplierDto>>(
			HttpMethodType.Get,
			"suppliers/template",
			query,
			cancellationToken);
}
