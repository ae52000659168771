/*
 * Wraps one STORAGE_THRESHOLD data row with named properties that read and write the matching
 * columns by name through the base indexer. The name and category properties are read-only and
 * look up columns that GetStorageThresholds brings in through its joins. When such a column is
 * absent from the row's table they return DBNull.Value instead. SetDefaultValue fills the two
 * dimension columns that belong to the table's key.
 */
namespace NormeLin.Base.Storage_Threshold
{
    using System;
    using System.Data;
    using System.Diagnostics;

    [DebuggerDisplay("STT_ID={this.STT_ID}, STA_ID={this.STA_ID}, CPY_ID={this.CPY_ID}, STR_ID={this.STR_ID}, LOC_ID={this.LOC_ID}, STT_LEN={this.STT_LEN}, STT_WDT={this.STT_WDT}, STT_MIN={this.STT_MIN}, STT_MAX={this.STT_MAX}")]
	public class Storage_Threshold_Row : Row
	{
		/// <summary>
		/// Column properties are typed object and do no conversion, so callers cast or convert the
		/// value themselves.
		/// </summary>
		public object STT_ID
		{
			get
			{
				return this["STT_ID"];
			}
			set
			{
				this["STT_ID"] = value;
			}
		}
		public object STA_ID
		{
			get
			{
				return this["STA_ID"];
			}
			set
			{
				this["STA_ID"] = value;
			}
		}
		public object CPY_ID
		{
			get
			{
				return this["CPY_ID"];
			}
			set
			{
				this["CPY_ID"] = value;
			}
		}
		public object STR_ID
		{
			get
			{
				return this["STR_ID"];
			}
			set
			{
				this["STR_ID"] = value;
			}
		}
		public object LOC_ID
		{
			get
			{
				return this["LOC_ID"];
			}
			set
			{
				this["LOC_ID"] = value;
			}
		}
		public object STT_LEN
		{
			get
			{
				return this["STT_LEN"];
			}
			set
			{
				this["STT_LEN"] = value;
			}
		}
		public object STT_WDT
		{
			get
			{
				return this["STT_WDT"];
			}
			set
			{
				this["STT_WDT"] = value;
			}
		}
		public object STT_MIN
		{
			get
			{
				return this["STT_MIN"];
			}
			set
			{
				this["STT_MIN"] = value;
			}
		}
		public object STT_MAX
		{
			get
			{
				return this["STT_MAX"];
			}
			set
			{
				this["STT_MAX"] = value;
			}
		}
        /// <summary>
        /// ContainProperty covers rows whose table was loaded without the joined columns; with no
        /// setter, these values can only be read.
        /// </summary>
        public object STA_NAM
        {
            get
            {
                if (ContainProperty("STA_NAM"))
                    return this["STA_NAM"];
                else
                    return DBNull.Value;
            }
        }
        public object STR_NAM
        {
            get
            {
                if (ContainProperty("STR_NAM"))
                    return this["STR_NAM"];
                else
                    return DBNull.Value;
            }
        }
        public object LOC_NAM
        {
            get
            {
                if (ContainProperty("LOC_NAM"))
                    return this["LOC_NAM"];
                else
                    return DBNull.Value;
            }
        }
        public object PRF_CAT
        {
            get
            {
                if (ContainProperty("PRF_CAT"))
                    return this["PRF_CAT"];
                else
                    return DBNull.Value;
            }
        }
        
        public Storage_Threshold_Row(DataRow dtRow) : base(dtRow)
		{
		}
		
        public Storage_Threshold_Row(DataTable dt) : base(dt)
		{
		}
		
        /// <summary>
        /// Both are key columns in Storage_Threshold_Table, so a new row has a value for them even
        /// when no dimension is given. STT_MIN, STT_MAX and the id columns are left unset.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["STT_LEN"] = 0;
            this["STT_WDT"] = 0;
        }

    }
    
}
