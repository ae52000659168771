/*
 * Represents a part as the bold top-level node of the drafter tree. The node is labelled with the
 * part name and named from its key, carries its own SuperTooltip, and offers an Add action that
 * runs AddTooling.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Forms.Plm.Drafter
{
    #region PartNode

    public class PartNode : Cam3DNode<PartView>
    {
        #region Members

        private SuperTooltip superTooltip;

        #endregion

        #region Properties

        public override NodeType Type => NodeType.Part;

        public override bool Bold => true;

        public SuperTooltip SuperTooltip => superTooltip;

        #endregion

        #region Constructors

        /// <summary>
        /// A part node has no parent and no tooling kind, and each node creates its own
        /// SuperTooltip.
        /// </summary>
        public PartNode(PartView part) : base(part, null, ToolingType.None)
        {
            superTooltip = new SuperTooltip();
        }

        public PartNode(Part part) : this(part.GetView())
        {
        }

        #endregion

        #region Functions

        /// <summary>
        /// Matches when both nodes wrap items that are equal under ==, whatever the type of the
        /// other node.
        /// </summary>
        public override bool Equals(Cam3DNode<PartView> other)
        {
            return Item == other.Item;
        }

        protected override void SetActions()
        {
            base.SetActions();

            NodeAction addAction = new NodeAction(this, NodeActionType.Add, AddTooling);

            AddActions(new NodeAction[] { addAction });
        }

        protected override string GetNodeName()
        {
            // For example, "Part_<key>".
            return Enum.GetName(typeof(NodeType), Type) + "_" + Item.Key;
        }

        protected override string GetNodeText()
        {
            return Item.Name;
        }

        /// <summary>
        /// Only a Thickness change refreshes the label; other property changes are ignored here.
        /// </summary>
        protected override void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Thickness") Text = GetNodeText();
        }

        #endregion
    }


    #endregion
}
