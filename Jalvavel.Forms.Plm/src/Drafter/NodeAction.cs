/*
 * Menu button bound to one action type of one tree node, with a generated name, a translated
 * caption and an optional click handler that is detached on dispose.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;

namespace Jalvavel.Forms.Plm.Drafter
{
    public class NodeAction:DevComponents.DotNetBar.ButtonItem,IDisposable
    {
        private DrafterNode node;
        public DrafterNode Node { get { return node; } }
        private NodeActionType actionType;
        public NodeActionType ActionType => actionType;
        public string NodeText { get { return Text; } set { Text = value; } }

        private NodeAction parentNode;
        public NodeAction ParentNode { get { return parentNode; } set { parentNode = value; } }

        private EventHandler action;
        public NodeAction(DrafterNode node, NodeActionType actionType, NodeAction parent = null) 
        {
            this.node = node;
            parentNode = parent;
            this.actionType = actionType;
            // Name joins the node type and the action type with an underscore, for example
            // "Face_Delete" for a face node's Delete action.
            Name = System.Enum.GetName(typeof(NodeType), this.node.Type) + "_" + System.Enum.GetName(typeof(NodeActionType), this.actionType);
            // A translation key registered for the action type wins; otherwise the enum's own
            // translation is used.
            if (!string.IsNullOrEmpty(Traduction.GetTradEnumKeyWord(actionType)))
            {
                Text = Traduction.TradWord(Traduction.GetTradEnumKeyWord(actionType));
                return;
            }
            Text = this.actionType.GetTrad();
        }
        public NodeAction(DrafterNode node, NodeActionType actionType, EventHandler action, NodeAction parent = null) : this(node, actionType, parent) 
        { 
            // The handler is kept so that Dispose can detach exactly the one attached here.
            this.action = action; Click += action; 
        }

        protected override void Dispose(bool disposing)
        {
            Click -= action; base.Dispose(disposing);
        }
    }
}
