/*
 * A read-only AdvTree node for a tool, keyed "node_tool_" plus TolId, with a gear icon and a
 * debug-mode tooltip showing that key. It also records a PcsId and the tool name.
 */
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex.Production
{
    public class ToolingNode:DevComponents.AdvTree.Node
    {
        /// <summary>
        /// The -1 defaults are overwritten by the only constructor.
        /// </summary>
        public int TolId { get; private set; } = -1;
        public int PcsId { get; private set; } = -1;
        public string TolName {
            get { return mTolName; }
            private set { mTolName = value; } 
        }
        private string mTolName;

        public ToolingNode(int pcsId, int tolId, string tolName)
        {
            this.Editable = false; 
            // The key uses only tolId, so the same tool added under two PcsId values gets the same
            // Name.
            this.Name = "node_tool_" + tolId;
            this.Text = tolName;
            TolName = tolName;
            PcsId = pcsId;
            TolId = tolId;
            this.ImageKey = "gear_16.png";
            if (Variables.IsModeDebugTech)
                this.Tooltip = Name;
        }
    }
}
