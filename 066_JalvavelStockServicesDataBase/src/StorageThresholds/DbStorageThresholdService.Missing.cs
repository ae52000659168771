using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Companies.Dto;
using NormeLin.HttpServices.Locations.Dto;
using NormeLin.HttpServices.Storages.Dto;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.StorageThresholds;

namespace Jalvavel.Stock.Services.DataBase.StorageThresholds;

/// <summary>
/// The preparation routine that both Prepare...ForAdd/ForUpdate call; its body did not come with the commit.
/// </summary>
public partial class DbStorageThresholdService
{
    private Result<PreparedEntity<StorageThresholdEntity>> PrepareStorageThresholdEntityFunctionality(
        StorageThreshold storageThresholdToPrepare, bool isForUpdate, int id,
        IReadOnlyList<StorageThresholdEntity>? existingStorageThresholdList,
        IReadOnlyDictionary<int, CompanyDto>? existingCompanyList, IReadOnlyDictionary<int, StorageDto>? existingStorageList,
        IReadOnlyDictionary<int, LocationDto>? existingLocationList, bool isStockArticleProfile, bool isStockArticlePlate)
        => throw new NotSupportedException("DbStorageThresholdService.PrepareStorageThresholdEntityFunctionality: its body did not come with the commit");
}
