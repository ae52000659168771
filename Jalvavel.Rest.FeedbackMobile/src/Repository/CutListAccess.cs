/*
 * Wraps query results for bundle parts, bar parts and assemblies in typed NormeLin tables whose
 * rows read columns by name. Tables are built from an SP_DataTable or created empty, and rows from
 * a DataRow or a DataTable, each constructor passing straight to the NormeLin base class. Row
 * properties only read, returning the raw column value as object, so callers cast it themselves.
 */
using NormeLin;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    /// <summary>
    /// Typed table of BundlePartRow that adds no members, so loading and saving behave exactly as
    /// in Table&lt;BundlePartRow&gt;.
    /// </summary>
    public class BundlePartTable : Table<BundlePartRow>
    {
        public BundlePartTable(SP_DataTable dt) : base(dt) { }
        public BundlePartTable() { }
    }

    /// <summary>
    /// Exposes the BAR_ID, BAR_IDT, NST_LEN, NST_WDT, BAR_CHU, PRF_NAM, MAT_NAM, TRT_NOM, NES_ID
    /// and BDL_ORD columns. Each property name matches the column string it reads, so renaming a
    /// column in the query means changing both here.
    /// </summary>
    public class BundlePartRow : Row
    {
        public BundlePartRow(DataRow dtRow) : base(dtRow) { }
        public BundlePartRow(DataTable dt) : base(dt) { }

        /// <summary>
        /// No setter is declared, so values can be changed only through the base indexer, not
        /// through these properties.
        /// </summary>
        public object BAR_ID
        {
            get
            {
                return this["BAR_ID"];
            }
        }

        public object BAR_IDT
        {
            get
            {
                return this["BAR_IDT"];
            }
        }

        public object NST_LEN
        {
            get
            {
                return this["NST_LEN"];
            }
        }

        public object NST_WDT
        {
            get
            {
                return this["NST_WDT"];
            }
        }

        public object BAR_CHU
        {
            get
            {
                return this["BAR_CHU"];
            }
        }

        public object PRF_NAM
        {
            get
            {
                return this["PRF_NAM"];
            }
        }

        public object MAT_NAM
        {
            get
            {
                return this["MAT_NAM"];
            }
        }

        public object TRT_NOM
        {
            get
            {
                return this["TRT_NOM"];
            }
        }

        public object NES_ID
        {
            get
            {
                return this["NES_ID"];
            }
        }

        public object BDL_ORD
        {
            get
            {
                return this["BDL_ORD"];
            }
        }
    }

    public class BarPartTable : Table<BarPartRow>
    {
        public BarPartTable(SP_DataTable dt) : base(dt) { }
        public BarPartTable() { }
    }

    /// <summary>
    /// Row for a bar part list with the same read-only pattern as BundlePartRow, covering the
    /// BAR_ID, ITM_ORD, COM_NAM, DWG_NAM, ASS_NAM, PCE_LEN, PCE_WDT, PCE_NAM and ITM_QTY columns.
    /// </summary>
    public class BarPartRow : Row
    {
        public BarPartRow(DataRow dtRow) : base(dtRow) { }
        public BarPartRow(DataTable dt) : base(dt) { }

        public object BAR_ID
        {
            get
            {
                return this["BAR_ID"];
            }
        }

        public object ITM_ORD
        {
            get
            {
                return this["ITM_ORD"];
            }
        }

        public object COM_NAM
        {
            get
            {
                return this["COM_NAM"];
            }
        }

        public object DWG_NAM
        {
            get
            {
                return this["DWG_NAM"];
            }
        }

        public object ASS_NAM
        {
            get
            {
                return this["ASS_NAM"];
            }
        }

        public object PCE_LEN
        {
            get
            {
                return this["PCE_LEN"];
            }
        }

        public object PCE_WDT
        {
            get
            {
                return this["PCE_WDT"];
            }
        }

        public object PCE_NAM
        {
            get
            {
                return this["PCE_NAM"];
            }
        }

        public object ITM_QTY
        {
            get
            {
                return this["ITM_QTY"];
            }
        }
    }

    /// <summary>
    /// Table over AssemblyRow, built in the same two ways as the tables above.
    /// </summary>
    public class AssemblyTable : Table<AssemblyRow>
    {
        public AssemblyTable(SP_DataTable dt) : base(dt) { }
        public AssemblyTable() { }
    }
}
