/*
 * Wraps one booking record as a Row and exposes its fields as untyped Object properties that read
 * and write the base indexer by column name. Properties with a setter go to the indexer directly.
 * The read-only ones (BOO_DES and the *_NAM, *_DES, NES_BON and MEF_STA group) first ask
 * ContainProperty and return DBNull.Value when it is false, so they can be read on rows whose
 * source leaves those columns out. A row is built from an existing DataRow or from a DataTable,
 * and SetDefaultValue seeds MEF_STA.
 */
using System;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Base.Booking
{
    /// <summary>
    /// Debugger summary built from nine of the properties below; the expressions are plain text, so
    /// renaming a property needs the matching edit here or the debugger shows an evaluation error
    /// instead of the value.
    /// </summary>
    [DebuggerDisplay(@"BOO_ID={this.BOO_ID}, CPY_ID={this.CPY_ID}, COM_ID={this.COM_ID}, CNT_ID={this.CNT_ID}, BOO_QTY={this.BOO_QTY}, BOO_DAT={this.BOO_DAT}, STA_ID={this.STA_ID}, BOO_LEN={this.BOO_LEN}, BOO_WDT={this.BOO_WDT}")]
    public class Booking_Row : Row
    {
        //! Propriétés 
        public Object BOO_ID
        {
            get
            {
                return this["BOO_ID"];
            }
            set
            {
                this["BOO_ID"] = value;
            }
        }


        public Object CPY_ID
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


        public Object COM_ID
        {
            get
            {
                return this["COM_ID"];
            }
            set
            {
                this["COM_ID"] = value;
            }
        }


        public Object CNT_ID
        {
            get
            {
                return this["CNT_ID"];
            }
            set
            {
                this["CNT_ID"] = value;
            }
        }


        public Object BOO_LEN
        {
            get
            {
                return this["BOO_LEN"];
            }
            set
            {
                this["BOO_LEN"] = value;
            }
        }


        public Object BOO_WDT
        {
            get
            {
                return this["BOO_WDT"];
            }
            set
            {
                this["BOO_WDT"] = value;
            }
        }


        public Object BOO_QTY
        {
            get
            {
                return this["BOO_QTY"];
            }
            set
            {
                this["BOO_QTY"] = value;
            }
        }


        public Object STR_ID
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


        public Object LOC_ID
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


        public Object TRK_ID
        {
            get
            {
                return this["TRK_ID"];
            }
            set
            {
                this["TRK_ID"] = value;
            }
        }


        public Object NES_ID
        {
            get
            {
                return this["NES_ID"];
            }
            set
            {
                this["NES_ID"] = value;
            }
        }


        public Object PLO_ID
        {
            get
            {
                return this["PLO_ID"];
            }
            set
            {
                this["PLO_ID"] = value;
            }
        }


        public Object STA_ID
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


        /// <summary>
        /// BOO_STATE is a separate column from STA_ID above; nothing in this class keeps the two in
        /// step.
        /// </summary>
        public Object BOO_STATE
        {
            get
            {
                return this["BOO_STATE"];
            }
            set
            {
                this["BOO_STATE"] = value;
            }
        }


        public Object BOO_DAT
        {
            get
            {
                return this["BOO_DAT"];
            }
            set
            {
                this["BOO_DAT"] = value;
            }
        }


        public Object BOO_ORG
        {
            get
            {
                return this["BOO_ORG"];
            }
            set
            {
                this["BOO_ORG"] = value;
            }
        }


        public Object BOO_OPT_QTY
        {
            get
            {
                return this["BOO_OPT_QTY"];
            }
            set
            {
                this["BOO_OPT_QTY"] = value;
            }
        }


        /// <summary>
        /// No setter here, so BOO_DES can only be written through the base indexer by name.
        /// </summary>
        public Object BOO_DES
        {
            get
            {
                // The check lets this be read on rows whose source table has no BOO_DES column,
                // instead of passing an unknown name to the indexer.
                if (this.ContainProperty("BOO_DES"))
                    return this["BOO_DES"];
                else
                {
                    // DBNull.Value rather than null, so callers that already test for DBNull treat
                    // an absent column like a stored database null.
                    return DBNull.Value;
                }
            }
        }


        /// <summary>
        /// The comment fields are read/write and, unlike BOO_DES, skip the ContainProperty check.
        /// </summary>
        public Object BOO_CMT1
        {
            get
            {
                return this["BOO_CMT1"];
            }
            set
            {
                this["BOO_CMT1"] = value;
            }
        }


        public Object BOO_CMT2
        {
            get
            {
                return this["BOO_CMT2"];
            }
            set
            {
                this["BOO_CMT2"] = value;
            }
        }


        public Object BOO_CMT3
        {
            get
            {
                return this["BOO_CMT3"];
            }
            set
            {
                this["BOO_CMT3"] = value;
            }
        }


        /// <summary>
        /// Start of the guarded read-only group; each of these repeats the BOO_DES pattern for its
        /// own column name.
        /// </summary>
        public Object COM_NAM
        {
            get
            {
                if (this.ContainProperty("COM_NAM"))
                    return this["COM_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object COM_DES
        {
            get
            {
                if (this.ContainProperty("COM_DES"))
                    return this["COM_DES"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object CNT_NAM
        {
            get
            {
                if (this.ContainProperty("CNT_NAM"))
                    return this["CNT_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object CNT_DES
        {
            get
            {
                if (this.ContainProperty("CNT_DES"))
                    return this["CNT_DES"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object STR_NAM
        {
            get
            {
                if (this.ContainProperty("STR_NAM"))
                    return this["STR_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object LOC_NAM
        {
            get
            {
                if (this.ContainProperty("LOC_NAM"))
                    return this["LOC_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object TRK_NAM
        {
            get
            {
                if (this.ContainProperty("TRK_NAM"))
                    return this["TRK_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object NES_BON
        {
            get
            {
                if (this.ContainProperty("NES_BON"))
                    return this["NES_BON"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object MEF_NAM
        {
            get
            {
                if (this.ContainProperty("MEF_NAM"))
                    return this["MEF_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object PLO_NAM
        {
            get
            {
                if (this.ContainProperty("PLO_NAM"))
                    return this["PLO_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        public Object STA_NAM
        {
            get
            {
                if (this.ContainProperty("STA_NAM"))
                    return this["STA_NAM"];
                else
                {
                    return DBNull.Value;
                }
            }
        }


        /// <summary>
        /// MEF_STA is the one guarded property that SetDefaultValue also writes, so where the
        /// column exists it reads 0 after that method has run.
        /// </summary>
        public Object MEF_STA
        {
            get
            {
                if (this.ContainProperty("MEF_STA"))
                    return this["MEF_STA"];
                else
                {
                    return DBNull.Value;
                }
            }
        }



        /// <summary>
        /// Wraps an already loaded DataRow; all construction work is left to Row.
        /// </summary>
        public Booking_Row(DataRow dtRow) : base(dtRow)
        {
        }
        
        /// <summary>
        /// Builds against a DataTable instead of an existing row; what that means is decided by
        /// Row.
        /// </summary>
        public Booking_Row(DataTable dt) : base(dt)
        {
        }
        

        /// <summary>
        /// Sets only MEF_STA, and does it through the indexer because the MEF_STA property has no
        /// setter; the value is the int 0.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["MEF_STA"] = 0;
        }
    }
}
