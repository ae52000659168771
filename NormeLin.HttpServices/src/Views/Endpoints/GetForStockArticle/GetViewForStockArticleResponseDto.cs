/*
 * Response payload holding stock article values keyed by integer, each wrapped in
 * AdditionalPropertiesDto.
 */
using System.Collections.Generic;
using GarteVia.Core.SqlData.Dto;

namespace NormeLin.HttpServices.Views.Endpoints.GetForStockArticle;

public readonly record struct GetViewForStockArticleResponseDto(IReadOnlyDictionary<int, AdditionalPropertiesDto<GetViewForStockArticleValueDto>> StockArticles);
