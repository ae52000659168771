/*
 * Exposes one company's settings as typed, read-only properties. Each getter calls
 * GetParamValue<T>() from the SpBaseConfiguration base with no key argument. The ParamInitializer
 * attribute on each property carries the parameter name, the company scope, the category and, in
 * most cases, a fourth argument. The only state held in this class is the company id, which is
 * fixed by the constructor. Every setting value therefore comes from the base class's lookup and
 * not from a field here.
 */
using System;
using static ValvoNia.Base.ConfigurationParams;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// The T passed to GetParamValue differs per property (bool, int, double, string and several
    /// enums), so the base lookup must be able to produce each of those types.
    /// </summary>
    public class CompanyConfiguration : SpBaseConfiguration, ICompanyConfiguration
    {
        #region [fields]
        /// <summary>
        /// Set once in the constructor through the private setter and never changed afterwards.
        /// </summary>
        private int fCompanyId;
        #endregion

        #region [properties]
        public int CompanyId { 
            get { return fCompanyId; }
            private set { fCompanyId = value; }
        }

        /// <summary>
        /// This attribute passes three arguments, while every other property in the class passes a
        /// fourth one as well.
        /// </summary>
        [ParamInitializer("GESTION_PRODUITS", ParamScope.Company, ParamCategory.None)]
        public bool ProductsManagementEnabled
        {
            get { return GetParamValue<bool>(); }
            // The setter is private and empty, so any assignment is discarded. Reading always goes
            // back through GetParamValue. The same pattern repeats on every setting property
            // below.
            private set { }
        }

        [ParamInitializer("PREASSEMBLAGE", ParamScope.Company, ParamCategory.None, null)]
        public bool PreAssembly
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }
        
        [ParamInitializer("STOCK_VALUATION_MANAGEMENT", ParamScope.Company, ParamCategory.None, null)]
        public bool ValuationEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("STOCK_LEVEL_MANAGEMENT", ParamScope.Company, ParamCategory.None, null)]
        public StockLevelManagement LevelManagement
        {
            get { return GetParamValue<StockLevelManagement>(); }
            private set { }
        }

        /// <summary>
        /// This is the only fourth argument in the class that is not null. 3.0d/100 is evaluated in
        /// double arithmetic to 0.03. Writing 3/100 instead would be integer division and give 0.
        /// </summary>
        [ParamInitializer("STOCK_PCT_DIM_TOLERANCE", ParamScope.Company, ParamCategory.None, 3.0d/100)]
        public double DimensionTolerance
        {
            // The value is returned as a double fraction, for example 0.03, and not as a
            // whole-number percentage.
            get { return GetParamValue<double>(); }
            private set { }
        }

        [ParamInitializer("STOCK_SCRAP_SIZE_INCREMENT", ParamScope.Company, ParamCategory.None, null)]
        public int ScrapSizeIncrement
        {
            get { return GetParamValue<int>(); }
            private set { }
        }

        [ParamInitializer("STOCK_PRQ_AUTO_NUM_PATTERN", ParamScope.Company, ParamCategory.None, null)]
        public string PurchaseRequestAutoNumber
        {
            // The pattern is returned as the raw string; nothing in this class parses or applies
            // it.
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("STOCK_ORD_AUTO_NUM_PATTERN", ParamScope.Company, ParamCategory.None, null)]
        public string OrderAutoNumber
        {
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("STOCK_DLV_AUTO_NUM_PATTERN", ParamScope.Company, ParamCategory.None, null)]
        public string DeliveryAutoNumber
        {
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("STOCK_PENQ_AUTO_NUM_PATTERN", ParamScope.Company, ParamCategory.None, null)]
        public string PriceEnquiryAutoNumber
        {
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("STOCK_PNI_INTERFACE", ParamScope.Company, ParamCategory.None, null)]
        public bool PniInterfaceEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("STOCK_TRK_REPORT", ParamScope.Company, ParamCategory.None, null)]
        public int TrackingReport
        {
            get { return GetParamValue<int>(); }
            private set { }
        }

        [ParamInitializer("RIBLON_TYPE", ParamScope.Company, ParamCategory.None, null)]
        public ScrapType ScrapType
        {
            get { return GetParamValue<ScrapType>(); }
            private set { }
        }

        [ParamInitializer("RIBLON_LEN", ParamScope.Company, ParamCategory.None, null)]
        public double ScrapLength
        {
            get { return GetParamValue<double>(); }
            private set { }
        }

        [ParamInitializer("RIBLON_POURCENTAGE", ParamScope.Company, ParamCategory.None, null)]
        public double ScrapPercentage
        {
            get { return GetParamValue<double>(); }
            private set { }
        }

        [ParamInitializer("ANL_FIRST_DAY_OF_WEEK", ParamScope.Company, ParamCategory.None, null)]
        public DayOfWeek AnalysisFirstDayOfWeek
        {
            // The value is read straight as System.DayOfWeek, so the stored setting must convert
            // to that enum, where Sunday is 0.
            get { return GetParamValue<DayOfWeek>(); }
            private set { }
        }


        [ParamInitializer("STOCK_VALUATION_TYPE", ParamScope.Company, ParamCategory.None, null)]
        public StockValuationType ValuationType
        {
            get { return GetParamValue<StockValuationType>(); }
            private set { }
        }

        [ParamInitializer("STOCK_BATCH_NUMBERING", ParamScope.Company, ParamCategory.None, null)]
        public TrackingAutoNumberPattern TrackingAutoNumberPattern
        {
            get { return GetParamValue<TrackingAutoNumberPattern>(); }
            private set { }
        }

        [ParamInitializer("STOCK_BATCH_NUMBERING_PRE", ParamScope.Company, ParamCategory.None, null)]
        public string TrackingAutoNumberPrefix
        {
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("STOCK_BATCH_NUMBERING_SEP", ParamScope.Company, ParamCategory.None, null)]
        public string TrackingAutoNumberSeparator
        {
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("STOCK_SCRAP_NEW_TRACK", ParamScope.Company, ParamCategory.None, null)]
        public bool ScrapNewTracking
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("STOCK_ORDER_APPROVAL", ParamScope.Company, ParamCategory.None, null)]
        public bool OrderApprovalEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("STOCK_CMT_AUTO_TYPE", ParamScope.Company, ParamCategory.None, null)]
        public StockAutomaticCommentType StockAutomaticComment
        {
            get { return GetParamValue<StockAutomaticCommentType>(); }
            private set { }
        }

        /// <summary>
        /// If enabled, This create multiple phases per job
        /// Else, there is only one phases per post. (since a phases is created when creating a transaction, we need some flag)
        /// If enabled, jobs can be created. (crating one will create an automatic phase, (allowing an upgrade for non phase companies)
        /// </summary>
        [ParamInitializer("PHASE", ParamScope.Company, ParamCategory.None, null)]
        public bool PhaseAndJobEnabled
        {
            // The getter is the same GetParamValue<bool>() call as the other flags; the behaviour
            // described above is not enforced in this class.
            get { return GetParamValue<bool>(); }
            private set { }
        }

        /// <summary>
        /// If enabled, transaction can have packages assigned to them
        /// To scan reception, pres, preass using a scanner, this parameter is needed.
        /// </summary>
        [ParamInitializer("PKG_MANAGEMENT", ParamScope.Company, ParamCategory.None, null)]
        public bool PackageManagementEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }
        #endregion

        #region [ctor]
        /* ctor */
        public CompanyConfiguration(int companyId)
        {
            // The private setter is the only way to set CompanyId, and this constructor is its
            // only caller. The parameterless base constructor runs before this line.
            CompanyId = companyId;
        }
        #endregion
    }
}
