using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Nesting;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Nesting
{
    /// <summary>
    /// Reads and writes nestings, nesting bars, nesting items and plate offcuts.
    /// </summary>
    public interface INestingService
    {
        #region Get

        /// <summary>
        /// Nestings of one company and fabjob, narrowed by the project status filter.
        /// </summary>
        List<INestingDto> GetNestings(int companyId, int fabjobId, ProjectStatusFilter projectStatusFilter);

        /// <summary>
        /// Keyed by nesting id; ids with no nesting have no entry.
        /// </summary>
        Dictionary<int, INestingDto> GetNestingByIdsAsDictionary(HashSet<int> nesIds);

        /// <summary>
        /// Gets the plate offcuts based on the provided parameters.
        /// </summary>
        /// <param name="companyId">The id of the company.</param>
        /// <param name="profileId">The id of the profile.</param>
        /// <param name="materialId">The id of the material.</param>
        /// <param name="treatmentId">The id of the treatment.</param>
        /// <param name="length">The length of the plate.</param>
        /// <param name="width">The width of the plate.</param>
        /// <param name="searchInStockLevel">Optional parameter to determine if the search should be performed in the stock level. Default is false.</param>
        /// <param name="storageId">Optional parameter to specify the storage id. Default is -1.</param>
        /// <param name="locationId">Optional parameter to specify the location id. Default is -1.</param>
        /// <param name="trackingNumber">Optional parameter to specify the tracking number. Default is null.</param>
        /// <param name="dateTime">Optional parameter to specify the date and time. Default is null.</param>
        /// <returns>A list of plate offcuts that match the specified parameters.</returns>
        List<IPlateOffcutDto> GetPlateOffcuts(int companyId, int profileId, int materialId, int treatmentId, double length, double width, bool searchInStockLevel = false, int storageId = -1, int locationId = -1, string trackingNumber = null, DateTime? dateTime = default);

        /// <summary>
        /// Retrieves a list of plate off-cuts based on the specified names.
        /// </summary>
        /// <param name="cpyId">The company id.</param>
        /// <param name="names">The names of the plate off-cuts.</param>
        /// <returns>A list of plate off-cuts matching the <c>names</c></returns>
        List<IPlateOffcutDto> GetPlateOffcutByNames(int cpyId, HashSet<string> names);

        /// <summary>
        /// Retrieves a list of plate off-cuts based on their IDs.
        /// </summary>
        /// <param name="plateOffcutIdList">The list of plate offcut identifiers.</param>
        /// <returns>A list of plate off-cuts matching the <c>plateOffcutIdList</c></returns>
        List<IPlateOffcutDto> GetPlateOffcutsByIds(HashSet<int> plateOffcutIdList);

        /// <summary>
        /// Retrieves a dictionary of plate off-cuts based on their IDs.
        /// </summary>
        /// <param name="plateOffcutIdList">The list of plate offcut identifiers.</param>
        /// <returns>A dictionary of plate off-cuts matching the <c>plateOffcutIdList</c>. The key is the TRK_ID.</returns>
        Dictionary<int, IPlateOffcutDto> GetPlateOffcutsByIdsDictionary(HashSet<int> plateOffcutIdList);

        /// <summary>
        /// Gert a list of the plate offcut corresponding to the NestBar
        /// </summary>
        /// <param name="barId">The id of the nesting bar.</param>
        /// <returns>The plate offcuts of the nesting bar.</returns>
        List<IPlateOffcutDto> GetPlateOffcutsForBarId(int barId);
        /// <summary>
        /// Decrements quantities for the single plate offcut identified by id.
        /// </summary>
        void DecrementPlateOffcutQuantities(int plateOffcutId);

        /// <summary>
        /// Gets a list of available plate offcuts based on the specified parameters.
        /// </summary>
        /// <param name="dateTime">The date and time for which to retrieve the available plate offcuts.</param>
        /// <param name="profileId">The profile ID of the plate offcuts.</param>
        /// <param name="materialId">The material ID of the plate offcuts.</param>
        /// <param name="storageId">The storage ID of the plate offcuts.</param>
        /// <param name="locationId">The location ID of the plate offcuts.</param>
        /// <param name="length">The length of the plate offcuts.</param>
        /// <param name="width">The width of the plate offcuts.</param>
        /// <param name="treatmentId">The treatment ID of the plate offcuts.</param>
        /// <returns>A list of available plate offcuts.</returns>
        List<IPlateOffcutDto> GetAvailablePlateOffcuts(DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int treatmentId);

        /// <summary>
        /// Retrieves the weight of a plate offcut by its ID.
        /// </summary>
        /// <param name="idPlateOffcut">The ID of the plate offcut.</param>
        /// <returns>The weight of the plate offcut.</returns>
        double? GetPlateOffcutWeight(int? idPlateOffcut);

        /// <summary>
        /// Update of plate offcuts in db
        /// </summary>
        /// <param name="plateOffcutsDto">plate offcut list</param>
        /// <returns>plate offcuts updated</returns>
        List<PlateOffcutDto> UpdatePlateOffcuts(List<IPlateOffcutDto> plateOffcutsDto);

        /// <summary>
        /// Retrieves a list of nesting stocks by plate offcut ID.
        /// </summary>
        /// <param name="plateOffcutId">The ID of the plate offcut.</param>
        /// <returns>A list of nesting stocks related to the specified plate offcut ID.</returns>
        List<INeststk> GetNestingStocksByPlateOffcutPOCO(int plateOffcutId);
        #endregion

        #region

        /// <summary>
        /// Creates a new nesting bar
        /// </summary>
        /// <param name="nestingBar">nesting bar to create</param>
        /// <returns>new nesting bar</returns>
        INestBarDto CreateNestingBar(INestBarDto nestingBar);

        /// <summary>
        /// Nesting bars for the given nestings; withProject controls whether project data comes
        /// with each bar.
        /// </summary>
        List<INestBarDto> GetNestingBarsByNesIds(IEnumerable<int> nestingIds, bool withProject);

        /// <summary>
        /// Same lookup as GetNestingBarsByNesIds, returning POCOs instead of DTOs.
        /// </summary>
        List<INestBar> GetNestingBarsByNesIdsPOCO(IEnumerable<int> nestingIds, bool withProject);

        /// <summary>
        /// Update of nestbars in db
        /// </summary>
        /// <param name="nestbarsDto">nestbar list</param>
        /// <returns>nestbars updated</returns>
        List<INestBarDto> UpdateNestingBars(List<INestBarDto> nestbarsDto);

        /// <summary>
        /// POCO form of UpdateNestingBars; nothing is returned, so callers keep their own
        /// instances.
        /// </summary>
        void UpdateNestingBarsPOCO(List<INestBar> nestbars);

        #endregion

        #region

        /// <summary>
        /// Creates a new nesting items.
        /// </summary>
        /// <param name="nestingItems">Nesting items to create.</param>
        /// <param name="nestingIds">Ids of the nestings.</param>
        /// <returns>Newly created nesting items.</returns>
        List<INestItemDto> CreateNestingItems(List<INestItemDto> nestingItems, List<int> nestingIds);

        /// <summary>
        /// Nesting items belonging to the given bar ids.
        /// </summary>
        List<INestItemDto> GetNestingItemsByBarIds(IEnumerable<int> barIds);

        /// <summary>
        /// Retrieves project contract information for cut parts based on given MEF IDs.
        /// </summary>
        /// <param name="mefIdList">The list of MEF IDs.</param>
        /// <returns>A dictionary where keys are MEF IDs and values are tuples containing contract and project IDs.</returns>
        Dictionary<int, (int ProjectId, int ContractId)> GetProjectContractForCutPartByNedIds(HashSet<int> mefIdList);

        #endregion
    }

    /// <summary>
    /// Reads, saves, splits and deletes nesting stock rows and adjusts the related nesting flags.
    /// </summary>
    public interface INestingStockService
    {
        /// <summary>
        /// Saves the nesting stock list; an optional transaction token enlists the save in the
        /// caller's transaction.
        /// </summary>
        INestingStockDtoList SaveNestingStockList(NestingNestingStockDto nestingNestingStockDto, byte[] transactionToken = null);

        /// <summary>
        /// Removes unused nesting stock rows of a single nesting.
        /// </summary>
        void DeleteUnusedNeststk(int nestingId);

        /// <summary>
        /// Deletes nesting stock rows by id.
        /// </summary>
        void DeleteNestingStockByIds(HashSet<int> nestDorrevikIdList);

        /// <summary>
        /// POCO save of a nesting stock list, returning the saved rows.
        /// </summary>
        List<INeststk> SaveNestingStockListPOCO(List<INeststk> neststkList);

        /// <summary>
        /// Splits quantityToSplitInto off neststkMain into a new row; changeNewNeststk is applied
        /// to that new row before it is returned.
        /// </summary>
        INeststk SplitNestingStockPOCO(INeststk neststkMain, int quantityToSplitInto, Action<INeststk> changeNewNeststk);

        /// <summary>
        /// Nesting stock rows linked to the given booking ids.
        /// </summary>
        List<INeststkDto> GetNestingStockByBookingIds(HashSet<int> bookingIds);

        /// <summary>
        /// POCO variant of GetNestingStockByBookingIds.
        /// </summary>
        List<INeststk> GetNestingStockByBookingIdsPOCO(HashSet<int> bookingIds);

        /// <summary>
        /// Nesting stock rows for one company, fabjob and nesting.
        /// </summary>
        List<INeststkDto> GetNestingStocks(int companyId, int fabjobId, int nestingId);

        /// <summary>
        /// POCO variant of GetNestingStocks.
        /// </summary>
        List<INeststk> GetNestingStocksPOCO(int companyId, int fabjobId, int nestingId);

        /// <summary>
        /// Looks up rows by ids interpreted per stockType; withBarsQuantity controls whether bar
        /// quantities are included.
        /// </summary>
        List<INeststkDto> GetNeststkByCleImpIds(StockType stockType, HashSet<int> ids, bool withBarsQuantity);

        /// <summary>
        /// POCO variant of GetNeststkByCleImpIds.
        /// </summary>
        List<INeststk> GetNeststkByCleImpIdsPOCO(StockType stockType, HashSet<int> ids, bool withBarsQuantity);

        /// <summary>
        /// Sets each nesting's stock change type from its own nesting stock rows, unlike the
        /// overload that sets a given value.
        /// </summary>
        void SetNestingsStockChangeTypeFromNeststk(HashSet<int> nesIds);

        /// <summary>
        /// Applies one stock change type to every listed nesting.
        /// </summary>
        void SetNestingsStockChangeType(HashSet<int> nesIds, NestingStockChangeType stockChangeType);

        /// <summary>
        /// Sets the bar recalculation flag for the bars of the given nesting stock rows.
        /// </summary>
        void SetBarNeedRecalcForNeststk(HashSet<int> nstIds, NestingBarNeedRecalc barNeedRecalc);

        /// <summary>
        /// Moves purchase request details over to the given order details.
        /// </summary>
        void UpdatePurchaseRequestDetailToOrderDetail(List<ZalneBex.Stock.OrderDetailDto> orderDetailDtoList);

        /// <summary>
        /// Converts the given unmanaged purchase rows into purchases within the caller's
        /// transaction, returning the converted rows.
        /// </summary>
        IEnumerable<INeststkDto> ConvertUnmanagedPurchaseToPurchase(HashSet<int> neststkIds, byte[] transactionToken);
    }
}
