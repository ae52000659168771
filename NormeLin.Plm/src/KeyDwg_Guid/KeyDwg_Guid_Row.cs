/*
 * Drawing-key GUID row that adds a revision column and typed views over the raw GUID columns.
 * InternalGuid parses the stored text into a ProjectGuid. ExternalGuid converts between null and
 * DBNull. ComNbRev reads an optional revision-count column that is only used when revision
 * management is enabled, and SetDefaultValue resets a new row.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;

namespace NormeLin.Plm.KeyDwg_Guid
{
    [DebuggerDisplay("KEYDI_ID={this.KEYDI_ID}, KEYDG_GUID_EXT={this.KEYDG_GUID_EXT}, KEYDG_GUID_INT={this.KEYDG_GUID_INT}")]
    public class KeyDwg_Guid_Row : KeyDwg_Guid_Base_Row, IProjectGuidItem, INotifyPropertyChanged
    {
        public object KEYDG_REV
        {
            get { return this["KEYDG_REV"]; }
            set { this["KEYDG_REV"] = value; }
        }

        public ProjectGuid InternalGuid
        {
            // A null or DBNull column yields ProjectGuid.Null instead of parsing; otherwise the
            // stored text is parsed, and the setter writes the GUID back as its string form.
            get { return KEYDG_GUID_INT.IsNullOrDbNull() ? ProjectGuid.Null : ProjectGuid.Parse(KEYDG_GUID_INT.ToString()); }
            set { KEYDG_GUID_INT = value.ToString(); }
        }

        public string ExternalGuid
        {
            get { return KEYDG_GUID_EXT.IsNullOrDbNull() ? null : KEYDG_GUID_EXT.ToString(); }
            set
            {
                // A null string is stored as DBNull.Value so the column holds a database null,
                // which the getter turns back into null.
                if (value == null)
                    KEYDG_GUID_EXT = DBNull.Value;
                else
                    KEYDG_GUID_EXT = value;
            }
        }

        public int ComNbRev
        {
            get
            {
                // Yields 0 when Param.GestionRevision is off or the row has no COMNB_REV column,
                // and otherwise converts the stored value to int.
                if (Param.GestionRevision && this.ContainProperty("COMNB_REV")) return System.Convert.ToInt32((object)this["COMNB_REV"]); else return 0;
            }
            set
            {
                // Writes are silently dropped when the column is absent, so a set followed by a
                // get can still return 0.
                if (this.ContainProperty("COMNB_REV")) this["COMNB_REV"] = (object)value;
            }
        }

        public KeyDwg_Guid_Row(DataRow dtRow)
            : base(dtRow) { }

        public KeyDwg_Guid_Row(DataTable dt)
            : base(dt) { }

        override public void SetDefaultValue()
        {
            // A new row starts at revision 0 with both GUID columns cleared.
            KEYDG_REV = 0;
            KEYDG_GUID_INT = null;
            KEYDG_GUID_EXT = null;
        }
    }
}
