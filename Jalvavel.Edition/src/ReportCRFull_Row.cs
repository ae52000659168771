/*
 * Wraps a data row describing a report definition and exposes its columns as properties, along
 * with translated labels for display. The export options for rename, date and Excel type only take
 * effect while DirectoryEnable is true. That is the case when the row has an export directory or
 * the global Param.PrintExportFolder is set. NotifyPropertyChanged chains the updates: a change to
 * REP_EXP_DIR raises DirectoryEnable and zeroes the gated columns once no directory applies, and
 * DirectoryEnable then raises the three label properties. The module labels come from a
 * comma-separated list of module ids stored in the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin;
using NormeLin.Base;


namespace Jalvavel.Edition
{
	[System.Diagnostics.DebuggerDisplay("REP_NAM={this.REP_NAM}, REP_EXP_DIR={this.REP_EXP_DIR}, REP_EXP_RENAME={this.REP_EXP_RENAME}, REP_EXP_DATE={this.REP_EXP_DATE}, REP_EXP_EXL_TYPE={this.REP_EXP_EXL_TYPE}")]
	public partial class ReportCRFull_Row : Row
	{
	    /// <summary>
	    /// Built on the first read of LabelExportExcel and then kept for the life of the row, so
	    /// the format list is loaded and translated only once per row.
	    /// </summary>
	    private ExcelFormatExportCollection _excelFormatExportCollection;

	    /// <summary>
	    /// Either source is enough: if REP_EXP_DIR is empty but Param.PrintExportFolder is set, the
	    /// export options stay enabled.
	    /// </summary>
	    public bool DirectoryEnable
	    {
	        get { return !string.IsNullOrEmpty(REP_EXP_DIR.ToStringValue(string.Empty)) || !string.IsNullOrEmpty(Param.PrintExportFolder); }
	    }

		#region ctor

	    public ReportCRFull_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public ReportCRFull_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// The base call runs first. The call on nameof(DirectoryEnable) re-enters this method with
		/// a different name, so the REP_EXP_DIR branch does not run again and the recursion stops
		/// after one level.
		/// </summary>
		protected override void NotifyPropertyChanged(string sProp)
		{
			base.NotifyPropertyChanged(sProp);
			if (sProp == REP_EXP_DIR_Column)
			{
				NotifyPropertyChanged(nameof(this.DirectoryEnable));
				
				// If the directory was cleared and no global folder exists, the stored export
				// options are reset to 0 so that stale values do not return when a directory is
				// set again.
				if (!this.DirectoryEnable)
				{
					// The setters only write while DirectoryEnable is true, so the columns are
					// written through the indexer to bypass that gate.
					this[REP_EXP_RENAME_Column] = 0;
					this[REP_EXP_DATE_Column] = 0;
					this[REP_EXP_EXL_TYPE_Column] = 0;
				}
			}
			// Reached through the re-entrant call above, so every REP_EXP_DIR change refreshes the
			// three labels that depend on the gated getters.
			if (sProp == nameof(this.DirectoryEnable))
			{
				this.NotifyPropertyChanged(nameof(this.LabelExportExcel));
				this.NotifyPropertyChanged(nameof(this.LabelRename));
				this.NotifyPropertyChanged(nameof(this.LabelDateExport));
			}
		}

		/// <summary>
		/// A new report is marked as personalised (REP_FLG_PERSO = 1, so IsStandard is false). Its
		/// export options are zeroed through the indexer because the setters ignore writes while no
		/// directory is set.
		/// </summary>
		public override void SetDefaultValue()
		{
			this.REP_FLG_PERSO = 1;
			this.REP_RPT_FILE = "";
			this[REP_EXP_RENAME_Column] = 0;
			this[REP_EXP_DATE_Column] = 0;
			this[REP_EXP_EXL_TYPE_Column] = 0;
		}

		#endregion
		#region Accessors

		public object REP_ID
		{
			get { return this[REP_ID_Column]; }
			set { this[REP_ID_Column] = value; }
		}

		/// <summary>
		/// Declared with new to hide a CPY_ID member of the base Row; it reads the column of this
		/// row.
		/// </summary>
		public new object CPY_ID
		{
			get { return this[CPY_ID_Column]; }
			set { this[CPY_ID_Column] = value; }
		}

		public object REP_NAM
		{
			get { return this[REP_NAM_Column]; }
			set { this[REP_NAM_Column] = value; }
		}

		public object REP_CAT
		{
			get { return this[REP_CAT_Column]; }
			set { this[REP_CAT_Column] = value; }
		}

		public object REP_CMT
		{
			get { return this[REP_CMT_Column]; }
			set { this[REP_CMT_Column] = value; }
		}

		public object REP_FLG_PERSO
		{
			get { return this[REP_FLG_PERSO_Column]; }
			set { this[REP_FLG_PERSO_Column] = value; }
		}

		public object REP_PAR
		{
			get { return this[REP_PAR_Column]; }
			set { this[REP_PAR_Column] = value; }
		}

		public object REP_RPT_FILE
		{
			get { return this[REP_RPT_FILE_Column]; }
			set { this[REP_RPT_FILE_Column] = value; }
		}

		public object REP_STD_OVERRIDES
		{
			get { return this[REP_STD_OVERRIDES_Column]; }
			set { this[REP_STD_OVERRIDES_Column] = value; }
		}

		public object REP_EXP_DIR 
		{
			get { return this[REP_EXP_DIR_Column]; } 
			set { this[REP_EXP_DIR_Column] = value; }
		}

		/// <summary>
		/// While DirectoryEnable is false, the getter reports 0 whatever is stored and the setter
		/// drops the value without any error.
		/// </summary>
		public object REP_EXP_RENAME
		{
			get { return this.DirectoryEnable ? this[REP_EXP_RENAME_Column] : 0; }
			set
			{
			    if (this.DirectoryEnable)
			    {
			        this[REP_EXP_RENAME_Column] = value;
			    }
			}
		}
		
		public object REP_EXP_EXL_TYPE 
		{
			get { return this.DirectoryEnable ? this[REP_EXP_EXL_TYPE_Column] : 0; }
			set
			{
                if (this.DirectoryEnable)
                {
                    this[REP_EXP_EXL_TYPE_Column] = value;
                }
			}
		}

		public object REP_EXP_DATE
		{
			get { return this.DirectoryEnable ? this[REP_EXP_DATE_Column] : 0; }
			set
		    {
                if (this.DirectoryEnable)
                {
                    this[REP_EXP_DATE_Column] = value;
                }
            }
        }

        /// <summary>
        /// Read-only here; LabelUSED reads the same data through the literal column name "USED".
        /// </summary>
        public object USED
		{
			get { return this[USED_Column]; }
		}

        /// <summary>
        /// These three flags are not stored in the row; they are set from outside and only feed the
        /// Label* properties below.
        /// </summary>
        public bool FileDontExist { get; set; }

        public bool RowDontExist { get; set; }

        public bool IsOverrided { get; set; }

        public string LabelExportExcel
        {
            get
            {
                if (_excelFormatExportCollection == null)
                {
                    _excelFormatExportCollection = ExcelFormatExportCollection.GetAll();
                    _excelFormatExportCollection.DoTrad();
                }

                // A value that does not convert to the enum falls back to ExcelFormatExport.Excel
                // before the lookup by its integer value.
                var excelFormatExport = REP_EXP_EXL_TYPE.ToEnumType(ExcelFormatExport.Excel);
                return _excelFormatExportCollection.GetByValue((int)excelFormatExport).TradText;
            }
        }
        
        public string LabelRename
        {
            // ToInt32(-1) maps a value that cannot be read to -1, so only a positive number shows
            // YES; while exports are disabled the getter returns 0, which shows NO.
            get { return REP_EXP_RENAME.ToInt32(-1) > 0 ? Traduction.TradWord("YES") : Traduction.TradWord("NO"); }
        }

        public string LabelDateExport
        {
            get { return REP_EXP_DATE.ToInt32(-1) > 0 ? Traduction.TradWord("YES") : Traduction.TradWord("NO"); }
        }
        
        public string LabelFileExist { get { return !FileDontExist ? Traduction.TradWord("LOADED") :   Traduction.TradWord("NOT_LOADED"); }}

        public string LabelUSED { get { return ((object)this["USED"]).ToBoolean() ? Traduction.TradWord("USED") : Traduction.TradWord("NOT_USED"); } }

        public string LabelRowExist { get { return !RowDontExist ? Traduction.TradWord("EXIST") : Traduction.TradWord("DONT_EXIST"); } }
        
        /// <summary>
        /// Gives an empty string rather than a "not overridden" text, so nothing is shown for
        /// ordinary reports.
        /// </summary>
        public string LabelIsOverrided { get { return !IsOverrided ? string.Empty : Traduction.TradWord("TEMPLATE_OVERRIDED"); } }

		public string REP_NAMTranslated
		{
			// The uppercased stored name is the first argument to TradWord and the stored name as
			// written is the second.
			get { return Traduction.TradWord(((object)this[REP_NAM_Column]).ToString().ToUpper(), ((object)this[REP_NAM_Column]).ToString(), false); }
		}

		public string REP_CATTranslated
		{
			get { return Traduction.TradWord(((object)this[REP_CAT_Column]).ToString().ToUpper(), ((object)this[REP_CAT_Column]).ToString(), false); }
		}

        /// <summary>
        /// Each comma-separated id is parsed, and any id that is not an integer or has no
        /// translated text is skipped. int.TryParse accepts surrounding spaces, so "3, x,1" yields
        /// the texts for 3 and 1. An empty column splits into a single empty entry and returns "".
        /// </summary>
        public string Modules
        {
            get
            {
                var arrModulesId = ((object)this[REP_MOD_IDS_Column]).ToString().Split(',');

                List<string> modules = new List<string>();
	            var idx = 0;

	            while (idx < arrModulesId.Length)
	            {
		            var id = arrModulesId[idx];
		            int idInt = 0;
		            var sModule = int.TryParse(id, out idInt) ? ReportModuleTypeCollection.GetTradTextById(idInt) : string.Empty;
		            if (!string.IsNullOrEmpty(sModule))
		            {
			            modules.Add(sModule);
		            }

		            // The list is sorted on every pass, so the joined result is alphabetical
		            // rather than in stored id order.
		            modules.Sort();

		            idx++;
	            }
	            return string.Join(", ", modules.ToArray());
            }
        }

        /// <summary>
        /// Returns the text of the first id in stored order that has a translation, which is not
        /// necessarily the first one alphabetically in Modules; returns "" if no id resolves.
        /// </summary>
        public string Module
        {
            get
            {
                var arrModulesId = ((object)this[REP_MOD_IDS_Column]).ToString().Split(',');
                
	            var idx = 0;

	            while (idx < arrModulesId.Length)
	            {
		            var id = arrModulesId[idx];
		            int idInt = 0;
		            var sModule = int.TryParse(id, out idInt) ? ReportModuleTypeCollection.GetTradTextById(idInt) : string.Empty;
		            if (!string.IsNullOrEmpty(sModule))
		            {
			            return sModule;
		            }

		            idx++;
	            }
	            return string.Empty;
            }
        }

        /// <summary>
        /// Only an exact 0 counts as standard; an unreadable flag becomes -1 and is treated as
        /// personalised.
        /// </summary>
        public bool IsStandard { get { return ((object)this[REP_FLG_PERSO_Column]).ToInt32(-1) == 0; } }
		#endregion
	}
}
