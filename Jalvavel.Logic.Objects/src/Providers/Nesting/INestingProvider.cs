/*
 * Covers nestings, their neststk stock lines, plate offcuts, nesting bars and nesting items. Most
 * reads and bulk changes take HashSet ids. The bar and item lookups take IEnumerable and
 * CreateNestingItems takes a List, so those may carry duplicates. Creating and updating stock
 * lines returns a list, while updating bars or plate offcuts returns nothing.
 */
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Nesting;
using ZalneBex.Enums.Nesting;
using ZalneBex.Enums.ProjectManager;

namespace Jalvavel.Logic.Objects.Providers.Nesting {
	public interface INestingProvider {
		List<INesting> GetNestings(int companyId, int fabjobId, ProjectStatusFilter projectStatusFilter);
		List<INesting> GetNestingByIds(HashSet<int> nesIds);
		void SetNestingsStockChangeTypeFromNeststk(HashSet<int> nesIds);
		void SetNestingsStockChangeType(HashSet<int> nesIds, NestingStockChangeType stockChangeType);
		void UpdatePurchaseRequestDetailToOrderDetail(HashSet<int> pudIds);

		List<INeststk> GetNestingStocks(int companyId, int fabjobId, int nestingId);
		List<INeststk> GetNestingStocksForOtherNesting(HashSet<int> otherNestingIds);
		List<INeststk> CreateNestingStocks(List<INeststk> neststkList);
		List<INeststk> UpdateNestingStocks(List<INeststk> neststkList);
		void DeleteNestingStockByIds(HashSet<int> nestDorrevikIdList);
		void DeleteUnusedNeststk(int nestingId);

		List<INeststk> GetNestingStocksByPlateOffcut(int plateOffcutId);
		List<INeststk> GetNestingStockByBookingIds(HashSet<int> bookingIds);
		List<INeststk> GetNeststkByCleImpIds(StockType stockType, HashSet<int> ids, bool withHasBars);
		void ManageNestingStock(INestingStockManager nestingStockManager);
		/// <summary>
		/// stockTypes defaults to null when omitted.
		/// </summary>
		IEnumerable<INeststk> GetNestingStocksByIds(HashSet<int> neststkIds, HashSet<StockType> stockTypes = null);

		PlateOffcutList GetPlateOffcutsForBarId(int barId);
		void DecrementPlateOffcutQuantities(int plateOffcutId);

		/// <summary>
		/// Filters available offcuts by a date, profile, material, storage, location, length, width
		/// and treatment.
		/// </summary>
		PlateOffcutList GetAvailablePlateOffcuts(System.DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int treatmentId);
		/// <summary>
		/// Returns the concrete PlateOffcut type rather than IPlateOffcut.
		/// </summary>
		List<PlateOffcut> GetPlateOffcutsByIds(HashSet<int> ploIds);
		PlateOffcutList GetPlateOffcuts(int companyId, int profileId, int materialId, int treatmentId, double length, double width);
		IPlateOffcut GetPlateOffcutByName(int cpyId, string name);
		/// <summary>
		/// Both the id and the returned weight are nullable.
		/// </summary>
		double? GetPlateOffcutWeight(int? idPlateOffcut);
		List<IPlateOffcut> GetPlateOffcutByNames(int cpyId, HashSet<string> names);
		void UpdatePlateOffcuts(List<IPlateOffcut> plateOffcuts);

		void CreateNestingBar(INestBar nestingBar);
		List<INestBar> GetNestingBarsByNesIds(IEnumerable<int> nestingIds, bool withProject);
		void UpdateNestingBars(List<INestBar> nestbars);
		void SetBarNeedRecalcForNeststk(HashSet<int> nstIds, NestingBarNeedRecalc barNeedRecalc);

		/// <summary>
		/// Takes the items and a separate list of nesting ids, and the signature does not tie one
		/// list to the other.
		/// </summary>
		void CreateNestingItems(List<INestItem> nestingItems, List<int> nestingIds);
		List<INestItem> GetNestingItemsByBarIds(IEnumerable<int> barIds);
		/// <summary>
		/// Maps each id to an unnamed pair of ints, so the meaning of each position rests on the
		/// implementation.
		/// </summary>
		Dictionary<int, (int, int)> GetProjectContractForCutPartByNedIds(HashSet<int> mefIdList);
	}
}
