/*
 * Shared validation and infrastructure helpers for stock-management services, which derived
 * classes call before creating or updating records. The checks take dictionaries of already-loaded
 * records keyed by id, so they look data up in memory and never fetch it themselves. Invalid input
 * ends in a LogicException, either a ValidationError or a BusinessError built by
 * GetBusinessErrorLogicException. A few checks also return normalised values, such as a cleared
 * project or contract id, adjusted dimensions or a storage id. The class also creates transaction
 * scopes, and it reads per-company settings through the lazily created SpConfiguration, which
 * derived classes must assign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Exceptions;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Services;

public abstract class ServiceBase
{
	/// <summary>
	/// Nothing in this class assigns it, so IsPniIntegrationEnabled and GetTranslatedKey need a
	/// derived class to have set it first.
	/// </summary>
	protected System.Lazy<Jalvavel.Logic.Configuration.SolveVanConfiguration> SpConfiguration { get; set; }

	public ServiceBase()
	{
	}

	/// <summary>
	/// With a token, the scope joins the transaction it came from, so the work commits or rolls
	/// back together with the sender. Without one, a plain scope is created with the default
	/// options.
	/// </summary>
	protected System.Transactions.TransactionScope GetTransactionScope(byte[] transactionToken = null)
	{
		if (transactionToken != null)
		{
			ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Creating a new transactionScope from propagationToken: " + System.Text.Encoding.UTF8.GetString(transactionToken), "", "");
			return new TransactionScope(TransactionInterop.GetTransactionFromTransmitterPropagationToken(transactionToken));
		}
		ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Creating a new transactionScope", "", "");
		return new TransactionScope();
	}

	/// <summary>
	/// Like GetTransactionScope, but it has a fixed two-minute timeout, for work expected to
	/// outlast the default.
	/// </summary>
	protected System.Transactions.TransactionScope GetLongTransactionScope()
	{
		ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "Creating a new long transactionScope", "", "");
		TransactionOptions options = default(TransactionOptions);
		options.Timeout = TimeSpan.FromMinutes(2.0);
		return new TransactionScope(TransactionScopeOption.Required, options);
	}

	/// <summary>
	/// Maps each known enum value to its message key. Any other value gives a null message, but the
	/// exception is still created with BusinessError and the detail text.
	/// </summary>
	protected internal LogicException GetBusinessErrorLogicException(BusinessErrorMessageEnum messageEnum, string? detailedMessage = null) {
		string? message = messageEnum switch {
			BusinessErrorMessageEnum.ITEM_NOT_FOUND => "StockManagementLogic-16770",
			BusinessErrorMessageEnum.SUPPLIER_CRITERIAS_UNAVAILABLE => "BE-02-0001-StockManagementLogic-09284",
			BusinessErrorMessageEnum.SUPPLY_CRITERIAS_UNAVAILABLE => "BE-02-0002-StockManagementLogic-08546",
			BusinessErrorMessageEnum.INCONSISTANT_DATA => "BE-02-0003-StockManagementLogic-08015",
			_ => null,
		};
		return new LogicException(ErrorCode.BusinessError, message, detailedMessage);
	}

	/// <summary>
	/// Company ids of zero or below mean no company, so they return false without touching the
	/// configuration.
	/// </summary>
	protected bool IsPniIntegrationEnabled(int cpyId) {
		if (cpyId <= 0)
		{
			return false;
		}
		return SpConfiguration.Value.GetCompanyConfiguration(cpyId).PniInterfaceEnabled;
	}

	/// <summary>
	/// An id of zero or below means a create and a positive id means an update. The caller says
	/// which of the two is allowed for this item.
	/// </summary>
	protected internal void CheckIdForCreateOrUpdate(int id, bool isCreateAllowed, bool isUpdateAllowed, string itemName) {
		if (id <= 0 && !isCreateAllowed)
		{
			throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, itemName + "StockManagementLogic-08053");
		}
		if (id > 0 && !isUpdateAllowed)
		{
			throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, itemName + "StockManagementLogic-08084");
		}
	}

	/// <summary>
	/// Returns the pair with the unused id cleared. For example, with ByProject, projectId 7 and
	/// contractId 3, the result is (7, null). Any other management mode returns both ids unchanged
	/// and unchecked.
	/// </summary>
	protected internal (int? ProjectId, int? ContractId) CheckProjectContractCoherence(ValvoNia.Base.Enums.StockLevelManagement stockLevelManagement, int? projectId, int? contractId, string itemName) {
		switch (stockLevelManagement)
		{
		case ValvoNia.Base.Enums.StockLevelManagement.ByProject:
			if (!projectId.HasValue || projectId.Value <= 0)
			{
				throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-10076");
			}
			contractId = null;
			break;
		case ValvoNia.Base.Enums.StockLevelManagement.ByContract:
			if (!contractId.HasValue || contractId.Value <= 0)
			{
				throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-10083");
			}
			projectId = null;
			break;
		}
		return (projectId, contractId);
	}

	/// <summary>
	/// Validates the article reference and returns length, width and plateOffcutId after the local
	/// functions below have adjusted them. Positive ids must be in existingStockArticleList and
	/// negative ids in stockArticleToCreateKeyList. An id of 0 is rejected only when isMandatory is
	/// set, and is otherwise returned unchecked.
	/// </summary>
	protected internal (double length, double width, int? plateOffcutId) CheckStockArticleDimensionsPlateOffcutCoherence(Dictionary<int, ZalneBex.Stock.IStockArticleDto> existingStockArticleList, Jalvavel.Logic.Objects.Stock.IStockArticleKeyList stockArticleToCreateKeyList, int stockArticleId, bool isMandatory, double length, double width, bool allowEmptyDimension, Dictionary<int, ZalneBex.Nesting.IPlateOffcutDto> plateOffcuts, int? plateOffcutId, string itemName, bool checkDimensions = true) {
		// Treats a zero or negative offcut id as no offcut, so CheckPlateOffcut skips it.
		if (plateOffcutId.HasValue && plateOffcutId.Value <= 0)
		{
			plateOffcutId = null;
		}
		if (isMandatory && stockArticleId == 0)
		{
			throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-09953");
		}
		if (stockArticleId > 0)
		{
			if (existingStockArticleList != null && existingStockArticleList.TryGetValue(stockArticleId, out var existingStockArticle))
			{
				// CheckDimensions runs before CheckPlateOffcut on purpose, because it may reset
				// width to 0, and the offcut comparison must then use that adjusted width.
				CheckDimensions(existingStockArticle.ProfileId, existingStockArticle.Profile?.Category, existingStockArticle.ProductId);
				CheckPlateOffcut(existingStockArticle);
			}
			else
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ITEM_NOT_FOUND, string.Format("{0} StockManagementLogic-09937 {1}", itemName, stockArticleId));
			}
		}
		else if (stockArticleId < 0)
		{
			// Articles still waiting to be created get only the dimension check, because the plate
			// offcut is checked against existing articles alone.
			if (stockArticleToCreateKeyList.ContainsKey(stockArticleId))
			{
				Jalvavel.Logic.Objects.Stock.IStockArticle stockArticle = stockArticleToCreateKeyList[stockArticleId];
				CheckDimensions(stockArticle.ProfileId, stockArticle.Profile?.Category, stockArticle.ProductId);
			}
			else
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ITEM_NOT_FOUND, string.Format("{0} StockManagementLogic-09937 {1}", itemName, stockArticleId));
			}
		}
		return (length: length, width: width, plateOffcutId: plateOffcutId);

		// Changes the captured length and width in place. A profile article needs a positive
		// length, or zero when allowEmptyDimension is set, and a width only if the category is a
		// plate. Otherwise width becomes 0, so a bar with width 5 returns width 0. A product
		// article with no profile gets both dimensions set to 0.
		void CheckDimensions(int? profileId, ValvoNia.Base.Enums.Profile_Category? profileCategory, int? productId)
		{
			if (profileId.HasValue && profileId.Value > 0)
			{
				if (length < 0.0 || (length == 0.0 && !allowEmptyDimension))
				{
					throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-11161");
				}
				if (!profileCategory.HasValue)
				{
					throw new ArgumentNullException("StockManagementLogic-11153");
				}
				if (profileCategory.Value.IsPlate())
				{
					if (width < 0.0 || (width == 0.0 && !allowEmptyDimension))
					{
						throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-11260");
					}
				}
				else
				{
					width = 0.0;
				}
			}
			else if (productId.HasValue && productId.Value > 0)
			{
				length = 0.0;
				width = 0.0;
			}
		}

		// The offcut must have the article's profile, or its equality profile when one is set, and
		// also its material and treatment. Length and width are compared with exact double
		// equality, and only for offcuts that have a name and when checkDimensions is true.
		void CheckPlateOffcut(ZalneBex.Stock.IStockArticleDto existingStockArticle)
		{
			if (!plateOffcutId.HasValue)
			{
				return;
			}
			ZalneBex.Nesting.IPlateOffcutDto plateOffcut = null;
			if (plateOffcuts == null || !plateOffcuts.TryGetValue(plateOffcutId.Value, out plateOffcut))
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ITEM_NOT_FOUND, $"{itemName} StockManagementLogic-07963 {plateOffcutId.Value} StockManagementLogic-08639");
			}
			bool isSameProfile = plateOffcut.ProfileId == existingStockArticle.ProfileId;
			if (!isSameProfile && existingStockArticle.EqualityProfile != null && existingStockArticle.EqualityProfile.Id > 0)
			{
				isSameProfile = plateOffcut.ProfileId == existingStockArticle.EqualityProfile.Id;
			}
			if (!isSameProfile)
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, string.Format("StockManagementLogic-11253 {0}{1}StockManagementLogic-09949 {2} {3} {4}", existingStockArticle.ProfileId, Environment.NewLine, plateOffcut.ProfileId, itemName, plateOffcutId.Value));
			}
			if (plateOffcut.MaterialId != existingStockArticle.MaterialId)
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, string.Format("StockManagementLogic-11041 {0}{1}StockManagementLogic-09949 {2} {3} {4}", existingStockArticle.MaterialId, Environment.NewLine, plateOffcut.MaterialId, itemName, plateOffcutId.Value));
			}
			if (plateOffcut.TreatmentId != existingStockArticle.TreatmentId)
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, string.Format("StockManagementLogic-11083 {0}{1}StockManagementLogic-09949 {2} {3} {4}", existingStockArticle.TreatmentId, Environment.NewLine, plateOffcut.TreatmentId, itemName, plateOffcutId.Value));
			}
			if (checkDimensions && !string.IsNullOrEmpty(plateOffcut.Name))
			{
				if (plateOffcut.Length != length)
				{
					throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, string.Format("StockManagementLogic-10995 {0}{1}StockManagementLogic-09949 {2} {3} {4}", length, Environment.NewLine, plateOffcut.Length, itemName, plateOffcutId.Value));
				}
				if (plateOffcut.Width != width)
				{
					throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, string.Format("StockManagementLogic-10802 {0}{1}StockManagementLogic-09949 {2} {3} {4}", width, Environment.NewLine, plateOffcut.Width, itemName, plateOffcutId.Value));
				}
			}
		}
	}

	/// <summary>
	/// A missing or non-positive storage id fails only when isMandatory is set. A storage id that
	/// is not in the dictionary, or a null dictionary, passes without error. Only a storage that is
	/// found and belongs to another company is rejected.
	/// </summary>
	protected internal void CheckStorageCompany(Dictionary<int, ZalneBex.Base.IStorageDto> storages, int? storageId, int companyId, bool isMandatory, int itemId, string itemName)
	{
		if (storageId.GetValueOrDefault() <= 0)
		{
			if (isMandatory)
			{
				throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-07541");
			}
		}
		else if (storages != null && storages.TryGetValue(storageId.Value, out var value) && value.CompanyId != companyId)
		{
			throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, "StockManagementLogic-07530" + itemName + "StockManagementLogic-08622" + $"{Environment.NewLine}{itemName} {itemId}" + $"StockManagementLogic-08590{itemName} {companyId}" + $"{Environment.NewLine}{itemName} StorageId {storageId} belongs to CompanyId {value.CompanyId}.");
		}
	}

	/// <summary>
	/// Returns the storage id of the location once it has checked that the location's storage
	/// belongs to companyId. It returns 0 when no location was given, or when the location is not
	/// found and isMandatory is false.
	/// </summary>
	protected internal int CheckLocationAndStorageCompany(Dictionary<int, ZalneBex.Base.ILocationDto> locations, int? locationId, int companyId, bool isMandatory, int itemId, string itemName)
	{
		int result = 0;
		if (locationId.GetValueOrDefault() <= 0)
		{
			if (isMandatory)
			{
				throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-07594");
			}
		}
		else if (locations != null && locations.TryGetValue(locationId.Value, out var value))
		{
			// The company comes from the storage, so a location loaded without its Storage cannot
			// be checked.
			if (value.Storage == null)
			{
				throw new ArgumentNullException("StockManagementLogic-09710");
			}
			if (value.Storage.CompanyId != companyId)
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, "StockManagementLogic-09693" + itemName + "StockManagementLogic-08654" + $"{Environment.NewLine}{itemName} {itemId}" + $"StockManagementLogic-08513{itemName} {companyId}" + $"{Environment.NewLine}{itemName} LocationId {locationId}" + $" belongs to StorageId {value.StorageId} with CompanyId {value.Storage.CompanyId}.");
			}
			result = value.StorageId;
		}
		else if (isMandatory)
		{
			throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ITEM_NOT_FOUND, $"{itemName} StockManagementLogic-09529 {locationId}");
		}
		return result;
	}

	/// <summary>
	/// Follows the same pattern as the location check. A tracking that is found must belong to
	/// stockArticleId. One that is not found fails only when isMandatory is set, and a non-positive
	/// id fails only in that case too.
	/// </summary>
	protected internal void CheckTrackingStockArticleCoherence(Dictionary<int, ZalneBex.Stock.ITrackingDto> trackings, int? trackingId, int stockArticleId, bool isMandatory, int itemId, string itemName)
	{
		if (trackingId.GetValueOrDefault() <= 0)
		{
			if (isMandatory)
			{
				throw new LogicException(ErrorCode.ValidationError, null, itemName + "StockManagementLogic-07597");
			}
		}
		else if (trackings != null && trackings.TryGetValue(trackingId.Value, out var value))
		{
			if (value.StockArticleId != stockArticleId)
			{
				throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, $"{itemName}StockManagementLogic-07189{Environment.NewLine}{itemName} {itemId}" + $"StockManagementLogic-07180{itemName} StockArticleId {stockArticleId}" + $"{Environment.NewLine}{itemName} TrackingId {trackingId} belongs to StockArticleId {value.StockArticleId}.");
			}
		}
		else if (isMandatory)
		{
			throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.ITEM_NOT_FOUND, $"{itemName}StockManagementLogic-10091{trackingId}");
		}
	}

	/// <summary>
	/// Returns the result of ToTrimNullable. A blank result fails when isMandatory is set and is
	/// otherwise returned without a length check. A maxLength of zero or below turns the length
	/// limit off.
	/// </summary>
	protected internal string CheckTextLength(string text, bool isMandatory, int maxLength, string itemName, string propertyName) {
		string text2 = text.ToTrimNullable();
		if (string.IsNullOrWhiteSpace(text2) && isMandatory)
		{
			throw new LogicException(ErrorCode.ValidationError, null, itemName + " StockManagementLogic-07161" + propertyName);
		}
		if (string.IsNullOrWhiteSpace(text2))
		{
			return text2;
		}
		if (maxLength > 0 && text2.Length > maxLength)
		{
			throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.INCONSISTANT_DATA, $"StockManagementLogic-07182{itemName}{propertyName}{text2.Length}{maxLength}{Environment.NewLine}{itemName} {propertyName} {text2}");
		}
		return text2;
	}

	/// <summary>
	/// Memoises translations in the caller-owned translatedKeys dictionary, so the service is asked
	/// once per key, even when the answer is null. A negative langNumber falls back to the
	/// configured main language.
	/// </summary>
	protected internal string GetTranslatedKey(Lazy<Jalvavel.Logic.Services.Base.ITradService> tradService, Dictionary<string, string> translatedKeys, string tradKey, int langNumber)
	{
		if (translatedKeys.TryGetValue(tradKey, out var value))
		{
			return value;
		}
		if (langNumber < 0)
		{
			langNumber = (int)SpConfiguration.Value.GeneralConfiguration.MainLanguage;
		}
		string value2 = tradService.Value.GetTradList(langNumber, new HashSet<string> { tradKey })?.FirstOrDefault();
		// Add is safe here because TryGetValue above has just shown the key is absent.
		translatedKeys.Add(tradKey, value2);
		return value2;
	}
}
