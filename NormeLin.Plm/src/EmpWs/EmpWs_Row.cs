/*
 * Typed view over one EmpWs row, where every property reads and writes through the base Row
 * indexer as an untyped object. The first five properties always touch their column. The last four
 * first ask ContainProperty, so on rows whose table lacks the column, reading gives null and
 * writing is skipped. SetDefaultValue fills the three flag columns for a new row.
 */
namespace NormeLin.Plm.EmpWs
{
    using System.Data;
    using System.Diagnostics;

    [DebuggerDisplay("EMP_ID={this.EMP_ID}, WS_ID={this.WS_ID}, EMW_FBK={this.EMW_FBK}, EMW_OPE={this.EMW_OPE}, EMW_ALR={this.EMW_ALR}")]
    public partial class EmpWs_Row : Row
    {
        /// <summary>
        /// Returned as object, so callers convert the value, and a database null comes back as
        /// whatever the indexer yields.
        /// </summary>
        public object EMP_ID
        {
            get
            {
                return this[lm.iwe(0x8a0a4)];
            }
            set
            {
                this[lm.iwe(0x8a09e)] = value;
            }
        }

        public object WS_ID
        {
            get
            {
                return this[lm.iwe(0x8a06f)];
            }
            set
            {
                this[lm.iwe(0x8a065)] = value;
            }
        }

        public object EMW_FBK
        {
            get
            {
                return this[lm.iwe(0x90f51)];
            }
            set
            {
                this[lm.iwe(0x90f29)] = value;
            }
        }

        public object EMW_OPE
        {
            get
            {
                return this[lm.iwe(0x910d3)];
            }
            set
            {
                this[lm.iwe(0x91047)] = value;
            }
        }

        public object EMW_ALR
        {
            get
            {
                return this[lm.iwe(0x91024)];
            }
            set
            {
                this[lm.iwe(0x913ee)] = value;
            }
        }

        /// <summary>
        /// This optional column is present only when the source table has it. Otherwise get returns
        /// null and set has no effect, so callers cannot tell an absent column from a null value.
        /// </summary>
        public object WS_NAM
        {
            get
            {
                if (base.ContainProperty(lm.iwe(0x913fe)))
                {
                    return this[lm.iwe(0x913fe)];
                }
                return null;
            }
            set
            {
                if (base.ContainProperty(lm.iwe(0x91841)))
                {
                    this[lm.iwe(0x91841)] = value;
                }
            }
        }

        /// <summary>
        /// Guarded like WS_NAM: a table without this column reads null here, and writes to it are
        /// dropped.
        /// </summary>
        public object CPY_ID
        {
            get
            {
                if (base.ContainProperty(lm.iwe(0x91858)))
                {
                    return this[lm.iwe(0x91858)];
                }
                return null;
            }
            set
            {
                if (base.ContainProperty(lm.iwe(0x9185f)))
                {
                    this[lm.iwe(0x9185f)] = value;
                }
            }
        }

        public object WS_DES
        {
            get
            {
                if (base.ContainProperty(lm.iwe(0x91856)))
                {
                    return this[lm.iwe(0x91856)];
                }
                return null;
            }
            set
            {
                if (base.ContainProperty(lm.iwe(0x91ddd)))
                {
                    this[lm.iwe(0x91ddd)] = value;
                }
            }
        }

        public object WS_ALIAS
        {
            get
            {
                if (base.ContainProperty(lm.iwe(0x91dd4)))
                {
                    return this[lm.iwe(0x91dd4)];
                }
                return null;
            }
            set
            {
                if (base.ContainProperty(lm.iwe(0x91dad)))
                {
                    this[lm.iwe(0x91dad)] = value;
                }
            }
        }

        public EmpWs_Row(System.Data.DataRow dtRow) : base(dtRow)
        {
        }

        public EmpWs_Row(System.Data.DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// For a new row, EMW_FBK and EMW_OPE start at 1 and EMW_ALR at 0. They are set through the
        /// unguarded properties, so the row's table must have these columns.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.EMW_FBK = 1;
            this.EMW_OPE = 1;
            this.EMW_ALR = 0;
        }
    }
}
