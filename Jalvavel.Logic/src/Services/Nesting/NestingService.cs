/*
 * Service layer for nesting data: most methods pass their arguments to the nesting repository and
 * turn its results into DTOs with the mapper classes, or turn DTOs into POCOs before a write. The
 * plate offcut search can instead go through the stock management service, taking the first
 * matching stock level and overwriting its offcut's ids, size and weight from that stock level.
 * Nesting bars asked for with project data get project and contract ids added after the repository
 * read, through a cut-part lookup. Create and update methods map to POCOs, hand those to the
 * repository, then map the same objects back to DTOs. The result therefore carries any values the
 * repository sets on them.
 */
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Mappers;
using Jalvavel.Logic.Repositories;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Mappers.Nesting;
using ZalneBex.Enums.ProjectManager;
using Jalvavel.Logic.Objects.Nesting;
using Jalvavel.Logic.Repositories.Nesting;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Services.Nesting;

internal class NestingService : ServiceBase, INestingService
{
    private readonly INestingRepository nestingRepository;
    /// <summary>
    /// Lazy, so the stock management service is only created when GetPlateOffcuts runs with
    /// searchInStockLevel true, the only place that reads Value.
    /// </summary>
    private readonly Lazy<IStockManagementService> stockManagementService;

    public NestingService(INestingRepository nestingRepository, Lazy<IStockManagementService> stockManagementService)
    {
        this.nestingRepository = nestingRepository;
        this.stockManagementService = stockManagementService;
    }

    public List<INestingDto> GetNestings(int companyId, int fabjobId, ProjectStatusFilter projectStatusFilter)
    {
        var nestingLists = nestingRepository.GetNestings(companyId, fabjobId, projectStatusFilter);

        return NestingMapper.NestingListToNestingListDto(nestingLists);
    }

    /// <summary>
    /// The mapper builds the dictionary from the repository rows, so the choice of key and the
    /// handling of duplicates are decided there.
    /// </summary>
    public Dictionary<int, INestingDto> GetNestingByIdsAsDictionary(HashSet<int> nesIds)
    {
        var POCOs = nestingRepository.GetNestingByIds(nesIds);
        return NestingMapper.ToDtoDictionary(POCOs);
    }

    /// <summary>
    /// With searchInStockLevel false, only company, profile, material, treatment, length and width
    /// reach the repository; storage, location, tracking number and date are ignored. With true,
    /// only the first stock level is used, and only when it refers to an offcut id above zero.
    /// Otherwise the list stays null and whatever the mapper makes of null is returned.
    /// </summary>
    public List<IPlateOffcutDto> GetPlateOffcuts(int companyId, int profileId, int materialId, int treatmentId, double length, double width, bool searchInStockLevel = false, int storageId = -1, int locationId = -1, string trackingNumber = null, DateTime? dateTime = null)
    {
        PlateOffcutList plateOffcutList = null;
        if (searchInStockLevel)
        {
            // A null dateTime falls back to the current local time for the stock level search.
            var stockLevelDtos = stockManagementService.Value.GetStockLevels(new StockLevelFilterDto(){CompanyId = companyId,ProfileId = profileId,MaterialId = materialId,StorageId = storageId, LocationId = locationId, Length = length, Width = width, TreatmentId = treatmentId, TrackingNumber = trackingNumber, DateTime = dateTime ?? DateTime.Now, WithProfiles = true});
            // The pattern "is > 0" is false for a null id, so stock levels without an offcut fall
            // through to the final return with a null list.
            if(stockLevelDtos != null && stockLevelDtos.Any() && stockLevelDtos[0].PlateOffcutId is > 0)
            {
                // Weight is computed once from the stock article and the stock level's own length
                // and width. It then replaces the offcut's weight in both branches below.
                var weight = HelperStock.GetStockArticleWeight(stockLevelDtos[0].StockArticle, stockLevelDtos[0].Length, stockLevelDtos[0].Width);
                // When the stock level has no offcut object attached, the offcut is loaded by id.
                // If none comes back, the null list is mapped and returned.
                if (stockLevelDtos[0].PlateOffcut == null)
                {
                    var offcuts = nestingRepository.GetPlateOffcutsByIds(new HashSet<int> { stockLevelDtos[0].PlateOffcutId.Value });
                    if(offcuts == null || !offcuts.Any()) { return PlateOffcutMapper.ToDto.PlateOffcutList(plateOffcutList); }
                    var offcut = offcuts[0];
                    var sa = stockLevelDtos[0].StockArticle;
                    // A null stock article leaves profile, material and treatment at 0.
                    offcut.ProfileId = sa?.ProfileId ?? default;
                    offcut.MaterialId = sa?.MaterialId ?? default;
                    offcut.TreatmentId = sa?.TreatmentId ?? default;
                    offcut.Width = stockLevelDtos[0].Width;
                    offcut.Length = stockLevelDtos[0].Length;
                    offcut.Weight = weight;
                    // This branch still goes through the mapper at the end of the method, unlike
                    // the else branch.
                    plateOffcutList = new PlateOffcutList() { offcut };
                }
                else
                {
                    // Same overwrite as above, applied to the offcut attached to the stock level.
                    // It is returned directly as an IPlateOffcutDto without calling the mapper.
                    var offcut = stockLevelDtos[0].PlateOffcut;
                    var sa = stockLevelDtos[0].StockArticle;
                    offcut.ProfileId = sa?.ProfileId ?? default;
                    offcut.MaterialId = sa?.MaterialId ?? default;
                    offcut.TreatmentId = sa?.TreatmentId ?? default;
                    offcut.Width = stockLevelDtos[0].Width;
                    offcut.Length = stockLevelDtos[0].Length;
                    offcut.Weight = weight;
                    return new List<IPlateOffcutDto>() { offcut };
                }
            }
        }
        else
        {
            plateOffcutList = nestingRepository.GetPlateOffcuts(companyId, profileId, materialId, treatmentId, length, width);
        }

        return PlateOffcutMapper.ToDto.PlateOffcutList(plateOffcutList);
    }

