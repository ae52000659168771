// ToolNode's constructor, in no piece: written from its callers (the tool compare managers' new ToolNode(tool, formatter)).
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Plm.Actcut
{
    public partial class ToolNode
    {
        /// <summary>
        /// Named by the tool's inner key (the traits a comparer's dummy copies from its original), so a tool and its
        /// counterpart in the other tree find each other by name; the cells are filled at once, as the managers add
        /// the node without updating it.
        /// </summary>
        public ToolNode(GenericTool tool, UnitConverter formatter) : base(tool.GetInnerKey().ToString(), "", tool.GetInnerKey())
        {
            _uc = formatter;
            Tool = tool;
            UpdateCells();
        }
    }
}
