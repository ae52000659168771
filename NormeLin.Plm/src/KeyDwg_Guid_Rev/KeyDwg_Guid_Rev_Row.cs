/*
 * Revision-history row that holds a start and end revision beside the shared key and GUID columns.
 * It can be seeded from a live drawing-key GUID row.
 */
using System.Data;
using ValvoNia.Base;
using NormeLin.Plm.KeyDwg_Guid;

namespace NormeLin.Plm.KeyDwg_Guid_Rev
{
    public class KeyDwg_Guid_Rev_Row : KeyDwg_Guid_Base_Row
    {
        /// <summary>
        /// The property name differs from the column it maps, KEYRG_REV_DEB.
        /// </summary>
        public object KEYDG_REV_DEB
        {
            get { return this["KEYRG_REV_DEB"]; }
            set { this["KEYRG_REV_DEB"] = value; }
        }

        public object KEYRG_REV_FIN
        {
            get { return this["KEYRG_REV_FIN"]; }
            set { this["KEYRG_REV_FIN"] = value; }
        }

        public KeyDwg_Guid_Rev_Row(DataRow dtRow)
            : base(dtRow) { }

        public KeyDwg_Guid_Rev_Row(DataTable dt)
            : base(dt) { }

        /// <summary>
        /// The base copies only KEYDI_ID and both GUIDs, taken from the source's Original version.
        /// Revision bounds and KEYDG_REV are left unset here.
        /// </summary>
        public KeyDwg_Guid_Rev_Row(DataTable dt, KeyDwg_Guid_Row KeyAssGuidrow)
            : base(dt, KeyAssGuidrow) { }
    }
}
