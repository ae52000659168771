/*
 * Exposes one INVENTORY record as object-typed properties, each getter and setter going through
 * the base Row indexer with the matching column-name constant from
 * Inventory_Table.Description.Fields. Values therefore come back raw and may be DBNull, so callers
 * convert them themselves. A second, read-only group reads columns that only some queries add,
 * such as the joined names from Inventory_Factory.GetByCompanyId, and yields DBNull.Value when the
 * row's table lacks that column. SetDefaultValue starts the two number counters at zero.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;

namespace NormeLin.Base.Inventory
{
    /// <summary>
    /// Shows keys, quantity, sizes, counters and INV_ERROR in the debugger; INV_DAT, INV_PRICE and
    /// PLO_ID are left out.
    /// </summary>
    [DebuggerDisplay("INV_ID={this.INV_ID}, " +
				     "CPY_ID={this.CPY_ID}, STA_ID={this.STA_ID}, TRK_ID={this.TRK_ID}, STR_ID={this.STR_ID}, LOC_ID={this.LOC_ID}, " +
                     "INV_QTY={this.INV_QTY}, INV_LEN={this.INV_LEN}, INV_WDT={this.INV_WDT}, " +
                      "INV_CRT_NUMBER={this.INV_CRT_NUMBER}, INV_HEA_NUMBER={this.INV_HEA_NUMBER}, SUP_ID={this.SUP_ID}, " +
					  "INV_ERROR={this.INV_ERROR}" )]
    public class Inventory_Row : Row
    {
		/// <summary>
		/// The table's key column; tables from GetByCompanyId allow it to be null, so it can hold
		/// DBNull.Value.
		/// </summary>
		public object INV_ID
		{
			set
			{
				this[Inventory_Table.Description.Fields.INV_ID] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.INV_ID];
			}
		}
		public object CPY_ID
		{
			set
			{
				this[Inventory_Table.Description.Fields.CPY_ID] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.CPY_ID];
			}
		}

        public object STA_ID
        {
            set
            {
                this[Inventory_Table.Description.Fields.STA_ID] = value;
            }
            get
            {
                return this[Inventory_Table.Description.Fields.STA_ID];
            }
        }

        public object TRK_ID
		{
			set
			{
				this[Inventory_Table.Description.Fields.TRK_ID] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.TRK_ID];
			}
		}

		public object PLO_ID
		{
			set
			{
				this[Inventory_Table.Description.Fields.PLO_ID] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.PLO_ID];
			}
		}

		public object STR_ID
		{
			set
			{
				this[Inventory_Table.Description.Fields.STR_ID] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.STR_ID];
			}
		}

        public object LOC_ID
        {
            set
            {
                this[Inventory_Table.Description.Fields.LOC_ID] = value;
            }
            get
            {
                return this[Inventory_Table.Description.Fields.LOC_ID];
            }
        }

		public object INV_DAT
		{
			set
			{
				this[Inventory_Table.Description.Fields.INV_DAT] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.INV_DAT];
			}
		}

        /// <summary>
        /// GetByCompanyId only returns rows where this is above zero, so a zero or negative value
        /// here comes from another read or a local edit.
        /// </summary>
        public object INV_QTY
        {
            set
            {
                this[Inventory_Table.Description.Fields.INV_QTY] = value;
            }
            get
            {
                return this[Inventory_Table.Description.Fields.INV_QTY];
            }
        }

		public object INV_LEN
		{
			set
			{
				this[Inventory_Table.Description.Fields.INV_LEN] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.INV_LEN];
			}
		}

		public object INV_WDT
		{
			set
			{
				this[Inventory_Table.Description.Fields.INV_WDT] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.INV_WDT];
			}
		}

        public object INV_ERROR
        {
            set
            {
                this[Inventory_Table.Description.Fields.INV_ERROR] = value;
            }
            get
            {
                return this[Inventory_Table.Description.Fields.INV_ERROR];
            }
        }

        public object INV_PRICE
        {
            set
            {
                this[Inventory_Table.Description.Fields.INV_PRICE] = value;
            }
            get
            {
                return this[Inventory_Table.Description.Fields.INV_PRICE];
            }
        }

        public object INV_CRT_NUMBER
		{
			set
			{
				this[Inventory_Table.Description.Fields.INV_CRT_NUMBER] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.INV_CRT_NUMBER];
			}
		}

		public object INV_HEA_NUMBER
		{
			set
			{
				this[Inventory_Table.Description.Fields.INV_HEA_NUMBER] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.INV_HEA_NUMBER];
			}
		}

		public object SUP_ID
		{
			set
			{
				this[Inventory_Table.Description.Fields.SUP_ID] = value;
			}
			get
			{
				return this[Inventory_Table.Description.Fields.SUP_ID];
			}
		}

        #region extended properties

        /// <summary>
        /// A missing column gives DBNull.Value instead of an exception, so callers can test these
        /// with the same DBNull check as stored fields, whichever query filled the table.
        /// </summary>
        public object STA_NAM
        {
            get
            {
                if (ContainProperty("STA_NAM"))
                {
                    return this["STA_NAM"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Named TRK_NAM but read from the TRK_CODE column, which GetByCompanyId selects from
        /// TRACKING.
        /// </summary>
        public object TRK_NAM
        {
            get
            {
                if (ContainProperty("TRK_CODE"))
                {
                    return this["TRK_CODE"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// PLO_NAM and PLO_PDS come from the PILE join in GetByCompanyId.
        /// </summary>
        public object PLO_NAM
        {
            get
            {
                if (ContainProperty("PLO_NAM"))
                {
                    return this["PLO_NAM"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }
        public object PLO_PDS
        {
            get
            {
                if (ContainProperty("PLO_PDS"))
                {
                    return this["PLO_PDS"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Filled by the STORAGE join in GetByCompanyId.
        /// </summary>
        public object STR_NAM
        {
            get
            {
                if (ContainProperty("STR_NAM"))
                {
                    return this["STR_NAM"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Filled by the LOCATION join in GetByCompanyId.
        /// </summary>
        public object LOC_NAM
        {
            get
            {
                if (ContainProperty("LOC_NAM"))
                {
                    return this["LOC_NAM"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        public object SUP_NAM
        {
            get
            {
                if (ContainProperty("SUP_NAM"))
                {
                    return this["SUP_NAM"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }

        public object STR_MAX_LEN
        {
            get
            {
                if (ContainProperty("STR_MAX_LEN"))
                {
                    return this["STR_MAX_LEN"];
                }
                else
                {
                    return DBNull.Value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Wraps an existing DataRow, so reads and writes go straight to that row's values.
        /// </summary>
        public Inventory_Row(DataRow dtRow)
			: base(dtRow)
		{
		}

		public Inventory_Row(DataTable dt)
			: base(dt)
		{
		}

        /// <summary>
        /// Only these two counters get a default, zero; every other column keeps what the table
        /// gives a new row.
        /// </summary>
        public override void SetDefaultValue()
        {
            this[Inventory_Table.Description.Fields.INV_HEA_NUMBER] = 0;
            this[Inventory_Table.Description.Fields.INV_CRT_NUMBER] = 0;
        }
    }

}
