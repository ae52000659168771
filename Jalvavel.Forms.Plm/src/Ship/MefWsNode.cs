using ElnoRa.Data;
using ZalneBex;


namespace Jalvavel.Forms.Plm.Ship
{
    public class MefWsNode : FilterComponentNode
    {
        /// <summary>
        /// A negative wsType is the default and keeps the module icon; only a group workstation (WsType.Group) switches
        /// it to the group icon.
        /// </summary>
        public MefWsNode(int mefId, int wsId, string wsNam, int wsType = -1) : base()
        {
            this.parentId = mefId;
            Text = wsNam;
            // Workstation and team nodes filter by their own id under the "undefined" filter name.
            FilterName = "undefined";
            DataKey = wsId;
            FilterId = wsId;

            ImageKey = "icons8-module-16.png";

            if (wsType < 0) return;
            if (wsType == (int) ValvoNia.Base.WorkstationType.WsType.Group)
                ImageKey = "icons8-group-16.png";
        }
    }
}
