/*
 * Extends the assembly weld GUID row with fifteen Bridador import columns. Unlike the other
 * Bridador rows, every property goes through GetPropertyValue and SetPropertyValue rather than the
 * indexer, and the setter takes the value first and the column name second. The names are string
 * literals, not Description.Fields constants, so renaming a constant does not update them.
 */
using System.Data;

namespace NormeLin.Plm.Import.Bridador_Assembly_Weld_Guid
{
    public class Bridador_Assembly_Weld_Guid_Row : NormeLin.Plm.AssemblyWeldGuid.AssemblyWeldGuid_Row
    {
        #region Colonnes
        /// <summary>
        /// All properties are typed as object, so callers cast the stored value themselves.
        /// </summary>
        public object BRIDADOR_ID
        {
            get { return GetPropertyValue("BRIDADOR_ID"); }
            set { SetPropertyValue(value, "BRIDADOR_ID"); }
        }
        public object COM_NAM
        {
            get { return GetPropertyValue("COM_NAM"); }
            set { SetPropertyValue(value, "COM_NAM"); }
        }
        public object ASS_ID
        {
            get { return GetPropertyValue("ASS_ID"); }
            set { SetPropertyValue(value, "ASS_ID"); }
        }
        public object ASS_NAM
        {
            get { return GetPropertyValue("ASS_NAM"); }
            set { SetPropertyValue(value, "ASS_NAM"); }
        }
        public object ABT_ORD
        {
            get { return GetPropertyValue("ABT_ORD"); }
            set { SetPropertyValue(value, "ABT_ORD"); }
        }
        /// <summary>
        /// PCE_ID1 through KEYRG_GUID_EXT1 and PCE_ID2 through KEYRG_GUID_EXT2 form two parallel
        /// sets of four properties that differ only in the numeric suffix of the column name.
        /// </summary>
        public object PCE_ID1
        {
            get { return GetPropertyValue("PCE_ID1"); }
            set { SetPropertyValue(value, "PCE_ID1"); }
        }
        public object KEYRI_ID1
        {
            get { return GetPropertyValue("KEYRI_ID1"); }
            set { SetPropertyValue(value, "KEYRI_ID1"); }
        }
        public object PCE_NAM1
        {
            get { return GetPropertyValue("PCE_NAM1"); }
            set { SetPropertyValue(value, "PCE_NAM1"); }
        }
        public object KEYRG_GUID_EXT1
        {
            get { return GetPropertyValue("KEYRG_GUID_EXT1"); }
            set { SetPropertyValue(value, "KEYRG_GUID_EXT1"); }
        }
        public object PCE_ID2
        {
            get { return GetPropertyValue("PCE_ID2"); }
            set { SetPropertyValue(value, "PCE_ID2"); }
        }
        public object KEYRI_ID2
        {
            get { return GetPropertyValue("KEYRI_ID2"); }
            set { SetPropertyValue(value, "KEYRI_ID2"); }
        }
        public object PCE_NAM2
        {
            get { return GetPropertyValue("PCE_NAM2"); }
            set { SetPropertyValue(value, "PCE_NAM2"); }
        }
        public object KEYRG_GUID_EXT2
        {
            get { return GetPropertyValue("KEYRG_GUID_EXT2"); }
            set { SetPropertyValue(value, "KEYRG_GUID_EXT2"); }
        }
        public object KEYDI_GUID_EXT
        {
            get { return GetPropertyValue("KEYDI_GUID_EXT"); }
            set { SetPropertyValue(value, "KEYDI_GUID_EXT"); }
        }
        /// <summary>
        /// BOO_ADD appears on all three Bridador rows in these files, and each reads it by the same
        /// column name.
        /// </summary>
        public object BOO_ADD
        {
            get { return GetPropertyValue("BOO_ADD"); }
            set { SetPropertyValue(value, "BOO_ADD"); }
        }
        
        #endregion

        /// <summary>
        /// Both constructors defer to the base GUID row, one over an existing DataRow and one over
        /// a DataTable.
        /// </summary>
        public Bridador_Assembly_Weld_Guid_Row(DataRow dtRow) : base(dtRow) { }
        public Bridador_Assembly_Weld_Guid_Row(DataTable dt) : base(dt) { }

    }
}
