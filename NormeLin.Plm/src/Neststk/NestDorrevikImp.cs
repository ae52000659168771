/*
 * Holds one nest stock record as loosely typed field values, filled either from a Neststk_Row or
 * by object initializers, as Clone does. Every field is an object, so it can hold a CLR null,
 * DBNull.Value or a boxed value. ToString builds a readable label from the identifying fields and
 * the dimensions. NST_CST_ToString and NST_REF_ToString turn one field each into a string for
 * display.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.PlateNesting;
namespace NormeLin.Plm.Neststk
{
	/// <summary>
	/// The debugger shows NST_TYP and PRF_ID for each instance, not the ToString label.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("NST_TYP={this.NST_TYP}, PRF_ID={this.PRF_ID}")]
	public class NestDorrevikImp : ICloneable
	{
		#region Fields

		public object NUM_BON;
		public object PRF_ID;
		public object PRF_NAM;
		public object MAT_ID;
		public object MAT_NAM;
		public object TRT_ID;
		public object NST_LEN;
		public object NST_WDT;
		public object NST_QTY;
		public object NST_CST;
		public object NST_CLEIMP;
		public object COM_ID;
		public object DWG_ID;
		public object NST_TYP;
		public object NST_UNI;
		public object NST_CLEMISE_EN_BARRE;
		public object NST_DATE_LIV;
		public object NST_NEXT_DATE_LIV;
		public object NST_ORD;
		public object NST_SUP;
		public object NST_CER;
		public object NST_REF;
		public object NST_GUID;
		public object NST_FILENAME;
		public object CNT_NAM;
		public object COM_NAM;
		public object DWG_NAM;
		public object CTY_NAM;
		public object PLO_ID;
		public object PLO_PDS;
		public object NST_PRI;
		public object NST_LCK;
		public object CNT_ID;
		public object IMP_ERR;
		public object CTY_ID;
		public object OTHER_CNT_ID;
		public object OTHER_COM_ID;
		public object OTHER_NES_ID;
		public object OTHER_NES_BON;
		public object OTHER_NES_STA;
		public object OTHER_NES_MEF_DAT_PROD;
		public object OTHER_CPY_ID;
		public object OTHER_CPY_NAM;

		/// <summary>
		/// Contours hands out and takes this list reference as is, so callers share one list with
		/// the instance.
		/// </summary>
		private List<PlateContour> contours;

		/// <summary>
		/// These seven start as DBNull.Value, while the other fields start as CLR null unless a
		/// constructor or initializer sets them.
		/// </summary>
		public object NST_STR = DBNull.Value;
		public object STR_NAM = DBNull.Value;
		public object NST_LOC = DBNull.Value;
		public object LOC_NAM = DBNull.Value;
		public object NST_CMT1 = DBNull.Value;
		public object NST_CMT2 = DBNull.Value;
		public object NST_CMT3 = DBNull.Value;

		#endregion

		#region Constructor
		/// <summary>
		/// Throws ArgumentNullException on a null row. NUM_BON, DWG_ID, DWG_NAM, CTY_ID, CTY_NAM,
		/// PLO_ID, PLO_PDS, IMP_ERR, NST_CLEMISE_EN_BARRE, OTHER_CPY_ID and OTHER_CPY_NAM are not
		/// read from the row and stay null. STR_NAM and LOC_NAM keep DBNull.Value.
		/// </summary>
		public NestDorrevikImp(Neststk_Row row)
		{
			if(row == null)
				throw new ArgumentNullException(nameof(row));
			PRF_ID = row.PRF_ID;
			NST_SUP = row.NST_SUP;
			NST_CER = row.NST_CER;
			NST_CMT2 = row.NST_CMT2;
			NST_CMT3 = row.NST_CMT3;
			MAT_NAM = row.MAT_NAM;
			TRT_ID = row.TRT_ID;
			// The OTHER_* fields set here get DBNull.Value, a database null, instead of a CLR
			// null.
			OTHER_NES_STA = DBNull.Value;
			OTHER_NES_MEF_DAT_PROD = DBNull.Value;
			NST_STR = row.NST_STR;
			NST_CST = row.NST_CST;
			COM_NAM = row.COM_NAM;
			NST_PRI = row.NST_PRI;
			OTHER_NES_ID = DBNull.Value;
			OTHER_NES_BON = DBNull.Value;
			NST_LEN = row.NST_LEN;
			NST_WDT = row.NST_WDT;
			NST_REF = row.NST_REF;
			NST_GUID = row.NST_GUID;
			NST_QTY = row.NST_QTY;
			NST_LOC = row.NST_LOC;
			NST_UNI = row.NST_UNI;
			NST_DATE_LIV = row.NST_DATE_LIV;
			NST_FILENAME = row.NST_FILENAME;
			CNT_NAM = row.CNT_NAM;
			OTHER_CNT_ID = DBNull.Value;
			OTHER_COM_ID = DBNull.Value;
			NST_CLEIMP = row.NST_CLEIMP;
			COM_ID = row.COM_ID;
			NST_TYP = row.NST_TYP;
			NST_CMT1 = row.NST_CMT1;
			NST_NEXT_DATE_LIV = row.NST_NEXT_DATE_LIV;
			NST_ORD = row.NST_ORD;
			PRF_NAM = row.PRF_NAM;
			MAT_ID = row.MAT_ID;
			NST_LCK = row.NST_LCK;
			CNT_ID = row.CNT_ID;
		}
		#endregion
		public NestDorrevikImp()
		{
		}
        public List<PlateContour> Contours
        {
            get
            {
                return contours;
            }
            set
            {
                contours = value;
            }
        }

		public override string ToString()
		{
			// Falls back to base.ToString(), the type name, when none of the six text fields gives
			// a value.
			string str = base.ToString();
			List<string> list = new List<string>();
			if (this.PRF_ID.ToStringValue(null) != null)
			{
				list.Add(this.PRF_ID.ToStringValue(null));
			}
			if (this.MAT_ID.ToStringValue(null) != null)
			{
				list.Add(this.MAT_ID.ToStringValue(null));
			}
			if (this.NST_STR.ToStringValue(null) != null)
			{
				list.Add(this.NST_STR.ToStringValue(null));
			}
			if (this.NST_LOC.ToStringValue(null) != null)
			{
				list.Add(this.NST_LOC.ToStringValue(null));
			}
			if (this.PRF_NAM.ToStringValue(null) != null)
			{
				list.Add(this.PRF_NAM.ToStringValue(null));
			}
			if (this.MAT_NAM.ToStringValue(null) != null)
			{
				list.Add(this.MAT_NAM.ToStringValue(null));
			}
			if (list.Count > 0)
			{
				// Dimensions are appended only after at least one text part. If only PRF_ID "P1"
				// and MAT_ID "M1" give text, with length 6000, width 0 and quantity 2, the label
				// reads "P1     M1     6000x0x2", with five spaces between parts.
				list.Add(string.Format("{0}x{1}x{2}", this.NST_LEN.ToDouble(0.0), this.NST_WDT.ToDouble(0.0), this.NST_QTY.ToInt32(0)));
				str = string.Join("     ", list.ToArray());
			}
			return str;
		}
		public string NST_CST_ToString()
		{
			// DBNull.Value.ToString() also returns an empty string, so both kinds of null give "".
			if (this.NST_CST == null)
			{
				return string.Empty;
			}
			return this.NST_CST.ToString();
		}
		public string NST_REF_ToString()
		{
			if (this.NST_REF == null)
			{
				return string.Empty;
			}
			return this.NST_REF.ToString();
		}
		public object Clone()
		{
			// This is a shallow copy: field references are copied, not the objects they point to.
			// Fields not listed keep the parameterless constructor's defaults, so Contours stays
			// null, STR_NAM and LOC_NAM stay DBNull.Value, and DWG_ID, DWG_NAM, CTY_ID, CTY_NAM,
			// PLO_ID, PLO_PDS, IMP_ERR, OTHER_CPY_ID and OTHER_CPY_NAM stay null.
			return new NestDorrevikImp()
			{
				NUM_BON = NUM_BON,
				PRF_ID = this.PRF_ID,
				PRF_NAM = this.PRF_NAM,
				MAT_ID = this.MAT_ID,
				MAT_NAM = this.MAT_NAM,
				TRT_ID = this.TRT_ID,
				NST_LEN = this.NST_LEN,
				NST_WDT = this.NST_WDT,
				NST_QTY = this.NST_QTY,
				NST_LOC = this.NST_LOC,
				NST_STR = this.NST_STR,
				NST_CST = this.NST_CST,
				NST_CLEIMP = this.NST_CLEIMP,
				COM_ID = this.COM_ID,
				NST_TYP = this.NST_TYP,
				NST_CMT1 = this.NST_CMT1,
				NST_CMT2 = this.NST_CMT2,
				NST_CMT3 = this.NST_CMT3,
				NST_UNI = this.NST_UNI,
				NST_CLEMISE_EN_BARRE = this.NST_CLEMISE_EN_BARRE,
				NST_DATE_LIV = this.NST_DATE_LIV,
				NST_NEXT_DATE_LIV = this.NST_NEXT_DATE_LIV,
				NST_ORD = this.NST_ORD,
				NST_SUP = this.NST_SUP,
				NST_CER = this.NST_CER,
				NST_REF = this.NST_REF,
				NST_GUID = this.NST_GUID,
				NST_FILENAME = this.NST_FILENAME,
				CNT_NAM = this.CNT_NAM,
				COM_NAM = COM_NAM,
				NST_PRI = this.NST_PRI,
				NST_LCK = this.NST_LCK,
				CNT_ID = this.CNT_ID,
				OTHER_CNT_ID = this.OTHER_CNT_ID,
				OTHER_COM_ID = this.OTHER_COM_ID,
				OTHER_NES_ID = this.OTHER_NES_ID,
				OTHER_NES_BON = this.OTHER_NES_BON,
				OTHER_NES_STA = this.OTHER_NES_STA,
				OTHER_NES_MEF_DAT_PROD = this.OTHER_NES_MEF_DAT_PROD
			};
		}

	}
}
