/*
 * Defines the row types for link-monitor data. The base row exposes the link id, a second
 * identifier and two quantities, each read and written by column name, and sets both quantities to
 * zero as defaults. The derived row adds read-only name columns that fall back to DBNull.Value
 * when the result set lacks them. As a result, one row type serves result sets both with and
 * without those columns.
 */
using ValvoNia.Base.Tools;
using System;
using System.Data;
using System.Data.Common;
using static NormeLin.Base.Feedback.LinkFabdetMonitor.LinkFabdetMonitor_Table;

namespace NormeLin.Base.Feedback.LinkFabdetMonitor
{
    public class LinkFabdetMonitor_Row : LinkFabdetMonitorBase_Row
    {
        /// <summary>
        /// ContainProperty is checked first, so reading a name from a row without that column gives
        /// DBNull.Value instead of an indexer lookup on a missing column.
        /// </summary>
        public object MEF_NAM { get { return ContainProperty(global::ed.azm(580824)) ? this[global::ed.azm(580824)] : DBNull.Value; } }
        public object COM_NAM { get { return ContainProperty(global::ed.azm(580768)) ? this[global::ed.azm(580768)] : DBNull.Value; } }
        public object DWG_NAM { get { return ContainProperty(global::ed.azm(580776)) ? this[global::ed.azm(580776)] : DBNull.Value; } }
        public object ASS_NAM { get { return ContainProperty(global::ed.azm(585410)) ? this[global::ed.azm(585410)] : DBNull.Value; } }
        public object PCE_NAM { get { return ContainProperty(global::ed.azm(587388)) ? this[global::ed.azm(587388)] : DBNull.Value; } }
        public object WS_NAM { get { return ContainProperty(global::ed.azm(586281)) ? this[global::ed.azm(586281)] : DBNull.Value; } }

        public LinkFabdetMonitor_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public LinkFabdetMonitor_Row(DataTable dt) : base(dt)
        {
        }
    }

    public class LinkFabdetMonitorBase_Row : Row
    {
        public object LNK_ID { get { return this[global::ed.azm(586288)]; } set { this[global::ed.azm(589267)] = value; } }
        public LinkFabdetMonitorBase_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public LinkFabdetMonitorBase_Row(DataTable dt) : base(dt)
        {
        }
        /// <summary>
        /// Only the two quantities get defaults; LNK_ID and LMM_ID stay unset.
        /// </summary>
        public override void SetDefaultValue()
        {
            LNM_QTY = 0;
            LNM_ERROR_QTY = 0;
        }
        public object LMM_ID { get { return this[global::ed.azm(589274)]; } set { this[global::ed.azm(589277)] = value; } }
        public object LNM_QTY { get { return this[global::ed.azm(589220)]; } set { this[global::ed.azm(589228)] = value; } }
        public object LNM_ERROR_QTY { get { return this[global::ed.azm(589236)]; } set { this[global::ed.azm(589190)] = value; } }
    }
}
