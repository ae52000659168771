/*
 * Registers AutoMapper conversions between stock article database models and their HTTP DTOs, with
 * the additional-properties and expand-links types converting both ways through AsEnum, and
 * article data going into a StockArticleLink's Data and back out flattened.
 */
using AutoMapper;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.Services.DataBase.StockArticles;
using static Jalvavel.Stock.Services.DataBase.StockArticles.StockArticleLink;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using GarteVia.Core.SqlData.Dto;

namespace Jalvavel.Stock.Application.StockArticles.Mappers;
public class StockArticleDtoMapper : Profile
{
    public StockArticleDtoMapper()
    {
        // With this set, a null source collection maps to null instead of an empty collection.
        AllowNullCollections = true;

        CreateMap<AdditionalProperties, StockArticleAdditionalPropertiesDto>().ConvertUsing((src, ctx) => src.AsEnum<StockArticleAdditionalPropertiesDto>());
        CreateMap<StockArticleAdditionalPropertiesDto, AdditionalProperties>().ConvertUsing((src, ctx) => src.AsEnum<AdditionalProperties>());

        CreateMap<ExpandLinks, StockArticleExpandLinksDto>().ConvertUsing((src, ctx) => src.AsEnum<StockArticleExpandLinksDto>());
        CreateMap<StockArticleExpandLinksDto, ExpandLinks>().ConvertUsing((src, ctx) => src.AsEnum<ExpandLinks>());

        CreateMap<StockArticle, StockArticleDto>();
        CreateMap<StockArticleLink, StockArticleDto>()
            .IncludeMembers(model => model.Data)
            .ForMember(dto => dto.AdditionalProperties, opt =>
                opt.MapFrom(model => model.GetAllAdditionalProperties()));

        CreateMap<DataStockArticleDto, StockArticle>();
        CreateMap<DataStockArticleDto, StockArticleLink>()
            .ForMember(model => model.Data, opt =>
            {
                // The whole DTO is the source for Data, so its fields land on the nested model.
                opt.MapFrom(model => model);
            });
    }
}
