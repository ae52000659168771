/*
 * Gives named access to NESTBAR_TOOL columns on top of the Row indexer. Most properties pass
 * values through untyped. BAT_TYP maps a null column to -1 and back, BAT_DUR goes through
 * GetPropertyValue and SetPropertyValue, and GroupedQty reads the count that GetByMefId computes
 * unless a value has been set on this object. SetDefaultValue gives BAT_DUR the value 0.
 */
using System;
using lmcl = System.Collections;
using lmcg = System.Collections.Generic;
using lmco = System.Collections.ObjectModel;
using System.Data;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.NestBar_Tool
{
    public class NestBar_Tool_Row : Row
    {
        #region -- Propriétés --
        /// <summary>
        /// Plain pass-through with no null mapping, unlike BAT_TYP.
        /// </summary>
        public object BAT_ID
        {
            get
            {
                return this["BAT_ID"];
            }
            set
            {
                this["BAT_ID"] = value;
            }
        }

        public object BAR_ID
        {
            get
            {
                return this["BAR_ID"];
            }
            set
            {
                this["BAR_ID"] = value;
            }
        }

        public object BAT_NAM
        {
            get
            {
                return this["BAT_NAM"];
            }
            set
            {
                this["BAT_NAM"] = value;
            }
        }

        public object BAT_TYP
        {
            get
            {
                // A null column is reported as the int -1; otherwise the stored value is returned
                // unconverted.
                if (this["BAT_TYP"] == DBNull.Value)
                {
                    return -1;
                }

                return this["BAT_TYP"];
            }
            set
            {
                // For example, -1 or "-1" stores DBNull, 5 stores 5, and "abc" fails to parse and
                // is stored as given; a null value throws NullReferenceException at ToString.
                if (int.TryParse(value.ToString(), out var type) && type == -1)
                {
                    this["BAT_TYP"] = DBNull.Value;
                }
                else
                {
                    this["BAT_TYP"] = value;
                }
            }
        }

        public object BAT_DES
        {
            get
            {
                return this["BAT_DES"];
            }
            set
            {
                this["BAT_DES"] = value;
            }
        }

        public object BAT_QTY
        {
            get
            {
                return this["BAT_QTY"];
            }
            set
            {
                this["BAT_QTY"] = value;
            }
        }

        public object BAT_GEO
        {
            get
            {
                return this["BAT_GEO"];
            }
            set
            {
                this["BAT_GEO"] = value;
            }
        }

        public object BAT_DIA
        {
            get
            {
                return this["BAT_DIA"];
            }
            set
            {
                this["BAT_DIA"] = value;
            }
        }

        public object BAT_LEN
        {
            get
            {
                return this["BAT_LEN"];
            }
            set
            {
                this["BAT_LEN"] = value;
            }
        }

        public object BAT_WDT
        {
            get
            {
                return this["BAT_WDT"];
            }
            set
            {
                this["BAT_WDT"] = value;
            }
        }

        public object BAT_PLANE
        {
            get
            {
                return this["BAT_PLANE"];
            }
            set
            {
                this["BAT_PLANE"] = value;
            }
        }

        public object BAT_DUR
        {
            get
            {
                // Only the extended column list selects BAT_DUR, and unlike the other columns it
                // is read through GetPropertyValue rather than the indexer.
                return GetPropertyValue("BAT_DUR");
            }
            set
            {
                SetPropertyValue(value, "BAT_DUR");
            }
        }

        /// <summary>
        /// Number of nestbar parts grouped under this tool: the GroupedQty column that the load
        /// by feeder id computes, until a value is set on the row; 0 when neither is there.
        /// </summary>
        public int GroupedQty
        {
            get
            {
                // For example, a row loaded with GroupedQty 3 reads 3, and after GroupedQty = 5 it
                // reads 5 whatever the column holds.
                return _groupedQty ?? this["GroupedQty"].ToInt32(0);
            }
            set
            {
                // Kept in this object only and never written to the underlying row.
                _groupedQty = value;
            }
        }
        /// <summary>
        /// Null means no value has been set, so the getter falls back to the column.
        /// </summary>
        private int? _groupedQty;

        #endregion

        #region -- Constructeurs --
        public NestBar_Tool_Row(DataRow dtRow)
        : base(dtRow)
        { }

        public NestBar_Tool_Row(DataTable dt)
        : base(dt)
        { }
        #endregion

        /// <summary>
        /// Only BAT_DUR gets a default, 0, set through its property.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.BAT_DUR = 0;
        }

    }
}
