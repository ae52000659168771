/*
 * Shows a tool type in the comparison tree, keyed by the enum's name and integer value, with the
 * enum kept in Tag.
 */
using DevComponents.AdvTree;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Plm.Actcut;
namespace Jalvavel.Forms.Plm.MachineTools
{
    public class ToolTypeNode : ActcutCompareNode
    {
        public ToolTypeNode(ToolType toolType, string name) : base(toolType.ToString(), name, (int)toolType)
        {
            base.Tag = toolType;
            this.ImageKey = "Mac_ToolType";
        }
    }
}
