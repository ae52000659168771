/*
 * A read-only AdvTree node holding a MefId and MefName. The constructor shows the name as text,
 * keys the node as "node_mef_" plus the id, gives it a lightning icon and, in technical debug
 * mode, a tooltip showing that key.
 */
using ElnoRa.Data.Alridex.Cad;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex.Production
{
    public class MefNode:DevComponents.AdvTree.Node
    {
        public int MefId {
            get { return mMefId; }
            private set { mMefId = value; }
        }
        private int mMefId;
        public string MefName { 
            get { return mMefName; }
            private set { mMefName = value; }
        }
        private string mMefName;

        public MefNode(int mefId, string mefName)
        {
            this.Editable = false;
            this.Text = mefName;
            // The key embeds the id, so id 12 gives "node_mef_12".
            this.Name = "node_mef_" + mefId;
            MefId = mefId;
            this.ImageKey = "lightning_16.png";
            // The tooltip is set after Name so that it shows the finished key.
            if (Variables.IsModeDebugTech)
                this.Tooltip = Name;
            MefName = mefName;
        }
    }
}
