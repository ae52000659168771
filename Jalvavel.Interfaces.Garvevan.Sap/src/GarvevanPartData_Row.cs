/*
 * Wraps one row of the part data table and exposes each of its eleven columns as an untyped
 * property that reads and writes the column by name.
 */
using System.Data;
using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    public class GarvevanPartData_Row : Row
    {
        /// <summary>
        /// Every getter returns the raw column value as object, so callers convert it themselves.
        /// The property itself applies no conversion when setting a value.
        /// </summary>
        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }
        public object COM_NAM { get { return this["COM_NAM"]; } set { this["COM_NAM"] = value; } }
        public object COM_ID { get { return this["COM_ID"]; } set { this["COM_ID"] = value; } }
        public object PCE_NAM { get { return this["PCE_NAM"]; } set { this["PCE_NAM"] = value; } }
        public object PCE_ID { get { return this["PCE_ID"]; } set { this["PCE_ID"] = value; } }
        public object MPD_ODP { get { return this["MPD_ODP"]; } set { this["MPD_ODP"] = value; } }
        public object MPD_PODP { get { return this["MPD_PODP"]; } set { this["MPD_PODP"] = value; } }
        public object MPD_QTE_ORIG { get { return this["MPD_QTE_ORIG"]; } set { this["MPD_QTE_ORIG"] = value; } }
        public object MPD_QTE_CURRENT { get { return this["MPD_QTE_CURRENT"]; } set { this["MPD_QTE_CURRENT"] = value; } }
        public object MPD_ODP_BAR { get { return this["MPD_ODP_BAR"]; } set { this["MPD_ODP_BAR"] = value; } }
        public object MPD_ODP_BON { get { return this["MPD_ODP_BON"]; } set { this["MPD_ODP_BON"] = value; } }

        public GarvevanPartData_Row(DataRow dr) : base(dr) { }

        public GarvevanPartData_Row(DataTable dt) : base(dt) { }

        /// <summary>
        /// Empty, so this row type assigns no default values of its own.
        /// </summary>
        public override void SetDefaultValue()
        {

        }
    }
}
