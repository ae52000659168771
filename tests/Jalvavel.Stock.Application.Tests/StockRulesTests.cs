using System.Linq;
using AutoMapper;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StockArticles.Mappers;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Xunit;

namespace JalvavelStockApplicationTests
{
    public class StockRulesTests
    {
        [Fact]
        public void Threshold_PostedWithMinimumAboveMaximumOrWithoutLimits_IsRefused()
        {
            var validator = new StorageThresholdSharedValidator();

            var valid = validator.Validate(new DataStorageThresholdDto(null, 3, 1000, 0, 50, 200));
            var reversed = validator.Validate(new DataStorageThresholdDto(null, 3, 1000, 0, 200, 50));
            var noLimits = validator.Validate(new DataStorageThresholdDto(null, 3, 1000, 0, null, null));

            Assert.True(valid.IsValid);
            Assert.Equal(new[] { "The minimum must not be greater than the maximum." }, reversed.Errors.Select(e => e.ErrorMessage));
            Assert.Equal(new[] { "A threshold must have a minimum, a maximum or both." }, noLimits.Errors.Select(e => e.ErrorMessage));
        }

        [Fact]
        public void IsUsed_UsedTypeMapsToTheDtoMemberOfTheSameName()
        {
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile<StockArticleUsedTypeDtoMapper>()).CreateMapper();

            Assert.Equal(StockArticleUsedTypeDto.HasMovementWithPrice, mapper.Map<StockArticleUsedTypeDto>(StockArticleUsedType.HasMovementWithPrice));
            Assert.Equal(StockArticleUsedType.NotUsed, mapper.Map<StockArticleUsedType>(StockArticleUsedTypeDto.NotUsed));
        }
    }
}
