/*
 * Assembly-tool row that adds two optional count columns, which read as 0 when absent, and a
 * WithCor flag. It also supplies the defaults for a new row and rules for which properties are
 * read-only and whether the row may be deleted. WithCor drives both the read-only rule and the
 * delete rule.
 */
using System.Diagnostics;
using System.Data;
using ValvoNia.Base.Extensions;
using Newtonsoft.Json.Serialization;
using NormeLin.Plm.Archiving;
using static System.Collections.Specialized.BitVector32;


namespace NormeLin.Plm.AssemblyTool
{
    [DebuggerDisplay(@"ASS_ID={this.ASS_ID}, TOL_ID={this.TOL_ID}, ATO_QTY={this.ATO_QTY}")]
    public class AssemblyTool_Row : AssemblyTool_Base_Row, ValvoNia.Base.Data.IReadOnlyPropertyObject
    {
        #region Shortcuts
        /// <summary>
        /// Returns 0 rather than throwing when the row has no ATO_ASSEMBLY_NB column.
        /// </summary>
        public object ATO_ASS_NB
        {
            get
            {
                if (ContainProperty("ATO_ASSEMBLY_NB"))
                    return this["ATO_ASSEMBLY_NB"];
                else
                    return 0;
            }
        }
        /// <summary>
        /// Returns 0 when the row has no ATO_ASSEMBLY_TOT column.
        /// </summary>
        public object ATO_ASS_TOT
        {
            get
            {
                if (ContainProperty("ATO_ASSEMBLY_TOT"))
                    return this["ATO_ASSEMBLY_TOT"];
                else
                    return 0;
            }
        }

        bool m_isWithCor = false;
        public bool WithCor { get { return m_isWithCor; } set { m_isWithCor = value; } }

        #endregion


        #region Constructors
        public AssemblyTool_Row(System.Data.DataRow dtRow) : base(dtRow) { }
        public AssemblyTool_Row(System.Data.DataTable dt) : base(dt) { }
        #endregion //Constructors

        /// <summary>
        /// Apart from ATO_ORD at -1 and ATO_INI at 1, every default here is 0.
        /// </summary>
        public override void SetDefaultValue()
        {
            this["ATO_ORD"] = -1;
            this["ATO_SHP"] = 0;
            this["ATO_ANG"] = 0;
            this["ATO_MIR"] = 0;
            this["ATO_USI"] = 0;
            this["ATO_HID"] = 0;
            this["ATO_COR"] = 0;
            this["ATO_INI"] = 1;
        }


        /// <summary>
        /// ATO_COR and ATO_TYP are never read-only. Every other property is read-only while WithCor
        /// is set, or when an ATO_TYP column holds "R". A DBNull type gives an empty string, so it
        /// does not lock the row.
        /// </summary>
        public bool IsReadOnlyProperty(string PropertyName)
        {
            if (PropertyName != "ATO_COR" && PropertyName != "ATO_TYP")
            {
                if (WithCor)
                    return true;

                return ContainProperty("ATO_TYP") && this["ATO_TYP"].ToString() == "R";
            }

            return false;
        }


        /// <summary>
        /// Deletion is refused while WithCor is set.
        /// </summary>
        public bool CanDeleteObject() { return !m_isWithCor; }
    }
}
