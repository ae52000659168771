/*
 * Wraps one parameter record held by the base Row and exposes each column as an untyped property
 * that is read and written through the base indexer. It also picks which value column to read for
 * a given parameter type. WPL_NAM, WPL_DES and WPL_FLG are read-only and return DBNull.Value when
 * the underlying data lacks them.
 */
using NormeLin;
using System;
using System.ComponentModel;

namespace NormeLin.Plm.WSPARAM
{
    [System.Diagnostics.DebuggerDisplay("WS_ID={this.WS_ID}, WPL_NAM={this.WPL_NAM}, WPL_DES={this.WPL_DES}")]
    public partial class WSPARAM_Row : Row
    {
        public object WS_ID { get => this["WS_ID"]; set => this["WS_ID"] = value; }
        public object WPL_ID { get => this["WPL_ID"]; set => this["WPL_ID"] = value; }
        public object WPM_N { get => this["WPM_N"]; set => this["WPM_N"] = value; }
        public object WPM_C { get => this["WPM_C"]; set => this["WPM_C"] = value; }
        public object WPM_D { get => this["WPM_D"]; set => this["WPM_D"] = value; }
        public object WPM_X { get => this["WPM_X"]; set => this["WPM_X"] = value; }
        /// <summary>
        /// Checked with ContainProperty, so a row loaded without these columns yields DBNull.Value
        /// instead of indexing a missing column.
        /// </summary>
        public object WPL_NAM { get => this.ContainProperty("WPL_NAM") ? this["WPL_NAM"] : DBNull.Value; }
        public object WPL_DES { get => this.ContainProperty("WPL_DES") ? this["WPL_DES"] : DBNull.Value; }
        public object WPL_FLG { get => this.ContainProperty("WPL_FLG") ? this["WPL_FLG"] : DBNull.Value; }
        public WSPARAM_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public WSPARAM_Row(System.Data.DataTable dt) : base(dt) { }

        /// <summary>
        /// Assigns no column defaults.
        /// </summary>
        public override void SetDefaultValue()
        {

        }

        /// <summary>
        /// Multi and String both read WPM_C. Any value outside the five listed types throws
        /// InvalidEnumArgumentException.
        /// </summary>
        public object GetValue(WsParamType paramType)
        {
            switch (paramType)
            {
                case WsParamType.Integer:
                    return this.WPM_N;

                case WsParamType.String:
                    return this.WPM_C;

                case WsParamType.Date:
                    return this.WPM_D;

                case WsParamType.XML:
                    return this.WPM_X;
                case WsParamType.Multi:
                    return this.WPM_C;

                default:
                    throw new InvalidEnumArgumentException();
            }

        }
    }
}
