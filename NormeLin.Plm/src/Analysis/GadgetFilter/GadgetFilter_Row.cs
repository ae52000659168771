/*
 * Wraps one gadget filter data row with typed accessors and can run the filter's stored SQL text
 * to fetch its values. GAD_ID and GFL_ID index their columns directly, while each GFL_* accessor
 * first checks that the column exists. GetFilterValues sets the connection's context info to the
 * current language before running that text.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
namespace NormeLin.Plm.Analysis.GadgetFilter
{
	public class GadgetFilter_Row : Row
	{

        #region Constructor

        public GadgetFilter_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public GadgetFilter_Row(DataTable dt) : base(dt)
        {
        }        
        #endregion

        #region Properties
        public object GAD_ID
		{
			get
			{
				return this["GAD_ID"];
			}
			set
			{
				this["GAD_ID"] = value;
			}
		}

		public object GFL_ID
		{
			get
			{
				return this["GFL_ID"];
			}
			set
			{
				this["GFL_ID"] = value;
			}
		}

		public object GFL_NAM
		{
			get
			{
				// A missing column reads as DBNull.Value and writes to it are silently dropped, so
				// it looks the same as an empty cell.
				return (this.ContainProperty("GFL_NAM") ? this["GFL_NAM"] : DBNull.Value);
			}
			set
			{
				if (this.ContainProperty("GFL_NAM"))
					this["GFL_NAM"] = value;
			}
		}

		public object GFL_TBL
		{
			get
			{
				return (this.ContainProperty("GFL_TBL") ? this["GFL_TBL"] : DBNull.Value);
			}
			set
			{
				if (this.ContainProperty("GFL_TBL"))
					this["GFL_TBL"] = value;
			}
		}

		public object GFL_CLM
		{
			get
			{
				return (this.ContainProperty("GFL_CLM") ? this["GFL_CLM"] : DBNull.Value);
			}
			set
			{
				if (this.ContainProperty("GFL_CLM"))
					this["GFL_CLM"] = value;
			}
		}

		public object GFL_CLM2
		{
			get
			{
				return (this.ContainProperty("GFL_CLM2") ? this["GFL_CLM2"] : DBNull.Value);
			}
			set
			{
				if (this.ContainProperty("GFL_CLM2"))
					this["GFL_CLM2"] = value;
			}
		}

		public object GFL_RQT
		{
			get
			{
				return (this.ContainProperty("GFL_RQT") ? this["GFL_RQT"] : DBNull.Value);
			}
			set
			{
				if (this.ContainProperty("GFL_RQT"))
					this["GFL_RQT"] = value;
			}
		}

		public object GFL_TYP
		{
			get
			{
				return (this.ContainProperty("GFL_TYP") ? this["GFL_TYP"] : DBNull.Value);
			}
			set
			{
				if (this.ContainProperty("GFL_TYP"))
					this["GFL_TYP"] = value;
			}
		}
		#endregion

		public GadgetFilterType FilterType
		{
			get
			{
				// Rows from GetAllWithDef hold GFL_TYP as a BIT, so the raw value converted here
				// is 0 or 1 for them.
				return this.GFL_TYP.ToEnumType<GadgetFilterType>();
			}
		}

		public override void SetDefaultValue()
		{
		}

        /// <summary>
        /// Returns null when GFL_RQT is null, DBNull or empty text, and otherwise the table that
        /// text produces.
        /// </summary>
        public DataTable GetFilterValues(int cpyId)
        {
	        if (GFL_RQT.IsNullOrDbNull()) return null;
	        var strSql = GFL_RQT.ToString();
	        if (string.IsNullOrEmpty(strSql)) return null;
	        DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strSql);
			SP_DataTable tab = null;
            var registry = Variables.Langue;
            ConnexionManager.PlmMain.SetContextInfo((int)registry);
            // Contains is an ordinal, case-sensitive test: text mentioning @CPY_ID gets cpyId
            // bound, other text runs without parameters, and @cpy_id would stay unbound.
            if (strSql.Contains("@CPY_ID"))
            {
                ConnexionManager.PlmMain.AddIntParameter(cmd, "@CPY_ID", cpyId);          
            }
            // The adapter this returns is discarded, so the factory's shared adapter stays
            // untouched.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tab);

			return tab;
        }
    }
}
