/*
 * Query record for fetching several products by a sequence of integer ids through the shared
 * get-by-ids base.
 */
namespace NormeLin.HttpServices.Products.Endpoints.GetByIds;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using global::AutoMapper;

using Microsoft.AspNetCore.Http;

using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
using NormeLin.HttpServices.Products.Dto;
using ObvaTec;

public sealed record GetProductByIdsQueryDto(IEnumerable<int> Ids) : BaseGetByIdsQueryDto<ProductDto>(Ids) {
	/// <summary>
	/// The default sequence is not empty: it holds one id, 0.
	/// </summary>
	public GetProductByIdsQueryDto() : this(Ids: new List<int> { 0 }) {
	}
}
