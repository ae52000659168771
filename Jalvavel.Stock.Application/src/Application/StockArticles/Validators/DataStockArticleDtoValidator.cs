/*
 * Validates a DataStockArticleDto by applying the injected shared stock-article validator to the
 * whole object through SetDataRules.
 */
using GarteVia.Core.SqlData.Dto;
using GarteVia.Core.SqlData.Extensions.Data;
using Jalvavel.Stock.HttpServices.StockArticles.Dto;
using Jalvavel.Stock.HttpServices.StorageThresholds.Dto;
using Jalvavel.Stock.StockArticles;
using FluentValidation;

namespace Jalvavel.Stock.Application.StockArticles.Validators;

public class DataStockArticleDtoValidator : AbstractValidator<DataStockArticleDto>
{
  public DataStockArticleDtoValidator(IValidator<IStockArticleShared> sharedValidator, ISaveIdDtoValidator<DataStorageThresholdDto> saveIdStorageThresholdValidator)
  {
    RuleFor(x => x).SetDataRules(sharedValidator);
    // Each element of Thresholds is checked on its own with the storage threshold save-id
    // validator, so one bad threshold fails the whole DTO.
    RuleForEach(x => x.Thresholds).SetDataRules(saveIdStorageThresholdValidator);
  }
}
