/*
 * A read-only AdvTree node identified by WsId and WsName, keyed "node_ws_" plus the id, with the
 * ws_16.png icon and a tooltip showing that key in technical debug mode. Its setters are protected
 * so subclasses such as WsProdQtyNode can change them.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.Cad;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex.Production
{
    public class WsNode:DevComponents.AdvTree.Node
    {
        public int WsId {
            get { return mWsId; }
            protected set { mWsId = value; }
        }
        private int mWsId;

        public string WsName {
            get { return mWsName; }
            protected set { mWsName = value; }
        }
        private string mWsName;

        public WsNode(int wsId, string wsName)
        {
            this.Editable = false;
            this.Name = "node_ws_" + wsId;
            this.ImageKey = "ws_16.png";
            // Name must already be assigned above, since the tooltip copies it.
            if (Variables.IsModeDebugTech)
                this.Tooltip = Name;
            this.Text = wsName;
            WsName = wsName;
            WsId = wsId;
        }
    }
}
