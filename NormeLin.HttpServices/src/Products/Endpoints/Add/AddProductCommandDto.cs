/*
 * Request record for adding a product; it passes the product data to the shared add-command base,
 * typed on the product DTOs.
 */
namespace NormeLin.HttpServices.Products.Endpoints.Add;

using System.ComponentModel.DataAnnotations;

using AutoMapper;

using Microsoft.AspNetCore.Http;

using GarteVia.Core.SqlData.Endpoints.Add;
using NormeLin.HttpServices.Products.Dto;
using ObvaTec;

public sealed record AddProductCommandDto(DataProductDto Data) : BaseAddCommandDto<ProductDto, DataProductDto>(Data) {
	/// <summary>
	/// The parameterless form starts with a new, empty product data object instead of null.
	/// </summary>
	public AddProductCommandDto() : this(Data: new()) {
	}
}