    public  List<IPlateOffcutDto> GetPlateOffcutByNames(int cpyId,  HashSet<string>names)
    {
        var plateOffcuts = nestingRepository.GetPlateOffcutByNames(cpyId, names);
        // A null repository result becomes an empty list rather than null. The lookups by id, by
        // bar and by availability below follow the same pattern.
        return plateOffcuts?.Select(x => PlateOffcutMapper.ToDto.PlateOffcut(x)).ToList<IPlateOffcutDto>() ?? new List<IPlateOffcutDto>();
    }

    public List<IPlateOffcutDto> GetPlateOffcutsByIds(HashSet<int> plateOffcutIdList)
    {
        var plateOffcutList = nestingRepository.GetPlateOffcutsByIds(plateOffcutIdList);
        return plateOffcutList?.Select(x => PlateOffcutMapper.ToDto.PlateOffcut(x)).ToList<IPlateOffcutDto>() ?? new List<IPlateOffcutDto>();
    }

    public Dictionary<int, IPlateOffcutDto> GetPlateOffcutsByIdsDictionary(
        HashSet<int> plateOffcutIdList)
    {
        var returnDictionary = new Dictionary<int, IPlateOffcutDto>();
        // A null or empty id set returns an empty dictionary without a repository call.
        if (plateOffcutIdList != null && plateOffcutIdList.Any())
        {
            var plateOffcutList = nestingRepository.GetPlateOffcutsByIds(plateOffcutIdList);
            if (plateOffcutList != null && plateOffcutList.Any())
            {
                foreach (var poc in plateOffcutList)
                {
                    // Dictionary.Add throws ArgumentException if the repository returns two
                    // offcuts with the same Id.
                    returnDictionary.Add(poc.Id, PlateOffcutMapper.ToDto.PlateOffcut(poc));
                }
            }
        }

        return returnDictionary;
    }

    public List<IPlateOffcutDto> GetPlateOffcutsForBarId(int barId)
    {
        var plateOffcutList = nestingRepository.GetPlateOffcutsForBarId(barId);
        return plateOffcutList?.Select(x => PlateOffcutMapper.ToDto.PlateOffcut(x)).ToList<IPlateOffcutDto>() ?? new List<IPlateOffcutDto>();
    }

    public void DecrementPlateOffcutQuantities(int plateOffcutId)
    {
        nestingRepository.DecrementPlateOffcutQuantities(plateOffcutId);
    }

    public List<IPlateOffcutDto> GetAvailablePlateOffcuts(DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int treatmentId)
    {
        var plateOffcutList = nestingRepository.GetAvailablePlateOffcuts(dateTime, profileId, materialId, storageId, locationId, length, width, treatmentId);
        return plateOffcutList?.Select(x => PlateOffcutMapper.ToDto.PlateOffcut(x)).ToList<IPlateOffcutDto>() ?? new List<IPlateOffcutDto>();
    }

    public double? GetPlateOffcutWeight(int? idPlateOffcut)
    {
        return nestingRepository.GetPlateOffcutWeight(idPlateOffcut);
    }

    public List<PlateOffcutDto> UpdatePlateOffcuts(List<IPlateOffcutDto> plateOffcutsDto)
    {
        // A null input list makes Select throw ArgumentNullException before anything is written.
        var plateOffcuts = plateOffcutsDto.Select(x => PlateOffcutMapper.ToPoco.PlateOffcutDto(x)).ToList();
        UpdatePlateOffcutsPOCO(plateOffcuts);
        // Mapping back the same POCOs that were written means the result shows the state after
        // UpdatePlateOffcutsPOCO, not the input DTOs.
        return plateOffcuts.Select(x => PlateOffcutMapper.ToDto.PlateOffcut(x)).ToList();
    }

