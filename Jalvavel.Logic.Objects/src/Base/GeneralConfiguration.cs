/*
 * Exposes general application settings as typed, read-only properties. Each property carries a
 * ParamInitializer attribute that names its parameter key. Its getter asks the SpBaseConfiguration
 * base for the value through GetParamValue with the property's type, passing no key itself. The
 * private setters are empty, so assigning a value has no effect. MainLanguage is the exception: it
 * returns the readonly _mainLanguage field instead of going through GetParamValue.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Unit={this.Unit}, EdmEnabled={this.EdmEnabled}")]
    public class GeneralConfiguration : SpBaseConfiguration, IGeneralConfiguration, ILogicObject
    {
        /// <summary>
        /// Backing value for MainLanguage; because it is readonly, it can only be set at
        /// construction.
        /// </summary>
        readonly Langue _mainLanguage;

        #region Configuration informations Members

        [ParamInitializer("CONTRACT")]
        public bool ContractsEnabled
        {
            get { return GetParamValue<bool>(); }
            // A write through this setter is discarded; reads still go to GetParamValue.
            private set { }
        }

        [ParamInitializer("UNITE")]
        public Unite Unit
        {
            get { return GetParamValue<Unite>(); }
            private set { }
        }

        [ParamInitializer("UNITE_DEFAUT")]
        public bool UseDefaultUnit
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("SURFACE")]
        public bool Surface
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("EDM_ACT")]
        public bool EdmEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("EDM_FOLDER")]
        public string EdmFolderPath
        {
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("SUBCONTRACTING")]
        public bool SubcontractingEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("SUB_FOLDER")]
        public string SubcontractingFolderPath
        {
            get { return GetParamValue<string>(); }
            private set { }
        }

        [ParamInitializer("LANGUE_DEFAUT")]
        public Langue MainLanguage => _mainLanguage;

        /// <inheritdoc/>
        public string InternalBulkMsg { get; }

        /// <inheritdoc/>
        public string InternalBulkMsgLang2 { get; }

        [ParamInitializer("QRCODE_MGT")]
        public bool QRCodeEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        [ParamInitializer("SUPERVISOR_AUTOREFRESH")]
        public bool SupervisorAutoRefreshEnabled
        {
            get { return GetParamValue<bool>(); }
            private set { }
        }

        /// <summary>
        /// Read as an int; nothing here fixes its unit or rejects zero or negative values.
        /// </summary>
        [ParamInitializer("SUPERVISOR_AUTOREFRESH_DELAY")]
        public int SupervisorAutoRefreshDelay
        {
            get { return GetParamValue<int>(); }
            private set { }
        }

        [ParamInitializer("DEFAULT_STOCK_UNIT")]
        public Unite DefaultStockUnit
        {
            get { return GetParamValue<Unite>(); }
            private set { }
        }

		/// <summary>
		/// Typed int rather than Unite, unlike DefaultStockUnit, so callers get the raw number.
		/// </summary>
		[ParamInitializer("DEFAULT_VALUATION_PROFILE_UNIT")]
		public int DefaultValuationProfileUnit
		{
			get { return GetParamValue<int>(); }
			private set { }
		}

        #endregion
    }
}
