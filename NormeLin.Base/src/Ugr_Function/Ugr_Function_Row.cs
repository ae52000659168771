/*
 * Defines a typed row with one object-typed property per column, each reading and writing the
 * inherited Row indexer under a column key. Callers must cast values themselves, since nothing
 * here converts them. The two constructors bind the row to a given DataRow or DataTable through
 * the base class, and SetDefaultValue seeds three columns with zero.
 */
namespace NormeLin.Base.Ugr_Function
{
    using NormeLin;
    using System.Data;
    using System.Diagnostics;

    /// <summary>
    /// The debugger label runs these five getters, so each shown column must be readable on the
    /// row.
    /// </summary>
    [DebuggerDisplay("USR_ID={this.USR_ID}, EMP_ID={this.EMP_ID}, UGR_ADM={this.UGR_ADM}, MFC_ID={this.MFC_ID}, MFC_NAM={this.MFC_NAM}")]
    public class Ugr_Function_Row : Row
    {
        /// <summary>
        /// Each property's getter and setter pass separate codes to ed.azm, so a change to one
        /// accessor's key leaves the other unchanged.
        /// </summary>
        public object BOO_CRE
        {
            get
            {
                return base[ed.azm(0xad48)];
            }
            set
            {
                base[ed.azm(0xad50)] = value;
            }
        }

        public object BOO_DEL
        {
            get
            {
                return base[ed.azm(0xad28)];
            }
            set
            {
                base[ed.azm(0xad30)] = value;
            }
        }

        public object BOO_MOD
        {
            get
            {
                return base[ed.azm(0xad58)];
            }
            set
            {
                base[ed.azm(0xad20)] = value;
            }
        }

        public object CPY_ID
        {
            get
            {
                return base[ed.azm(0xab13)];
            }
            set
            {
                base[ed.azm(0xab1a)] = value;
            }
        }

        public object EMP_ID
        {
            get
            {
                return base[ed.azm(0xad38)];
            }
            set
            {
                base[ed.azm(0xad03)] = value;
            }
        }

        public object MCT_ID
        {
            get
            {
                return base[ed.azm(0xab01)];
            }
            set
            {
                base[ed.azm(0xab08)] = value;
            }
        }

        public object MFC_ID
        {
            get
            {
                return base[ed.azm(0xad7e)];
            }
            set
            {
                base[ed.azm(0xad41)] = value;
            }
        }

        public object MFC_NAM
        {
            get
            {
                return base[ed.azm(0xab1d)];
            }
            set
            {
                base[ed.azm(0xa8e5)] = value;
            }
        }

        public object MFC_USRCTRL
        {
            get
            {
                return base[ed.azm(0xa8ed)];
            }
            set
            {
                base[ed.azm(0xa8f9)] = value;
            }
        }

        public object UGR_ADM
        {
            get
            {
                return base[ed.azm(0xaa1d)];
            }
            // Unlike the other setters this uses this[...] instead of base[...]; the class
            // declares no indexer of its own, so both forms reach the inherited Row indexer.
            set
            {
                this[ed.azm(0xabfb)] = value;
            }
        }

        public object UGR_ID
        {
            get
            {
                return base[ed.azm(0xad8b)];
            }
            set
            {
                base[ed.azm(0xad77)] = value;
            }
        }

        public object UGR_NAM
        {
            get
            {
                return base[ed.azm(0xaacd)];
            }
            set
            {
                base[ed.azm(0xaa15)] = value;
            }
        }

        public object USR_FNM
        {
            get
            {
                return base[ed.azm(0xad1f)];
            }
            set
            {
                base[ed.azm(0xaae7)] = value;
            }
        }

        public object USR_ID
        {
            get
            {
                return base[ed.azm(0xad0a)];
            }
            set
            {
                base[ed.azm(0xad0d)] = value;
            }
        }

        public object USR_NAM
        {
            get
            {
                return base[ed.azm(0xaaef)];
            }
            set
            {
                base[ed.azm(0xaaf7)] = value;
            }
        }

        /// <summary>
        /// Wraps an existing DataRow, so the properties read and write that row's columns through
        /// the base class.
        /// </summary>
        public Ugr_Function_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        /// <summary>
        /// Binds the row to the DataTable through the base class rather than to an existing
        /// DataRow.
        /// </summary>
        public Ugr_Function_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Overrides the base default-value step and writes zero into three columns chosen by their
        /// keys.
        /// </summary>
        public override void SetDefaultValue()
        {
            // The literal 0 is a boxed Int32, so a column of another numeric type receives an
            // Int32 value.
            this[ed.azm(0xa8c5)] = 0;
            this[ed.azm(0xa8cd)] = 0;
            this[ed.azm(0xa8d5)] = 0;
        }
    }
}