    public void UpdatePlateOffcutsPOCO(List<IPlateOffcut> plateOffcuts)
    {
        nestingRepository.UpdatePlateOffcuts(plateOffcuts);
    }

    public List<INeststk> GetNestingStocksByPlateOffcutPOCO(int plateOffcutId)
    {
        return nestingRepository.GetNestingStocksByPlateOffcut(plateOffcutId);
    }

    public INestBarDto CreateNestingBar(INestBarDto nestingBar)
    {
        var nestingBarPOCO = NestBarMapper.ToPoco.NestBarDto(nestingBar);
        nestingRepository.CreateNestingBar(nestingBarPOCO);
        return NestBarMapper.ToDto.NestBar(nestingBarPOCO);
    }

    public List<INestBarDto> GetNestingBarsByNesIds(IEnumerable<int> nestingIds, bool withProject)
    {
        return NestBarMapper.ToDto.NestBarList(GetNestingBarsByNesIdsPOCO(nestingIds, withProject));
    }

    public List<INestBar> GetNestingBarsByNesIdsPOCO(IEnumerable<int> nestingIds, bool withProject)
    {
        // withProject is passed to the repository and also decides whether the project lookup
        // below runs.
        var nestBars = nestingRepository.GetNestingBarsByNesIds(nestingIds, withProject);
        if (withProject && nestBars != null)
        {
            // Only bars with both CutPartRatNedId and CutPartMefId set take part. The query is
            // deferred, so it is evaluated twice: once to collect ids and again in the loop.
            var nestbarsWithCutpart = nestBars.Where(nesbar => nesbar.CutPartRatNedId.HasValue && nesbar.CutPartMefId.HasValue);
            // Collecting into a set removes repeated cut-part ids. The lookup is skipped entirely
            // when no bar qualifies.
            var standardCutPartIds = nestbarsWithCutpart.Select(nesbar => nesbar.CutPartMefId!.Value).ToHashSet();
            if (standardCutPartIds.Any())
            {
                var cutpartProjectDictionary = GetProjectContractForCutPartByNedIds(standardCutPartIds);
                foreach (var nestbar in nestbarsWithCutpart)
                {
                    // Bars without an entry in the returned dictionary keep their existing
                    // ProjectId and ContractId.
                    if (cutpartProjectDictionary.TryGetValue(nestbar.CutPartRatNedId!.Value, out var value))
                    {
                        nestbar.ProjectId = value.ProjectId;
                        nestbar.ContractId = value.ContractId;
                    }
                }
            }
        }

        return nestBars;
    }

    public List<INestBarDto> UpdateNestingBars(List<INestBarDto> nestbarsDto)
    {
        // Same order as UpdatePlateOffcuts: map to POCOs, write, then map the written objects
        // back.
        var nestbars = nestbarsDto.Select(x => NestBarMapper.ToPoco.NestBarDto(x)).ToList();
        UpdateNestingBarsPOCO(nestbars);
        return nestbars.Select(x => NestBarMapper.ToDto.NestBar(x)).ToList();
    }

    public void UpdateNestingBarsPOCO(List<INestBar> nestbars)
    {
        nestingRepository.UpdateNestingBars(nestbars);
    }

    public List<INestItemDto> CreateNestingItems(List<INestItemDto> nestingItems, List<int> nestingIds)
    {
        // Items are mapped to POCOs, created together with the nesting id list, and returned from
        // those same POCOs.
        var nestingItemsPOCO = nestingItems.Select(x => NestItemMapper.ToPoco.NestItemDto(x)).ToList();
        nestingRepository.CreateNestingItems(nestingItemsPOCO, nestingIds);
        return nestingItemsPOCO.Select(x => NestItemMapper.ToDto.NestItem(x)).ToList();
    }

    public List<INestItemDto> GetNestingItemsByBarIds(IEnumerable<int> barIds)
    {
        return NestItemMapper.ToDto.NestItemList(nestingRepository.GetNestingItemsByBarIds(barIds));
    }

    /// <summary>
    /// get project/contract id of given mefIds
    /// </summary>
    public Dictionary<int, (int ProjectId, int ContractId)> GetProjectContractForCutPartByNedIds(HashSet<int> mefIdList)
    {
        // Passed straight through to the repository; GetNestingBarsByNesIdsPOCO uses the result to
        // set project and contract ids on bars.
        return nestingRepository.GetProjectContractForCutPartByNedIds(mefIdList);
    }
}
