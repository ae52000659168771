/*
 * Wraps one WS_MACRO_DETAILS data row and exposes its columns as untyped object properties that
 * read and write through the base Row indexer by column name.
 */
using System;
using System.Data;
using Jalvavel;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.WsMacro;


namespace NormeLin.Plm.WsMacro
{
	public class WsMacroDetails_Row : Row
	{


		#region  Properties

		#region  WSMACD_ID

		/// <summary>
		/// Has a getter only, so the id can't be changed through this wrapper, while the category,
		/// version and image-code properties below can also be set.
		/// </summary>
		public object WSMACD_ID{
			get{
				return this["WSMACD_ID"];
			}
		}
		#endregion  WSMACD_ID

		#region  WSMAC_ID

		public object WSMAC_ID{
			get{
				return this["WSMAC_ID"];
			}
			set{
				this["WSMAC_ID"] = value;
			}
		}
		#endregion  WSMAC_ID

		#region  WSMACD_CAT

		public object WSMACD_CAT{
			get{
				return this["WSMACD_CAT"];
			}
			set{
				this["WSMACD_CAT"] = value;
			}
		}
		#endregion  WSMACD_CAT

		#region  WSMACD_VER

		public object WSMACD_VER{
			get{
				return this["WSMACD_VER"];
			}
			set{
				this["WSMACD_VER"] = value;
			}
		}
		#endregion  WSMACD_VER

		#region  WSMACD_IMG_COD

		public object WSMACD_IMG_COD{
			get{
				return this["WSMACD_IMG_COD"];
			}
			set{
				this["WSMACD_IMG_COD"] = value;
			}
		}
		#endregion  WSMACD_IMG_COD

		#region  MACF_NAM
		/// <summary>
		/// This and the next two properties check ContainProperty first and return DBNull.Value
		/// when it reports the column absent, as in a table loaded without the FOU_MAC join,
		/// instead of indexing a missing column.
		/// </summary>
		public object MACF_NAM
		{
			get
			{
				if (this.ContainProperty("MACF_NAM"))
					return this["MACF_NAM"];
				else
					return DBNull.Value;
			}

		}
		#endregion  MACF_NAM

		#region  MACF_ID
		public object MACF_ID
		{
			get
			{
				if (this.ContainProperty("MACF_ID"))
					return this["MACF_ID"];
				else
					return DBNull.Value;
			}

		}
		#endregion  MACF_ID

		#region  WS_ID
		public object WS_ID
		{
			get
			{
				if (this.ContainProperty("WS_ID"))
					return this["WS_ID"];
				else
					return DBNull.Value;
			}

		}
		#endregion  WS_ID

		#endregion  Properties
		
		/// <summary>
		/// Both constructors pass straight to Row and add no setup of their own.
		/// </summary>
		public WsMacroDetails_Row(System.Data.DataRow dataRow)
			: base(dataRow)
		{
		}
		public WsMacroDetails_Row(System.Data.DataTable dt)
			: base(dt)
		{
		}


	}
}
