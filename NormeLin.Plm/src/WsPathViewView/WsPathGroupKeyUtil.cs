/*
 * Builds a key from a row's GRP_ID and WSP_ID, using Original values when the row is deleted.
 * WsIdSrc and WsIdDest are not read from the row and stay 0 until callers set them. IsSameWay
 * compares the group and both ids.
 */
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Data;

namespace NormeLin.Plm.WsPathViewView
{
    public class WsPathGroupKeyUtil
    {
        public readonly int GrpId;
        public int WsIdSrc;
        public int WsIdDest;
        public readonly int WsPathId;
        public bool IsDeleted;

        public WsPathGroupKeyUtil(DataRow row)
        {
            // A deleted DataRow throws when its current values are read, so the Original version
            // is used instead.
            if (row.RowState == DataRowState.Deleted)
            {
                GrpId = row["GRP_ID", DataRowVersion.Original].ToInt32();
                WsPathId = row["WSP_ID", DataRowVersion.Original].ToInt32();
                IsDeleted = true;
            }
            else
            {
                GrpId = row["GRP_ID"].ToInt32();
                WsPathId = row["WSP_ID"].ToInt32();
            }
        }

        public bool IsSameWay(WsPathGroupKeyUtil other)
        {
            if (other == null) return false;

            // WsPathId and IsDeleted are ignored. Two new keys with the same GrpId compare as the
            // same way, because both source and destination ids are still 0.
            return other.GrpId == this.GrpId && other.WsIdSrc == this.WsIdSrc && other.WsIdDest == this.WsIdDest;
        }
    }
}
