/*
 * Wraps one gadget data row and exposes its columns by name as untyped object properties, plus
 * typed views of the type, comparison and default-kind columns. A row is built either around an
 * existing DataRow or for a DataTable, as the factory does when creating default gadgets.
 */
using System;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Plm.Analysis.GadgetFilter;
using NormeLin.Plm.Analysis.GadgetValues;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Analysis.GadgetRegroup;
using NormeLin.Base.Trad;
using NormeLin.Base.Param;

namespace NormeLin.Plm.Analysis.Gadget
{
/// <summary>
/// The debugger shows each row by its name and default flag.
/// </summary>
[System.Diagnostics.DebuggerDisplay("GAD_NAM={this.GAD_NAM}, GAD_FLG={this.GAD_FLG}")]
   public class Gadget_Row : Row
    {
		/// <summary>
		/// Gets the GAD_ID value.
		/// </summary>
		public object GAD_ID
		{
			// GAD_ID has no setter, so it can only be read from the row.
			get
			{
				return this["GAD_ID"];
			}
		}

		/// <summary>
		/// Gets or sets the GAD_NAM value.
		/// </summary>
		public object GAD_NAM
		{
			get
			{
				return this["GAD_NAM"];
			}
			set
			{
				this["GAD_NAM"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the GAD_TYP value.
		/// </summary>
		public object GAD_TYP
		{
			get
			{
				return this["GAD_TYP"];
			}
			set
			{
				this["GAD_TYP"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the GAD_CAT value.
		/// </summary>
		public object GAD_CAT
		{
			get
			{
				return this["GAD_CAT"];
			}
			set
			{
				this["GAD_CAT"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the GAD_COMPARE value.
		/// </summary>
		public object GAD_COMPARE
		{
			get
			{
				return this["GAD_COMPARE"];
			}
			set
			{
				this["GAD_COMPARE"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the GAD_FLG value.
		/// </summary>
		public object GAD_FLG
		{
			get
			{
				return this["GAD_FLG"];
			}
			set
			{
				this["GAD_FLG"] = value;
			}
		}

		
		/// <summary>
		/// Reads GAD_COMPARE as an int through Convert.ToInt32, which gives 0 for null and throws
		/// on DBNull.Value; the setter writes the same column as GAD_COMPARE.
		/// </summary>
		public int GAD_COMPARE_Int
		{
			get
			{
				return Convert.ToInt32(this["GAD_COMPARE"]);
			}
			set
			{
				this["GAD_COMPARE"]= value;
			}
		}
		
		/// <summary>
		/// Converts GAD_TYP with ToEnumType and passes GadgetType.Line as the fallback; Comparison
		/// and DefaultType below pass None instead.
		/// </summary>
		public ValvoNia.Base.Enums.GadgetType GadgetType
        {
            get { return (ValvoNia.Base.Enums.GadgetType)GAD_TYP.ToEnumType(typeof(ValvoNia.Base.Enums.GadgetType), ValvoNia.Base.Enums.GadgetType.Line); }
        }

		public ValvoNia.Base.Enums.GadgetComparison Comparison
        {
            get { return GAD_COMPARE.ToEnumType<ValvoNia.Base.Enums.GadgetComparison>(ValvoNia.Base.Enums.GadgetComparison.None); }
        }
		
		public ValvoNia.Base.Enums.GadgetDefaultType DefaultType
		{
			get { return GAD_FLG.ToEnumType<ValvoNia.Base.Enums.GadgetDefaultType>(ValvoNia.Base.Enums.GadgetDefaultType.None); }
		}


		public Gadget_Row(System.Data.DataRow dtRow) : base(dtRow)
        {}

        public Gadget_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Resets the type, compare and flag columns to 0 and the category to an empty string,
        /// leaving GAD_NAM and GAD_ID as they are.
        /// </summary>
        public override void SetDefaultValue()
        {
            GAD_TYP = 0;
            GAD_CAT = "";
            GAD_COMPARE = 0;
            GAD_FLG = 0;
        }
    }
}
