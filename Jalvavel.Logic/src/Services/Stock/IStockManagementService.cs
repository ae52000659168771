/*
 * Declares the stock service contract. It covers stock articles (get-or-create, create, lookup,
 * update, delete, weight, valuation unit), stock levels, quantities and tracking, plate offcuts,
 * feedback bar stocks, suppliers and supplier import, storage thresholds, and an activity stream.
 * Several members come in DTO and POCO pairs. The pairs differ in parameters as well as return
 * type, for example an optional valuationUnitId that only the POCO get-or-create has.
 * CheckStockArticlesToCreatePOCO returns an IStockArticleKeyList, which is the type
 * PrepareStockArticles accepts.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.Stock;
using ZalneBex.Feedback;
using ZalneBex.Nesting;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Logic.Services.Stock
{
    public interface IStockManagementService
    {
        /// <summary>
        /// In this DTO form extKey is required and comes before withValuationUnit. The POCO form
        /// below adds valuationUnitId and makes extKey optional.
        /// </summary>
        IStockArticleDto GetOrCreateStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, string extKey, bool withValuationUnit = false);

        IStockArticle GetOrCreateStockArticlePOCO(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? valuationUnitId = null, bool withValuationUnit = false, string extKey = null);

        /// <summary>
        /// Object-based overload. Its POCO counterpart returns a tuple whose wasCreated flag lets
        /// the caller tell a new article from an existing one.
        /// </summary>
        IStockArticleDto GetOrCreateStockArticle(IStockArticleDto stockArticle, bool withValuationUnit = false);

        (IStockArticle stockArticle, bool wasCreated) GetOrCreateStockArticlePOCO(IStockArticle stockArticle, bool withValuationUnit = false);

        /// <summary>
        /// valuationUnitId and extKey are optional and default to null.
        /// </summary>
        IStockArticleDto CreateStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, int? valuationUnitId = null, string extKey = null);

        IStockArticle CreateStockArticlePOCO(IStockArticle stockArticle);

        /// <summary>
        /// This list form takes profileCategory as a string and a plain companyId. The dictionary
        /// form takes a nullable Profile_Category enum and a nullable functionalFamilyId instead.
        /// </summary>
        List<IStockArticleDto> GetStockArticles(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int companyId, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode);

        Dictionary<int, IStockArticleDto> GetStockArticlesAsDictionary(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, Profile_Category? profileCategory, int? functionalFamilyId, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode);

        /// <summary>
        /// companyId defaults to -1, so callers may omit it.
        /// </summary>
        List<IStockArticle> GetStockArticlesPOCO(int prfId, int matId, int trtId, int pntId, int productId, bool withEquivalentProfile, bool onlyProfiles, bool onlyProducts, string profileCategory, int? functionalFamilyId, int companyId = -1);

        List<IStockArticleDto> GetStockArticlesByIds(HashSet<int> stockArticleIds, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode);

        /// <summary>
        /// Keyed by int, so each article appears once per key, unlike the list form.
        /// </summary>
        Dictionary<int, IStockArticleDto> GetStockArticlesByIdsAsDictionary(HashSet<int> stockArticleIds, StockArticleExpandMode stockArticleExpandMode, ProductExpandMode productExpandMode);

        List<IStockArticle> GetStockArticlesByIdsPOCO(HashSet<int> stockArticleIds, bool withEqualityProfile);

        IStockArticleDto UpdateStockArticle(IStockArticleDto stockArticle);

        IStockArticleDto SaveStockArticle(IStockArticleDto stockArticle);

        int DeleteStockArticle(int stockArticleId);

        List<IStockLevelDto> GetStockLevels(IStockLevelFilterDto stockLevelFilter);

        List<IStockLevelDto> GetStockLevelsForAutoOutputFix(IStockLevelFilterDto stockLevelFilter);

        /// <summary>
        /// Returns an int count although length and width are doubles, and every id here is a
        /// non-nullable int.
        /// </summary>
        int GetAvailableQuantity(System.DateTime dateTime, int profileId, int materialId, int treatmentId, int trackingId, int storageId, int locationId, double length, double width, int plateOffcutId, int productId);

        List<IStockLevelDto> GetTrackingListForStockArticle(ITrackingListFilterDto trackingListFilter);

        /// <summary>
        /// Takes a date, profile, material, storage, location, dimensions and treatment, and
        /// returns a list of plate offcut DTOs.
        /// </summary>
        List<IPlateOffcutDto> GetAvailablePlateOffcuts(System.DateTime dateTime, int profileId, int materialId, int storageId, int locationId, double length, double width, int treatmentId);

        /// <summary>
        /// Returns IFeedbackBarStockDto lists of the kind the stock movement service's auto-output
        /// fix and manual run accept.
        /// </summary>
        List<IFeedbackBarStockDto> GetFeedbackBarStocks(int companyId, FeedbackBarStockStatusFilter feedbackBarStockStatusFilter);

        /// <summary>
        /// Every key defaults to -1, so a caller can pass only the id it has by name, such as
        /// stockArticleId alone.
        /// </summary>
        IStockArticleDto GetStockArticleValuationUnit(
            int stockArticleId = -1, int profileId = -1, int materialId = -1, int treatmentId = -1,
            int paintingId = -1, int productId = -1, int catalogPartId = -1);

        StockArticleUsedTypes GetStockArticleIsUsed(int stockArticleId);

        /// <summary>
        /// All ids and dimensions are nullable, and partWeight defaults to 0.
        /// </summary>
        double GetStockArticleWeight(double quantity,
            int? profileId, int? materialId, int? productId, int? partId,
            double? length, double? width, double partWeight = 0);

        /// <summary>
        /// Returns void, so the caller gets any result only through the items of the list it passes
        /// in.
        /// </summary>
        void GetStockArticlesUnitaryWeight(List<IStockArticleWeightDto> stockArticles);

        List<IStockLevelDto> GetStockQuantities(int cpyId, System.DateTime inventoryDate,
            StockLevelExpandMode stockLevelExpandMode,
            StockArticleExpandMode stockArticleExpandMode,
            TrackingExpandMode trackingExpandMode);

        List<IStockArticleDto> GetProfileMaterialCombinationsForStock();

        /// <summary>
        /// Its IStockArticleKeyList result matches the argument type of PrepareStockArticles.
        /// </summary>
        IStockArticleKeyList CheckStockArticlesToCreatePOCO(IEnumerable<IStockArticleToCreateDto> stockArticleToCreateDtos);

        IStockArticleDto GetStockArticle(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId);

        IStockArticle GetStockArticlePOCO(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId, bool withValuationUnit);

        /// <summary>
        /// langNumber defaults to -1 here, while the details call below requires it.
        /// </summary>
        List<IStockToTermDto> GetStockToTerm(IStockToTermRequestDto stockToTermRequest, int langNumber = -1);

        IStockToTermDetailsResultDto GetStockToTermDetails(StockToTermDetailsRequestDto stockToTermDetailsRequest, int langNumber);

        List<IStockLevelDto> GetStockLevelsAndBookingsByStaIds(IStockLevelFilterDto stockLevelFilter);

        void PrepareStockArticles(IStockArticleKeyList stockArticleToCreateKeyList);

        List<ISupplierDto> GetSuppliers(HashSet<int> supIds);

        /// <summary>
        /// Takes the file name and its content as a Stream, and returns a list of import results.
        /// </summary>
        List<ISupplierImportResultDto> ImportSuppliers(string fileName, Stream fileContent, ISupplierImportOptionsDto supplierImportOptions);

        List<ISupplierDto> GetAllSuppliers(SupplierExpandMode supplierExpandMode);

        List<ISupplierAddressDto> GetSupplierAddressBySupplierIds(HashSet<int> supIds);

        /// <summary>
        /// The cpyId is nullable, and the result groups suppliers in lists under int keys.
        /// </summary>
        Dictionary<int, List<ISupplier>> GetSuppliersByCompanyPOCO(int? cpyId);

        void ManageSuppliers(ISupplierManager supplierManager);

        List<IStorageThresholdDto> GetStorageThresholds(int companyId, HashSet<int> stockArticleIds);

        int DeleteStorageThresholds(HashSet<int> storageThresholdIds);

        int DeleteStorageThresholdsByStockArticleId(int storageThresholdId);

        List<IStorageThresholdDto> CreateStorageThresholds(int companyId, int stockArticleId, IEnumerable<IStorageThresholdSaveDto> storageThresholds);

        List<IStorageThresholdDto> UpdateStorageThresholds(int companyId, int stockArticleId, IEnumerable<IStorageThresholdSaveDto> storageThresholds);

        /// <summary>
        /// The deleteNotInList flag sets this apart from the separate create and update calls
        /// above.
        /// </summary>
        List<IStorageThresholdDto> SaveStorageThresholds(int companyId, int stockArticleId, bool deleteNotInList, IEnumerable<IStorageThresholdSaveDto> storageThresholds);

        IEnumerable<IStockArticleProfileCategoryDto> GetProfileInfosByStockArticles(HashSet<int> hashSet);

        /// <summary>
        /// Returns items for one company filtered by an ActivityStreamType value.
        /// </summary>
        IEnumerable<IActivityStreamItem> GetActivityStream(int cpyId, ActivityStreamType activityStreamType);
    }
}
