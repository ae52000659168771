/*
 * Exposes one row of the SLOTVIEW result as Object properties, each a direct read/write of the
 * base indexer under a column name that SlotView_Factory selects. Slot fields come from SLOT,
 * PAL_* from the LEFT JOIN on PALETTE, STR_NAM from the inner JOIN on STORAGE and LOC_NAM from the
 * LEFT JOIN on LOCATION. So PAL_* and LOC_NAM can hold a database null, while slots with no
 * matching storage never reach a row at all. USR_IDC, USR_IDM, DATC and DATM are selected too but
 * have no property, so they are read through the indexer.
 */
using NormeLin;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.SlotView
{
    /// <summary>
    /// Unlike Booking_Row, there are no ContainProperty checks and no SetDefaultValue override;
    /// every getter reads the indexer directly.
    /// </summary>
    public class SlotView_Row : Row
    {
        //! Propriétés
        public Object SLO_ID
        {
            get
            {
                return this["SLO_ID"];
            }
            // Setters change only the in-memory row; SlotView_Table throws on save, so edits are
            // never written back through this class.
            set
            {
                this["SLO_ID"] = value;
            }
        }
        

        public Object SLO_NAM
        {
            get
            {
                return this["SLO_NAM"];
            }
            set
            {
                this["SLO_NAM"] = value;
            }
        }
        

        public Object SLO_DES
        {
            get
            {
                return this["SLO_DES"];
            }
            set
            {
                this["SLO_DES"] = value;
            }
        }
        

        public Object SLO_ID_EXT
        {
            get
            {
                return this["SLO_ID_EXT"];
            }
            set
            {
                this["SLO_ID_EXT"] = value;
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
        

        /// <summary>
        /// Filled from P.PAL_ID, not S.PAL_ID, so a slot whose PAL_ID matches no palette reads the
        /// same here as a slot with no palette at all.
        /// </summary>
        public Object PAL_ID
        {
            get
            {
                return this["PAL_ID"];
            }
            set
            {
                this["PAL_ID"] = value;
            }
        }
        

        /// <summary>
        /// PAL_NAM through PAL_ID_EXT all hold a database null together when the LEFT JOIN on
        /// PALETTE finds no row.
        /// </summary>
        public Object PAL_NAM
        {
            get
            {
                return this["PAL_NAM"];
            }
            set
            {
                this["PAL_NAM"] = value;
            }
        }
        

        public Object PAL_DES
        {
            get
            {
                return this["PAL_DES"];
            }
            set
            {
                this["PAL_DES"] = value;
            }
        }
        

        public Object PAL_LEN
        {
            get
            {
                return this["PAL_LEN"];
            }
            set
            {
                this["PAL_LEN"] = value;
            }
        }
        

        public Object PAL_WDT
        {
            get
            {
                return this["PAL_WDT"];
            }
            set
            {
                this["PAL_WDT"] = value;
            }
        }
        

        public Object PAL_HEI
        {
            get
            {
                return this["PAL_HEI"];
            }
            set
            {
                this["PAL_HEI"] = value;
            }
        }
        

        public Object PAL_WEI_MAX
        {
            get
            {
                return this["PAL_WEI_MAX"];
            }
            set
            {
                this["PAL_WEI_MAX"] = value;
            }
        }
        

        public Object PAL_HEI_MAX
        {
            get
            {
                return this["PAL_HEI_MAX"];
            }
            set
            {
                this["PAL_HEI_MAX"] = value;
            }
        }
        

        public Object PAL_ID_EXT
        {
            get
            {
                return this["PAL_ID_EXT"];
            }
            set
            {
                this["PAL_ID_EXT"] = value;
            }
        }
        

        /// <summary>
        /// Selected unqualified in the query; the SLOT field list has no STR_NAM or LOC_NAM, so
        /// these two come from the joined STORAGE and LOCATION tables.
        /// </summary>
        public Object STR_NAM
        {
            get
            {
                return this["STR_NAM"];
            }
            set
            {
                this["STR_NAM"] = value;
            }
        }
        

        public Object LOC_NAM
        {
            get
            {
                return this["LOC_NAM"];
            }
            set
            {
                this["LOC_NAM"] = value;
            }
        }
        //! Fin des propriétés

        //! Constructeurs
        public SlotView_Row(DataRow dtRow) : base(dtRow)
        {
        }
        
        /// <summary>
        /// Both constructors only forward to Row, taking either a loaded DataRow or a DataTable to
        /// build against.
        /// </summary>
        public SlotView_Row(DataTable dt) : base(dt)
        {
        }
        //! Fin des Constructeurs
    }
}
