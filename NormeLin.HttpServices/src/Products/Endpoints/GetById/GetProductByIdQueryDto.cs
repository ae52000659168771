/*
 * Query record for fetching one product by its integer id, with ProductDto as the result type
 * given to the shared get-by-id base.
 */
namespace NormeLin.HttpServices.Products.Endpoints.GetById;

using System.ComponentModel.DataAnnotations;

using AutoMapper;

using Microsoft.AspNetCore.Http;

using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Endpoints.GetItemById;
using NormeLin.HttpServices.Products.Dto;
using ObvaTec;

public sealed record GetProductByIdQueryDto(int Id) : BaseGetByIdQueryDto<ProductDto>(Id) {
	/// <summary>
	/// The parameterless form sets the id to 0.
	/// </summary>
	public GetProductByIdQueryDto() : this(Id: 0) {
	}
}
