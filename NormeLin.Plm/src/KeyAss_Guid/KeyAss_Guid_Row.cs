/*
 * Extends the key-association row with a revision column and typed views of its data. The internal
 * GUID is a ProjectGuid, the external GUID is a nullable string, and the revision count comes from
 * an optional column. The debugger display shows its identifiers and, when present, the display
 * name.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.KeyAss_Guid
{
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public partial class KeyAss_Guid_Row : KeyAss_Guid_Base_Row, IProjectGuidItem, System.ComponentModel.INotifyPropertyChanged
    {

        public object KEYRG_REV
        {
            get { return this[KEYRG_REV_col]; }
            set { this[KEYRG_REV_col] = value; }
        }

        private string DebuggerDisplay =>
            string.Format("RI_ID : {0} - DI_ID : {1} - GUID_INT : {2} - GUID_EXT : {3}", KEYRI_ID, KEYDI_ID, KEYRG_GUID_INT, KEYRG_GUID_EXT) +
            (ContainProperty(Row.displayname_col) ? string.Format(" - NAME : {0}", this[Row.displayname_col]) : "");

        public ProjectGuid InternalGuid
        {
            // Null or DBNull gives ProjectGuid.Null, and any other value is parsed from its text.
            // The setter stores the GUID as its string form, so the column holds text.
            get => KEYRG_GUID_INT.IsNullOrDbNull() ? ProjectGuid.Null : ProjectGuid.Parse(KEYRG_GUID_INT.ToString());
            set => KEYRG_GUID_INT = value.ToString();
        }
        public string ExternalGuid
        {
            get
            {
                if (KEYRG_GUID_EXT.IsNullOrDbNull())
                    return null;
                return KEYRG_GUID_EXT.ToString();
            }
            set
            {
                // A null value is stored as DBNull, and the getter maps DBNull back to null, so
                // null round-trips.
                if (value == null)
                    KEYRG_GUID_EXT = DBNull.Value;
                else
                    KEYRG_GUID_EXT = value;
            }
        }

        public int ComNbRev
        {
            get
            {
                if (Param.GestionRevision)
                {
                    // Returns 0 in three cases: revision management is off, the count column is
                    // absent from this row, or the column holds null.
                    if (ContainProperty(Com_Guid_Rev_Base_Factory.COMGUIDREV_NBREV) && !this[Com_Guid_Rev_Base_Factory.COMGUIDREV_NBREV].IsNullOrDbNull())
                        return Convert.ToInt32(this[Com_Guid_Rev_Base_Factory.COMGUIDREV_NBREV]);
                }
                return 0;
            }
            set
            {
                // Writes only when the column exists and otherwise does nothing. Unlike the
                // getter, it does not check Param.GestionRevision.
                if (ContainProperty(Com_Guid_Rev_Base_Factory.COMGUIDREV_NBREV))
                    this[Com_Guid_Rev_Base_Factory.COMGUIDREV_NBREV] = value;
            }
        }

        public KeyAss_Guid_Row(DataRow dtRow) : base(dtRow) { }
        public KeyAss_Guid_Row(DataTable dt) : base(dt) { }

        public override void SetDefaultValue()
        {
            KEYRG_REV = 0;
            KEYRG_GUID_EXT = null;
            KEYRG_GUID_INT = null;
        }
    }
}
