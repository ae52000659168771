/*
 * Declares storage for nestings and the data attached to them: nesting stock entries, plate
 * offcuts, nesting bars and nesting items, plus updates of stock change types and bar
 * recalculation flags. Reads take a company, fab job or nesting id, or sets of ids, while writes
 * take lists or id sets. ManageNestingStock takes a manager object instead of entity lists.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Nesting;
using System;
using System.Collections.Generic;

#nullable disable
namespace Jalvavel.Logic.Repositories.Nesting;

internal interface INestingRepository
{
  List<INesting> GetNestings(
    int companyId,
    int fabjobId,
    ProjectStatusFilter projectStatusFilter);

  List<INesting> GetNestingByIds(HashSet<int> nesIds);

  void UpdatePurchaseRequestDetailToOrderDetail(HashSet<int> pudIds);

  List<INeststk> GetNestingStocks(int companyId, int fabjobId, int nestingId);

  List<INeststk> GetNestingStocksForOtherNesting(HashSet<int> otherNestingIds);

  void SetNestingsStockChangeTypeFromNeststk(HashSet<int> nesIds);

  void SetNestingsStockChangeType(
    HashSet<int> nesIds,
    NestingStockChangeType stockChangeType);

  List<INeststk> SaveNestingStockList(List<INeststk> neststkList);

  void DeleteNestingStockByIds(HashSet<int> nestDorrevikIdList);

  void DeleteUnusedNeststk(int nestingId);

  List<INeststk> GetNestingStocksByPlateOffcut(int plateOffcutId);

  List<INeststk> GetNestingStockByBookingIds(HashSet<int> bookingIds);

  /// <summary>
  /// One stock type applies to the whole id set, and withBarsQuantity is passed as a flag with it.
  /// </summary>
  List<INeststk> GetNeststkByCleImpIds(
    StockType stockType,
    HashSet<int> ids,
    bool withBarsQuantity);

  void ManageNestingStock(INestingStockManager nestingStockManager);

  /// <summary>
  /// stockTypes defaults to null when the caller leaves it out.
  /// </summary>
  IEnumerable<INeststk> GetNestingStocksByIds(
    HashSet<int> neststkIds,
    HashSet<StockType> stockTypes = null);

  PlateOffcutList GetPlateOffcutsForBarId(int barId);

  void DecrementPlateOffcutQuantities(int plateOffcutId);

  /// <summary>
  /// Filters available offcuts by a date, profile, material, storage, location, treatment and the
  /// length and width dimensions, and returns them as a PlateOffcutList.
  /// </summary>
  PlateOffcutList GetAvailablePlateOffcuts(
    DateTime dateTime,
    int profileId,
    int materialId,
    int storageId,
    int locationId,
    double length,
    double width,
    int treatmentId);

  List<PlateOffcut> GetPlateOffcutsByIds(HashSet<int> plateOffcutIdList);

  PlateOffcutList GetPlateOffcuts(
    int companyId,
    int profileId,
    int materialId,
    int treatmentId,
    double length,
    double width);

  IPlateOffcut GetPlateOffcutByName(int cpyId, string name);

  /// <summary>
  /// Both the id argument and the returned weight are nullable, so a call may pass null and get
  /// null back.
  /// </summary>
  double? GetPlateOffcutWeight(int? idPlateOffcut);

  List<IPlateOffcut> GetPlateOffcutByNames(int cpyId, HashSet<string> names);

  void UpdatePlateOffcuts(List<IPlateOffcut> plateOffcuts);

  void CreateNestingBar(INestBar nestingBar);

  List<INestBar> GetNestingBarsByNesIds(IEnumerable<int> nestingIds, bool withProject);

  void UpdateNestingBars(List<INestBar> nestbars);

  /// <summary>
  /// One NestingBarNeedRecalc value is applied for the whole set of nesting stock ids.
  /// </summary>
  void SetBarNeedRecalcForNeststk(
    HashSet<int> nstIds,
    NestingBarNeedRecalc barNeedRecalc);

  /// <summary>
  /// Takes the items together with a separate list of nesting ids.
  /// </summary>
  void CreateNestingItems(List<INestItem> nestingItems, List<int> nestingIds);

  List<INestItem> GetNestingItemsByBarIds(IEnumerable<int> barIds);

  /// <summary>
  /// Each key in the returned dictionary maps to a pair of contract id and project id.
  /// </summary>
  Dictionary<int, (int cntId, int pjtId)> GetProjectContractForCutPartByNedIds(
    HashSet<int> mefIdList);
}
