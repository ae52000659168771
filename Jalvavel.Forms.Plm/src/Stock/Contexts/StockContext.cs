/*
 * Holds the stock settings and rights for one company and user, and reads each backend parameter
 * only when its getter is first used, caching the result in a nullable or flag field. Most getters
 * ask BaseInfoApiCaller.GetParameters for one named parameter, convert the value, and fall back to
 * a fixed default when nothing comes back. The auto-numbering getters share one lookup:
 * StockAutoNum fills all pattern fields, and the pattern properties read those fields only through
 * it. Rights flow from LoadContributorRights into GetFunction, which every Get...Function method
 * uses, so rights should be loaded before those are called. The static pair GetDisplayUnit and
 * SetDisplayUnit stores a display unit per form through SpConfiguration.
 */
using Core = ValvoNia;
using System;
using System.Linq;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.Base.BackendApi;

using ZalneBex.Base;
using ZalneBex.Rights;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
    /// <summary>
    /// Nothing is fetched at construction; each setting below is loaded on first access by its
    /// getter and then kept for the lifetime of the instance.
    /// </summary>
    public class StockContext
    {
        /// <summary>
        /// Module category passed to GetContributorRights when the rights for this context are
        /// loaded.
        /// </summary>
        protected const int moduleCategoryIdForStock = 12;
        /// <summary>
        /// Set once the employee lookup has run, even when it found no employee, so an empty result
        /// is not queried again.
        /// </summary>
        private bool defaultEmployeeLoaded;
        /// <summary>
        /// Null means not yet read; the property returns OwnStockLevelManagement while it stays
        /// null.
        /// </summary>
        protected StockLevelManagement? stockLevelManagement;

        protected bool profileEquivalenceEnabled;
        protected bool materialEquivalenceEnabled;

        /// <summary>
        /// Stays null until a ParamUnit lookup returns parameters.
        /// </summary>
        protected Unite? paramUnit;
        protected IEmployeeDto defaultEmployee;

        /// <summary>
        /// Null until StockAutoNum has run; that getter also fills the four pattern strings below
        /// in the same call, and it is the only place they are set.
        /// </summary>
        protected bool? stockAutoNum;
        protected string stockPurchaseReqAutoNumPattern;
        protected string stockOrderAutoNumPattern;
        protected string stockDeliveryAutoNumPattern;
        protected string stockPriceEnquiryAutoNumPattern;

        /// <summary>
        /// Raw tolerance as the backend returns it; Tolerance divides it by 100 on every read.
        /// </summary>
        protected double? stockDimensionTolerance;

        protected bool? edmEnabled;
        /// <summary>
        /// Holds the first value of the report-labels lookup; StockReportLabelsId turns null or
        /// non-positive values into 0.
        /// </summary>
        protected int? stockReportLabelsIds;
        protected bool? isValuationEnabled;
        protected bool? isProductManagementEnabled;
        protected StockValuationType? valuationType;

        /// <summary>
        /// Filled only by LoadContributorRights or the copy constructor; while it is null,
        /// GetFunction decides admin status from the login instead.
        /// </summary>
        protected IContributorRightsDto contributorRightsDto;
        protected bool? orderApprovalEnabled;

        /// <summary>
        /// Both callers are set only by the constructors, and every lazy getter depends on them.
        /// </summary>
        internal BackendApiCallerStockMgr StockMgrApiCaller { get; private set; }
        internal IBackendApiCallerBaseInfo BaseInfoApiCaller { get; private set; }

        public int CompanyId { get; private set; }
        public int UserId { get; private set; }

        /// <summary>
        /// Takes the first employee that GetEmployeesList returns for the current company and user
        /// with no filter; returns null when the list is null or empty.
        /// </summary>
        public IEmployeeDto DefaultEmployee
        {
            get
            {
                if (!defaultEmployeeLoaded)
                {
                    var employees = StockMgrApiCaller.GetEmployeesList(CompanyId, UserId, null, ZalneBex.Enums.ProjectManager.EmployeeFilter.None);
                    if (employees != null && employees.Count > 0) 
                        defaultEmployee = employees.First();
                    defaultEmployeeLoaded = true;
                }
                return defaultEmployee;
            }
        }

        /// <summary>
        /// Reads the forced-purchase-quantity parameter and converts it to the enum, using
        /// OwnStockLevelManagement as the conversion fallback and also when no parameters come
        /// back. If the lookup returns nothing, the field stays null and the next read queries
        /// again.
        /// </summary>
        public StockLevelManagement StockLevelManagement
        {
            get
            {
                if (!stockLevelManagement.HasValue) 
                {
                    var forcedPurchaseQte = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { ValvoNia.Base.Parameters.Stock_ForcedPurchaseQty });
                    if (forcedPurchaseQte != null && forcedPurchaseQte.Count > 0) 
                    {
                        // The result of TryGetValue is not checked; if the key is absent, value
                        // holds the default of its type and is still passed to ToEnumType.
                        forcedPurchaseQte.TryGetValue(ValvoNia.Base.Parameters.Stock_ForcedPurchaseQty, out var value);
                        stockLevelManagement = value.ToEnumType(StockLevelManagement.OwnStockLevelManagement);
                    }
                }
                return stockLevelManagement ?? StockLevelManagement.OwnStockLevelManagement;
            }
        }

        /// <summary>
        /// Reads a boolean company parameter and keeps the converted result in
        /// profileEquivalenceEnabled.
        /// </summary>
        public bool ProfileEquivalenceEnabled 
        {
            get
            {
                if (!profileEquivalenceEnabled)
                {
                    var flags = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { Core.Base.Parameters.Stock_ProfileEquivalenceEnabled });
                    if (flags != null && flags.Count > 0)
                    {
                        flags.TryGetValue(Core.Base.Parameters.Stock_ProfileEquivalenceEnabled, out var profileEquivalenceEnabledAsObject);
                        profileEquivalenceEnabled = profileEquivalenceEnabledAsObject.ToBoolean();
                    }
                }
                return profileEquivalenceEnabled;
            }
        }

        /// <summary>
        /// Same lookup as ProfileEquivalenceEnabled, but for the material equivalence parameter.
        /// </summary>
        public bool MaterialEquivalenceEnabled 
        {
            get
            {
                if (!materialEquivalenceEnabled)
                {
                    var flags = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { Core.Base.Parameters.Stock_MaterialEquivalenceEnabled });
                    if (flags != null && flags.Count > 0)
                    {
                        flags.TryGetValue(Core.Base.Parameters.Stock_MaterialEquivalenceEnabled, out var materialEquivalenceEnabledAsObject);
                        materialEquivalenceEnabled = materialEquivalenceEnabledAsObject.ToBoolean();
                    }
                }
                return materialEquivalenceEnabled;
            }
        }

        /// <summary>
        /// Returns the dimension tolerance as a fraction: a stored value of 5 gives 0.05. When the
        /// lookup yields no number, 0.03 is returned.
        /// </summary>
        public double Tolerance 
        {
            get
            {
                if (!stockDimensionTolerance.HasValue)
                {
                    var parameters = BaseInfoApiCaller.GetParameters(CompanyId,  new string[] { Core.Base.Parameters.Stock_Tolerance });
                    if (parameters != null && parameters.Count > 0)
                    {
                        parameters.TryGetValue(Core.Base.Parameters.Stock_Tolerance, out var tolerance);
                        stockDimensionTolerance = tolerance.ToDoubleNullable();
                    }
                }
                return stockDimensionTolerance.HasValue ? stockDimensionTolerance.Value/100 : 0.03;
            }
        }

        /// <summary>
        /// Queried with company id 0 rather than CompanyId and converted through
        /// GetParameterEnumValue with Unite.None as the fallback; Unite.None is also returned when
        /// no parameters come back.
        /// </summary>
        public Unite ParamUnit 
        {
            get 
            {
                if (!paramUnit.HasValue)
                {
                    var parameters = BaseInfoApiCaller.GetParameters(0, new string[] { Core.Base.Parameters.Stock_ParamUnit });
                    if (parameters != null && parameters.Count > 0)
                        paramUnit = BaseInfoApiCaller.GetParameterEnumValue<Unite>(parameters, Core.Base.Parameters.Stock_ParamUnit, Unite.None);
                }
                return paramUnit ?? Unite.None;
            }
        }

        /// <summary>
        /// Starts as Unite.Undefined and changes only through the setter or the copy constructor;
        /// it is not saved, which SetDisplayUnit does per form.
        /// </summary>
        private Unite displayUnit = Unite.Undefined;

        public Unite DisplayUnit
        {
            get { return displayUnit; }
            set { displayUnit = value; }
        }
 
        /// <summary>
        /// Fetches the auto-number flag and the four document number patterns in one call. The
        /// result depends only on whether any of the four patterns is non-blank: for example, a set
        /// order pattern alone gives true. While the lookup returns nothing, false is returned and
        /// the next read queries again.
        /// </summary>
        public bool StockAutoNum 
        {
            get
            {
                if (!stockAutoNum.HasValue)
                {
                    var parameters = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { 
                        Core.Base.Parameters.Stock_StockAutoNum, 
                        Core.Base.Parameters.Stock_PriceEnquiryFormat, 
                        Core.Base.Parameters.Stock_OrderFormat,
                        Core.Base.Parameters.Stock_DeliveryFormat,
                        Core.Base.Parameters.Stock_PurchaseReqFormat
                    });
                    if (parameters != null && parameters.Count > 0)
                    {
                        // These out variables shadow the pattern fields, which is why the
                        // assignments below use this.
                        parameters.TryGetValue(Parameters.Stock_StockAutoNum, out var value);
                        parameters.TryGetValue(Parameters.Stock_PriceEnquiryFormat, out var stockPriceEnquiryAutoNumPattern);
                        parameters.TryGetValue(Parameters.Stock_OrderFormat, out var stockOrderAutoNumPattern);
                        parameters.TryGetValue(Parameters.Stock_DeliveryFormat, out var stockDeliveryAutoNumPattern);
                        parameters.TryGetValue(Parameters.Stock_PurchaseReqFormat, out var stockPurchaseReqAutoNum);
                        this.stockPurchaseReqAutoNumPattern = stockPurchaseReqAutoNum.ToStringValue(null);
                        this.stockDeliveryAutoNumPattern = stockDeliveryAutoNumPattern.ToStringValue(null);
                        this.stockPriceEnquiryAutoNumPattern = stockPriceEnquiryAutoNumPattern.ToStringValue(null);
                        this.stockOrderAutoNumPattern = stockOrderAutoNumPattern.ToStringValue(null);
                        this.stockAutoNum = (!string.IsNullOrWhiteSpace(this.stockPurchaseReqAutoNumPattern) || !string.IsNullOrWhiteSpace(this.stockOrderAutoNumPattern) || !string.IsNullOrWhiteSpace(this.stockDeliveryAutoNumPattern) || !string.IsNullOrWhiteSpace(this.stockPriceEnquiryAutoNumPattern));
                    }
                }
                return stockAutoNum ?? false;
            }
        }

        /// <summary>
        /// Like ParamUnit, this is queried with company id 0. Conversion falls back to false, and
        /// false is also returned when nothing comes back.
        /// </summary>
        public bool EdmEnabled 
        {
            get
            { 
                if (!edmEnabled.HasValue)
                {
                    var parameters = BaseInfoApiCaller.GetParameters(0, new string[] { Core.Base.Parameters.Stock_EdmEnabled });
                    if (parameters != null && parameters.Count > 0)
                    {
                        parameters.TryGetValue(Parameters.Stock_EdmEnabled, out var value);
                        edmEnabled = value.ToBoolean(false);
                    }
                }
                return edmEnabled ?? false;
            }
        }

        /// <summary>
        /// Company-level order approval flag; false when the lookup returns nothing or the value
        /// does not convert.
        /// </summary>
        public bool StockOrderApprovalEnabled
        {
            get
            {
                if (!orderApprovalEnabled.HasValue)
                {
                    var parameters = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { Core.Base.Parameters.Stock_OrderApprovalEnabled });
                    if (parameters != null && parameters.Count > 0)
                    {
                        parameters.TryGetValue(Parameters.Stock_OrderApprovalEnabled, out var value);
                        orderApprovalEnabled = value.ToBoolean(false);
                    }
                }
                return orderApprovalEnabled ?? false;
            }
        }

        /// <summary>
        /// Takes the first value in the returned dictionary without looking up its key, and relies
        /// on exactly one parameter being requested. A missing, zero or negative id all come back
        /// as 0.
        /// </summary>
        public int StockReportLabelsId
        {
            get
            {
                if (!stockReportLabelsIds.HasValue)
                {
                    var parameters = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { Core.Base.Parameters.Stock_ReportLabelsModel });
                    if (parameters != null && parameters.Count > 0)
                        stockReportLabelsIds = parameters.Values.First().ToInt32();
                }
                if (!stockReportLabelsIds.HasValue || stockReportLabelsIds.Value <= 0)
                    return 0;
                return stockReportLabelsIds.Value;
            }
        }

        /// <summary>
        /// The three getters below follow one pattern: request a single named parameter, convert
        /// it, and return the default of the type (false, or the default enum member) while the
        /// lookup returns nothing.
        /// </summary>
        public bool IsValuationEnabled
        {
            get
            {
                if (!isValuationEnabled.HasValue)
                {
                    var paramName = Core.Base.Parameters.Stock_ValuationEnabled;
                    var result = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { paramName });
                    if (result != null && result.Any())
                    {
                        result.TryGetValue(paramName, out var value);
                        isValuationEnabled = value.ToBoolean();
                    }
                }
                return isValuationEnabled.GetValueOrDefault();
            }
        }

        public StockValuationType ValuationType
        {
            get
            {
                if (!valuationType.HasValue)
                {
                    var paramName = Core.Base.Parameters.Stock_ValuationType;
                    var result = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { paramName });
                    if (result != null && result.Any())
                    {
                        result.TryGetValue(paramName, out var value);
                        valuationType = value.ToEnumType<StockValuationType>();
                    }
                }
                return valuationType.GetValueOrDefault();
            }
        }

        public bool IsProductManagementEnabled
        {
            get
            {
                if (!isProductManagementEnabled.HasValue)
                {
                    var paramName = Core.Base.Parameters.Stock_ProductManagementEnabled;
                    var result = BaseInfoApiCaller.GetParameters(CompanyId, new string[] { paramName });
                    if (result != null && result.Any())
                    {
                        result.TryGetValue(paramName, out var value);
                        isProductManagementEnabled = value.ToBoolean();
                    }
                }
                return isProductManagementEnabled.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Reading this runs StockAutoNum first, which loads the pattern fields. When no pattern at
        /// all is set, an empty string is returned instead of the stored field.
        /// </summary>
        public string StockPurchaseReqAutoNumPattern
        { 
            get 
            {
                if (StockAutoNum)
                    return stockPurchaseReqAutoNumPattern; 
                return string.Empty;
            }
        }

        /// <summary>
        /// True only when auto numbering is on and the purchase-request pattern itself is
        /// non-blank; another pattern being set is not enough. Null, empty and whitespace count
        /// alike.
        /// </summary>
        public bool HasStockPurchaseRequestAutoNumPattern
        {
            get { return !string.IsNullOrWhiteSpace(StockPurchaseReqAutoNumPattern); }
        }

        /// <summary>
        /// Same gate as StockPurchaseReqAutoNumPattern, applied to the order pattern.
        /// </summary>
        public string StockOrderAutoNumPattern
        {
            get
            {
                if (StockAutoNum)
                    return this.stockOrderAutoNumPattern;
                return string.Empty;
            }
        }

        public bool HasStockOrderAutoNumPattern
        {
            get { return !string.IsNullOrWhiteSpace(StockOrderAutoNumPattern); }
        }

        /// <summary>
        /// Same gate as StockPurchaseReqAutoNumPattern, applied to the price enquiry pattern.
        /// </summary>
        public string StockPriceEnquiryAutoNumPattern
        {
            get
            {
                if (StockAutoNum)
                    return this.stockPriceEnquiryAutoNumPattern;
                return string.Empty;
            }
        }
        
        public bool HasStockPriceEnquiryAutoNumPattern
        {
            get { return !string.IsNullOrWhiteSpace(StockPriceEnquiryAutoNumPattern); }
        }

        /// <summary>
        /// Null until LoadContributorRights has run, unless it was copied from another context.
        /// </summary>
        public IContributorRightsDto ContributorRights
        {
            get { return contributorRightsDto; }
        }   

        /// <summary>
        /// Id of actual mfc type.
        /// </summary>
        public int CurrentMfcId { get; set; }

        /// <summary>
        /// Function of actual Mfc.
        /// </summary>
        public Core.Base.Function CurrentFunction { get; set; }

        /// <summary>
        /// Constructor StockContext
        /// </summary>
        /// <param name="baseInfoApiCaller"></param>
        /// <param name="stockMgrApiCaller"></param>
        internal StockContext(IBackendApiCallerBaseInfo baseInfoApiCaller, BackendApiCallerStockMgr stockMgrApiCaller, int companyId, int userId)
        {
            // No backend call happens here; all settings load later through their getters.
            BaseInfoApiCaller = baseInfoApiCaller;
            StockMgrApiCaller = stockMgrApiCaller;
            CompanyId = companyId;
            UserId = userId;
        }

        /// <summary>
        /// Dupplicate constructor.
        /// </summary>
        /// <param name="stockContext"></param>
        internal StockContext(StockContext stockContext = null)
        {
            // Only the members below are copied; other cached settings such as tolerance or auto
            // numbering are loaded again by the copy on first read.
            if (stockContext != null)
            {
                // Reading the property rather than the field runs the source's lookup if it has
                // not happened yet, so the copy always holds a value, never null.
                this.stockLevelManagement = stockContext.StockLevelManagement;
                this.paramUnit = stockContext.paramUnit;
                this.contributorRightsDto = stockContext.ContributorRights;

                this.CompanyId = stockContext.CompanyId;
                this.UserId = stockContext.UserId;
                this.DisplayUnit = stockContext.DisplayUnit;
                this.BaseInfoApiCaller = stockContext.BaseInfoApiCaller;
                this.StockMgrApiCaller = stockContext.StockMgrApiCaller;
                this.CurrentMfcId = stockContext.CurrentMfcId;
                this.CurrentFunction = stockContext.CurrentFunction;
            }
        }

        /// <summary>
        /// Get last display unit for stock screen.
        /// </summary>
        /// <param name="formName"></param>
        /// <param name="retNullIfSaved"></param>
        /// <returns></returns>
        public static Unite GetDisplayUnit(string formName, bool retNullIfSaved)
        {
            if (String.IsNullOrEmpty(formName))
                throw new ArgumentNullException("formName");
            // When the global default-unit switch is on, any unit saved for the form is ignored
            // and Param.Unite is returned.
            if (Param.UniteDefaut)
                return Param.Unite;

            Unite result = Unite.Undefined;

            //Load saved value
            String rawUniteStock = SpConfiguration.GetAttribute(formName + "." + Core.Base.Parameters.Stock_DisplayUnit, true);
            // The key is the form name plus the display-unit parameter name, the same key
            // SetDisplayUnit writes. When nothing is saved, Param.DefaultStockUnit is returned,
            // not Param.Unite.
            if (!String.IsNullOrWhiteSpace(rawUniteStock))
            {
                if (result == Unite.Undefined)
                    result = rawUniteStock.ToEnumType<Unite>(Unite.Undefined);
            }
            else
                return Param.DefaultStockUnit;

            //If undefined : get it from param
            if (retNullIfSaved)
                return result;
            // This is reached only when retNullIfSaved is false. A saved text that matches no
            // Unite member parses to Undefined, so it is returned as Undefined when the flag is
            // set and replaced by Param.Unite here otherwise.
            if (result == Unite.Undefined)
                result = Param.Unite;

            return result;
        }

        /// <summary>
        /// Save display unit for stock screen.
        /// </summary>
        /// <param name="displayUnit"></param>
        public static void SetDisplayUnit(string formName, Unite displayUnit)
        {
            // Stores the enum name so GetDisplayUnit can parse it back with ToEnumType. Unlike
            // GetDisplayUnit, this method does not check formName.
            SpConfiguration.SetAttribute(formName + "." + Parameters.Stock_DisplayUnit, displayUnit.ToString(), true);
        }

        /// <summary>
        /// Load contributor func
        /// </summary>
        public void LoadContributorRights()
        {
            // Loads only once; later calls do nothing while rights are held, so this instance does
            // not see rights that change on the backend afterwards.
            if (contributorRightsDto == null)
                contributorRightsDto = StockMgrApiCaller.GetContributorRights(CompanyId, UserId, moduleCategoryIdForStock);
        }

        /// <summary>
        /// Get function from right.
        /// </summary>
        /// <param name="moduleFunctionKey"></param>
        /// <param name="defaultFunction"></param>
        /// <returns></returns>
        private Core.Base.Function GetFunction(ModuleFunctionKeys moduleFunctionKey, Core.Base.Function defaultFunction = null)
        {
            // Admin status comes from the loaded rights when they are present; without them it is
            // decided by IsUserSelbeRel on the current login.
            bool isAdmin;
            if (ContributorRights != null)
                isAdmin = ContributorRights.IsAdmin;
            else
                isAdmin = ValvoNia.Single.Tools.IsUserSelbeRel(CurrentUser.Login);
            // Admins skip the per-function checks and get the caller's default, or AdminFunction
            // when no default is given.
            if (isAdmin)
                return defaultFunction ?? Extensions.AdminFunction();

            // Non-admins get the rights stored under the integer value of the function key. A
            // missing entry or unloaded rights gives ReadOnlyFunction, so calling these getters
            // before LoadContributorRights leaves non-admins read-only.
            if (ContributorRights != null && ContributorRights.ModuleFunctionRights.TryGetValue((int)moduleFunctionKey, out ModuleFunctionRightsDto rightsDto))
            {
                return rightsDto.ToFunction();
            }
            return Core.Base.Function.ReadOnlyFunction();
        }

        /// <summary>
        /// Retrieve the stock Input function.
        /// </summary>
        /// <returns></returns>
        public Core.Base.Function GetStockInputFunction() => GetFunction(ModuleFunctionKeys.StockInput);

        /// <summary>
        /// Retrieve the stock output function.
        /// </summary>
        /// <returns></returns>
        public Core.Base.Function GetStockOutputFunction() => GetFunction(ModuleFunctionKeys.StockOutput);

        /// <summary>
        /// Retrive the movement function.
        /// </summary>
        /// <returns></returns>
        public Core.Base.Function GetMovementFunction() => GetFunction(ModuleFunctionKeys.StockMovements);

        /// <summary>
        /// Retrieve the booking function.
        /// </summary>
        /// <param name="defaultFunction"></param>
        /// <returns></returns>
        public Core.Base.Function GetBookingFunction(Core.Base.Function defaultFunction = null) => GetFunction(ModuleFunctionKeys.Bookings, defaultFunction);

        /// <summary>
        /// Retrieve the option function.
        /// </summary>
        /// <param name="defaultFunction"></param>
        /// <returns></returns>
        public Core.Base.Function GetOptionFunction(Core.Base.Function defaultFunction = null) => GetFunction(ModuleFunctionKeys.Bookings, defaultFunction);

        /// <summary>
        /// Retrieve th order function.
        /// </summary>
        /// <returns></returns>
        public Core.Base.Function GetOrderFunction() => GetFunction(ModuleFunctionKeys.Orders);

        /// <summary>
        /// Retrieve the delivery function.
        /// </summary>
        /// <returns></returns>
        public Core.Base.Function GetDeliveryFunction() => GetFunction(ModuleFunctionKeys.OrderDelivery);

        /// <summary>
        /// Retrieve the price response function.
        /// </summary>
        /// <returns></returns>
        public Core.Base.Function GetPriceResponseFunction() => GetFunction(ModuleFunctionKeys.PriceResponse);
    }
}
