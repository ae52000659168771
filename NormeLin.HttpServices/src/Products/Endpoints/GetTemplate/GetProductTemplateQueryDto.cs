/*
 * Query record with no members that asks for a product template, typed to return product data.
 */
namespace NormeLin.HttpServices.Products.Endpoints.GetTemplate;

using AutoMapper;

using GarteVia.Core.SqlData.Endpoints.GetTemplate;
using NormeLin.HttpServices.Products.Dto;

	public sealed record GetProductTemplateQueryDto : ITemplateQuery<DataProductDto> {
	}
