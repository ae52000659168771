/*
 * Query record for listing products, with an optional status filter read from the query string and
 * ProductDto as the item type.
 */
namespace NormeLin.HttpServices.Products.Endpoints.GetAll;

using System.ComponentModel;

using global::AutoMapper;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

using GarteVia.Core.SqlData.Endpoints.GetAllItems;
using NormeLin.HttpServices.Products.Dto;
using ObvaTec;

/// <summary>
/// The status binds from the query key productStatus, so leaving that key out gives null.
/// </summary>
public sealed record GetAllProductQueryDto(
	[FromQuery(Name = "productStatus")]
	[Description("Product status")]
	ProductStatusDto? ProductStatus) : IGetItemsQuery<ProductDto> {
	/// <summary>
	/// The parameterless form leaves the status null.
	/// </summary>
	public GetAllProductQueryDto() : this(ProductStatus: null) {
	}
}
