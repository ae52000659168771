/*
 * Groups tools of one ToolType, passing the enum's name and integer value to the base constructor
 * and keeping the enum itself in Tag.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using TreeNode = DevComponents.AdvTree.Node;

namespace Jalvavel.Forms.Plm.Actcut
{
    internal class ToolTypeNode : ActcutCompareNode
    {
        public ToolTypeNode(ToolType toolType, string name) :base(toolType.ToString(),name,(int)toolType)
        {
            Tag = toolType;
            ImageKey = "tools.stack";
        }
    }
}
