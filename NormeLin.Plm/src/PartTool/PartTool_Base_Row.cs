/*
 * Wraps a data row of part-tool values, exposing each column as an untyped property that reads and
 * writes through the base indexer. PTO_USI has a guarded setter that maps booleans to 1 or 0 and
 * treats -1 as a toggle, while SetUsiIndeterminate stores -1 raw. A copy constructor,
 * IsEquivalentTo and CopyTo move or compare the value columns between rows, and none of them
 * touches TOL_NAM or PTO_TIM.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using System;
using System.Data;

namespace NormeLin.Plm.PartTool
{
    using Data = NormeLin;
    public class PartTool_Base_Row : Data.Row
    {
        public object PCE_ID { get => this["PCE_ID"]; set => this["PCE_ID"] = value; }
        public object TOL_ID { get => this["TOL_ID"]; set => this["TOL_ID"] = value; }
        public object PTO_QTY { get => this["PTO_QTY"]; set => this["PTO_QTY"] = value; }
        public object PTO_DES { get => this["PTO_DES"]; set => this["PTO_DES"] = value; }
        public object PTO_QT1 { get => this["PTO_QT1"]; set => this["PTO_QT1"] = value; }
        public object PTO_QT2 { get => this["PTO_QT2"]; set => this["PTO_QT2"] = value; }
        public object PTO_QT3 { get => this["PTO_QT3"]; set => this["PTO_QT3"] = value; }
        public object PTO_QT4 { get => this["PTO_QT4"]; set => this["PTO_QT4"] = value; }
        public object PTO_STD { get => this["PTO_STD"]; set => this["PTO_STD"] = value; }
        public object PTO_USI
        {
            get => this["PTO_USI"];
            set
            {
                // Booleans become 1 or 0, and any other value goes through ToInt32(0); the stored
                // value is read the same way, so the two can be compared.
                int currentUsi = this["PTO_USI"].ToInt32(0);
                int newUsi;
                if (value is bool)
                    newUsi = (bool)value ? 1 : 0;
                else
                    newUsi = value.ToInt32(0);
                // An unchanged value is not written again, but a DBNull column is still written
                // even when its converted value matches.
                if (currentUsi == newUsi && this["PTO_USI"] != DBNull.Value)
                    return;
                // -1 toggles instead of being stored: a current 1, or any other nonzero value,
                // becomes 0, and a current 0 becomes 1. A stored -1 from SetUsiIndeterminate is
                // caught by the check above and stays -1.
                if (newUsi == -1)
                {
                    if (currentUsi != 0)
                        this["PTO_USI"] = 0;
                    else
                        this["PTO_USI"] = 1;
                }
                else
                    this["PTO_USI"] = newUsi;
            }
        }

        public object PTO_TIM { get => this["PTO_TIM"]; set => this["PTO_TIM"] = value; }
        /// <summary>
        /// Returns DBNull.Value without reading the indexer when ContainProperty reports no
        /// TOL_NAM; the setter writes unconditionally.
        /// </summary>
        public object TOL_NAM { get => ContainProperty("TOL_NAM") ? this["TOL_NAM"] : DBNull.Value; set => this["TOL_NAM"] = value; }

        public PartTool_Base_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public PartTool_Base_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Builds a new row in dt from obj's Original-version values, so obj's pending edits are
        /// ignored; a DataRow with no original version, such as a newly added one, makes these
        /// reads throw.
        /// </summary>
        public PartTool_Base_Row(System.Data.DataTable dt, PartTool_Base_Row obj) : base(dt)
        {
            PCE_ID = obj.DataRow["PCE_ID", DataRowVersion.Original];
            PTO_QTY = obj.DataRow["PTO_QTY", DataRowVersion.Original];
            TOL_ID = obj.DataRow["TOL_ID", DataRowVersion.Original];
            PTO_DES = obj.DataRow["PTO_DES", DataRowVersion.Original];
            PTO_QT2 = obj.DataRow["PTO_QT2", DataRowVersion.Original];
            PTO_QT3 = obj.DataRow["PTO_QT3", DataRowVersion.Original];
            PTO_QT1 = obj.DataRow["PTO_QT1", DataRowVersion.Original];
            // Written through the indexer so that a stored -1 is copied as it is, instead of
            // toggling through the PTO_USI setter.
            this["PTO_USI"] = obj.DataRow["PTO_USI", DataRowVersion.Original];
            PTO_QT4 = obj.DataRow["PTO_QT4", DataRowVersion.Original];
            PTO_STD = obj.DataRow["PTO_STD", DataRowVersion.Original];
        }
        /// <summary>
        /// Stores -1 directly, bypassing the toggle in the PTO_USI setter.
        /// </summary>
        public void SetUsiIndeterminate()
        {
            this["PTO_USI"] = -1;
        }
        /// <summary>
        /// Compares the value columns after converting each with ToInt32(0), except PTO_DES, which
        /// is compared as text. PCE_ID, TOL_NAM and PTO_TIM are ignored, so rows of different parts
        /// can be equivalent. A null other gives false.
        /// </summary>
        public bool IsEquivalentTo(PartTool_Base_Row other)
        {
            if ((object)this == null && (object)other == null)
                return true;
            else if ((object)this == null)
                return false;
            else if ((object)other == null)
                return false;
            else
            if (TOL_ID.ToInt32(0) == other.TOL_ID.ToInt32(0) &&
                PTO_QTY.ToInt32(0) == other.PTO_QTY.ToInt32(0) &&
                PTO_DES.ToString() == other.PTO_DES.ToString() &&
                PTO_QT1.ToInt32(0) == other.PTO_QT1.ToInt32(0) &&
                PTO_STD.ToInt32(0) == other.PTO_STD.ToInt32(0) &&
                PTO_USI.ToInt32(0) == other.PTO_USI.ToInt32(0) &&
                PTO_QT2.ToInt32(0) == other.PTO_QT2.ToInt32(0) &&
                PTO_QT3.ToInt32(0) == other.PTO_QT3.ToInt32(0) &&
                PTO_USI.ToInt32(0) == other.PTO_USI.ToInt32(0) &&
                PTO_QT4.ToInt32(0) == other.PTO_QT4.ToInt32(0))
                return true;
            return false;
        }
        /// <summary>
        /// Copies the same value columns as IsEquivalentTo and leaves other's PCE_ID, TOL_NAM and
        /// PTO_TIM as they were.
        /// </summary>
        public void CopyTo(PartTool_Base_Row other)
        {
            other.TOL_ID = TOL_ID;
            other.PTO_USI = PTO_USI;
            other.PTO_QTY = PTO_QTY;
            other.PTO_QT4 = PTO_QT4;
            other.PTO_QT2 = PTO_QT2;
            other.PTO_QT1 = PTO_QT1;
            other.PTO_STD = PTO_STD;
            other.PTO_DES = PTO_DES;
            other.PTO_QT3 = PTO_QT3;
            // The setter call above may toggle when the source holds -1, for example turning 0 in
            // other into 1; this raw write leaves other with the exact source value.
            other["PTO_USI"] = this["PTO_USI"];
        }
    }
}
