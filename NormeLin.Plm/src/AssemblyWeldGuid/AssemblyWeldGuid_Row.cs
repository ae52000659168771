/*
 * Wraps one data row of ASSEMBLY_WELD_GUID and gives each of four columns an untyped property that
 * reads and writes the underlying column by name.
 */
using System.Data;
using ValvoNia.Base;

namespace NormeLin.Plm.AssemblyWeldGuid
{
    public class AssemblyWeldGuid_Row : Row
    {
        #region Properties
        public object KEYDI_ID { get { return this["KEYDI_ID"]; } set { this["KEYDI_ID"] = value; } }
        public object ASW_ID { get { return this["ASW_ID"]; } set { this["ASW_ID"] = value; } }
        public object AWG_GUID { get { return this["AWG_GUID"]; } set { this["AWG_GUID"] = value; } }
        public object AWG_POS { get { return this["AWG_POS"]; } set { this["AWG_POS"] = value; } }
        #endregion

        #region Constructeurs
        public AssemblyWeldGuid_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public AssemblyWeldGuid_Row(DataTable dt)
            : base(dt)
        {
        }
        #endregion

        #region Methodes

        /// <summary>
        /// New rows get empty strings for AWG_GUID and AWG_POS, while KEYDI_ID and ASW_ID are left
        /// unset.
        /// </summary>
        public override void SetDefaultValue()
        {
            this.AWG_GUID = string.Empty;
            this.AWG_POS = string.Empty;
        }
        #endregion
    }
}
