using System.Diagnostics;
using NormeLin.Plm.KeyAss_Guid;

namespace NormeLin.Plm.Import.Bridador_KeyAss_Guid
{
    /// <summary>
    /// A staged assembly-part GUID link of an import (BRIDADOR_KEYASS_GUID): the key row of KeyAss_Guid
    /// with the names and ids the import matched it to.
    /// </summary>
    [DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} [ COM_NAM={this.COM_NAM}, ASS_NAM={this.ASS_NAM}, PCE_NAM={this.PCE_NAM} ] BOO_ADD={this.BOO_ADD}")]
    public class Bridador_KeyAss_Guid_Row : KeyAss_Guid_Row
    {
        public Bridador_KeyAss_Guid_Row(System.Data.DataRow dtRow) : base(dtRow) { }

        public Bridador_KeyAss_Guid_Row(System.Data.DataTable dt) : base(dt) { }

        public object BRIDADOR_ID
        {
            get { return this[KeyAss_Guid_Table.Description.Fields.BRIDADOR_ID]; }
            set { this[KeyAss_Guid_Table.Description.Fields.BRIDADOR_ID] = value; }
        }
        public object COM_NAM
        {
            get { return this[KeyAss_Guid_Table.Description.Fields.COM_NAM]; }
            set { this[KeyAss_Guid_Table.Description.Fields.COM_NAM] = value; }
        }
        public object DWG_ID
        {
            get { return this["DWG_ID"]; }
            set { this["DWG_ID"] = value; }
        }
        public object DWG_NAM
        {
            get { return this["DWG_NAM"]; }
            set { this["DWG_NAM"] = value; }
        }
        public object ASS_ID
        {
            get { return this[KeyAss_Guid_Table.Description.Fields.ASS_ID]; }
            set { this[KeyAss_Guid_Table.Description.Fields.ASS_ID] = value; }
        }
        public object ASS_NAM
        {
            get { return this[KeyAss_Guid_Table.Description.Fields.ASS_NAM]; }
            set { this[KeyAss_Guid_Table.Description.Fields.ASS_NAM] = value; }
        }
        public object PCE_ID
        {
            get { return this["PCE_ID"]; }
            set { this["PCE_ID"] = value; }
        }
        public object PCE_NAM
        {
            get { return this["PCE_NAM"]; }
            set { this["PCE_NAM"] = value; }
        }
        public object KEYRI_MAT
        {
            get { return this["KEYRI_MAT"]; }
            set { this["KEYRI_MAT"] = value; }
        }
        public object KEYDI_GUID_EXT
        {
            get { return this["KEYDI_GUID_EXT"]; }
            set { this["KEYDI_GUID_EXT"] = value; }
        }
        public object BOO_ADD
        {
            get { return this[KeyAss_Guid_Table.Description.Fields.BOO_ADD]; }
            set { this[KeyAss_Guid_Table.Description.Fields.BOO_ADD] = value; }
        }
    }
}
