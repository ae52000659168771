/*
 * Fills a material tree node with one radio-button child per amperage option and marks the first
 * option as chosen. The constructor takes the parent node and a list of (id, label) pairs. Each
 * pair becomes a child node whose Tag holds the id and whose Text holds the label. Only the first
 * child is checked and drawn in bold, so the order of the list decides the default choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Nesting.Tube
{
    [DesignTimeVisible(false)]
    class AmperageNode : DevComponents.AdvTree.Node
    {
        /// <summary>
        /// Children are added to mdNode.Nodes, not to this node. A null or empty list adds nothing.
        /// </summary>
        internal AmperageNode(MaterialDataNode mdNode, List<Tuple<int, String>> valueList)
        {
            if (valueList != null && valueList.Count > 0)
            {
                var first = true;
                foreach (var item in valueList)
                {
                    DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
                    node.CheckBoxVisible = true;
                    node.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
                    node.Tag = item.Item1;
                    node.Text = item.Item2;
                    if (ValvoNia.Base.Variables.IsModeDebugTech) node.Tooltip = "Id - " + item.Item1;
                    node.Checked = first;
                    if (first == true)
                    {
                        DevComponents.DotNetBar.ElementStyle elm2;
                        var style = node.Style;
                        if (style == null)
                        {
                            style = new DevComponents.DotNetBar.ElementStyle();
                        }
                        // The bold font is set on a copy of the style, and the copy is then
                        // assigned to the node.
                        elm2 = style.Copy();
                        var font = elm2.Font;
                        // The font is taken from the node style first, then from the tree's
                        // NodeStyle, and lastly from SystemFonts.DefaultFont. This means a base
                        // font always exists for the bold version.
                        if (font == null)
                        {
                            font = null;
                            var tvControl = mdNode.TreeControl;
                            if (tvControl != null)
                            {
                                var numStyle = tvControl.NodeStyle;
                                if (numStyle != null)
                                {
                                    font = numStyle.Font;
                                }
                            }
                            if (font == null)
                            {
                                font = SystemFonts.DefaultFont;
                            }
                        }
                        var newFont = font;
                        // Keeps the base font's family and size and changes only its style to
                        // bold.
                        elm2.Font = new Font(newFont, FontStyle.Bold);
                        node.Style = elm2;
                        first = false;
                    }
                    mdNode.Nodes.Add(node);
                }
            }
        }
    }
}
