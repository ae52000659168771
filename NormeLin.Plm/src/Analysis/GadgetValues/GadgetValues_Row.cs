/*
 * Wraps one gadget value data row and exposes each column as an untyped object property, read and
 * written through the base Row indexer. GAD_ID, GVL_ID and GVS_ORD index the row directly, while
 * GVL_CAT and every column after it first ask base.ContainProperty, so the row still works when
 * its table lacks those columns. MeasureType and StartByAggregateFunc derive their answers from
 * the guarded GVL_UNIT and GVL_CLM values on every call.
 */
using System;
using System.Data;
using System.Diagnostics;

using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;

using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Analysis.GadgetValues
{
	/// <summary>
	/// Represente une ligne de SpAppGadgetValues.
	/// </summary>
    [DebuggerDisplay("GVL_NAM={this.GVL_NAM}")]
	public class GadgetValues_Row : Row
    {
		#region CONSTRUCTOR
		/// <summary>
		/// Represente une ligne Spécialisée de table SpAppGadgetValues.
		/// </summary>
		public GadgetValues_Row(System.Data.DataRow dtRow) : base(dtRow) 
        {
		}

        /// <summary>
		/// Represente une ligne Spécialisée de table SpAppGadgetValues.
		/// </summary>
		public GadgetValues_Row(System.Data.DataTable dt) : base(dt) {}
		#endregion

	
		#region DATA
        //	Col : GAD_ID
        public object GAD_ID
        {
            // No ContainProperty check is made for this column, GVL_ID or GVS_ORD, unlike GVL_CAT
            // and the columns after it.
            get { return this[lm.iwe(2091856)]; }
            set { this[lm.iwe(2091863)] = value; }
        }

        //	Col : GVL_ID
        public object GVL_ID
        {
            get { return this[lm.iwe(2091822)]; }
            set { this[lm.iwe(2091830)] = value; }
        }

        //	Col : GVS_ORD
        public object GVS_ORD
        {
            get { return this[lm.iwe(2091789)]; }
            set { this[lm.iwe(2091781)] = value; }
        }

        //	Col : GVL_CAT
        public object GVL_CAT
        {
            // When base.ContainProperty reports the column absent, the getter returns DBNull.Value
            // instead of indexing and the setter drops the value without error; GVL_TBL through
            // GVL_CONDITION follow the same pattern.
            get { return (base.ContainProperty(lm.iwe(2091805))) ? this[lm.iwe(2091805)] : DBNull.Value; }
            set { if (base.ContainProperty(lm.iwe(2091797))) this[lm.iwe(2091797)] = value; }
        }

        //	Col : GVL_TBL
        public object GVL_TBL
        {
            get { return (base.ContainProperty(lm.iwe(2091757))) ? this[lm.iwe(2091757)] : DBNull.Value; }
            set { if (base.ContainProperty(lm.iwe(2091749))) this[lm.iwe(2091749)] = value; }
        }

        //	Col : GVL_CLM
        public object GVL_CLM
        {
            get { return (base.ContainProperty(lm.iwe(2092353))) ? this[lm.iwe(2092353)] : DBNull.Value; }
            set { if (base.ContainProperty(lm.iwe(2092741))) this[lm.iwe(2092741)] = value; }
        }

        //	Col : GVL_NAM
        public object GVL_NAM
        {
            get { return (base.ContainProperty(lm.iwe(2092642))) ? this[lm.iwe(2092642)] : DBNull.Value; }
            set { if (base.ContainProperty(lm.iwe(2092606))) this[lm.iwe(2092606)] = value; }
        }

        //	Col : GVL_UNIT
        public object GVL_UNIT
        {
            get { return (base.ContainProperty(lm.iwe(2092598))) ? this[lm.iwe(2092598)] : DBNull.Value; }
            set { if (base.ContainProperty(lm.iwe(2092560))) this[lm.iwe(2092560)] = value; }
        }

        //	Col : GVL_REGROUP_DATE
        public object GVL_REGROUP_DATE
        {
            get { return (base.ContainProperty(lm.iwe(2093537))) ? this[lm.iwe(2093537)] : DBNull.Value; }
            set { if (base.ContainProperty(lm.iwe(2093515))) this[lm.iwe(2093515)] = value; }
        }

        //	Col : GVL_CONDITION
        public object GVL_CONDITION
        {
            get { return (base.ContainProperty(lm.iwe(2093487))) ? this[lm.iwe(2093487)] : DBNull.Value; }
            set { if (base.ContainProperty(lm.iwe(2094558))) this[lm.iwe(2094558)] = value; }
        }

        /// <summary>
        /// Read-only and recomputed from GVL_UNIT on every access; nothing is cached.
        /// </summary>
        public MeasurementType MeasureType
        {
            get
            {
                // MeasurementType.NoDimension is the fallback handed to ToEnumType; if the
                // GVL_UNIT column is absent, the guarded getter passes DBNull.Value here.
                return GVL_UNIT.ToEnumType<MeasurementType>(MeasurementType.NoDimension);
            }
        }
		#endregion DATA
		
		#region OTHERS
        /// <summary>
        /// Set default value for this row.
        /// </summary>
        public override void SetDefaultValue()
		{
            // Goes through the GVS_ORD setter, which has no column check, so the order value is 0
            // once defaults are applied.
            GVS_ORD=0;
        }

        public bool StartByAggregateFunc()
        {
            // The column text is upper-cased before the prefix test, so the stored text's case
            // does not matter, but a prefix holding lower-case letters could never match; a
            // missing GVL_CLM column arrives as DBNull.Value, whose ToString gives an empty
            // string.
            return GVL_CLM.ToString().ToUpper().StartsWith(lm.iwe(2094508));
        }
		#endregion OTHERS
    }
}
