/*
 * Base class for the nodes of a drafter tree that shows a part, its faces and its toolings, and
 * keeps the per-node actions, context menu and checking errors. A node is built with its parent
 * and tooling type, then Load attaches it to the parent and sets its text, style, actions, context
 * menu and event handlers, in that order. Property lookups such as PartNode, FaceNode and
 * ToolingsNode walk up the parent chain. Control reaches the PartToolings container through the
 * tree view. Errors recorded through SetError or PropertyChecked drive the error icon and tooltip
 * shown in the node's second cell.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Forms.Plm.Plan;
using TeldaRia;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Forms.Plm.Drafter
{
    public abstract class DrafterNode : SpNode, IDrafterNode
    {
        /// <summary>
        /// Filled from GetNodeName during Load and emptied by Unload, so it is only meaningful
        /// between those two calls.
        /// </summary>
        protected string key;
        protected IDrafterNode parentNode;
        /// <summary>
        /// One NodeAction per action type, created in SetActions during Load; null until then,
        /// which is why every reader tests it first.
        /// </summary>
        protected Dictionary<NodeActionType, NodeAction> actions;
        protected ButtonItem menu;
        /// <summary>
        /// Checking results keyed by property name, each holding a severity and a message; an entry
        /// set back to None stays in the map but no longer counts as an error.
        /// </summary>
        protected Dictionary<string, Tuple<CheckingErrorType, string>> errors;
        protected ToolingType tooling;

        public virtual bool Bold => false;

        public string Key => key;

        public virtual NodeType Type => NodeType.Unknown;

        public virtual IDrafterNode ParentNode => parentNode;

        public PartNode PartNode
        {
            get
            {
                // The walk starts at this node, so a node of the wanted type returns itself. The
                // part node is the tree's root, built without a parent, so the root is tested too
                // (mended: the walk stopped before it and always gave null).
                IDrafterNode node = this;
                while (node != null)
                {
                    if (node.Type == NodeType.Part)
                    {
                        return node as PartNode;
                    }

                    node = node.ParentNode;
                }

                return null;
            }
        }

        public FaceNode FaceNode
        {
            // Walks up from this node and returns the first node whose Type is Face, cast to
            // FaceNode; a face node therefore returns itself.
            get
            {
                IDrafterNode node = this;
                while (node.ParentNode != null)
                {
                    if (node.Type == NodeType.Face)
                    {
                        return node as FaceNode;
                    }

                    node = node.ParentNode;
                }

                return null;
            }
        }

        /// <summary>
        /// Falls back to the default PartPlane when no face node is found above this node.
        /// </summary>
        public PartPlane Plane => FaceNode != null ? FaceNode.Plane : default;

        public ToolingsNode ToolingsNode
        {
            // Same upward walk as FaceNode, looking for the first node whose Type is Toolings.
            get
            {
                IDrafterNode node = this;
                while (node.ParentNode != null)
                {
                    if (node.Type == NodeType.Toolings)
                    {
                        return node as ToolingsNode;
                    }

                    node = node.ParentNode;
                }

                return null;
            }
        }

        public ToolingType Tooling => tooling;

        public PartView PartView
        {
            // Returns the part node's ItemView only when it is a PartView; a missing part node or
            // another view type gives null.
            get
            {
                var partNode = PartNode;
                if (partNode != null)
                {
                    if (partNode.ItemView != null)
                    {
                        if (partNode.ItemView is PartView)
                        {
                            return partNode.ItemView as PartView;
                        }
                    }
                }

                return null;
            }
        }

        public SpTreeView Treeview
        {
            // TreeControl is the tree this node currently sits in, so this is null until the node
            // is placed in an SpTreeView.
            get
            {
                if (TreeControl != null)
                {
                    if (TreeControl is SpTreeView)
                    {
                        return TreeControl as SpTreeView;
                    }
                }

                return null;
            }
        }

        public PartToolings Control
        {
            // The PartToolings container that hosts the tree view, or null when the node is not in
            // a tree or the container is of another type; the action handlers delegate their work
            // to it.
            get
            {
                if (Treeview != null)
                {
                    if (Treeview.GetContainerControl() != null)
                    {
                        if (Treeview.GetContainerControl() is PartToolings)
                        {
                            return Treeview.GetContainerControl() as PartToolings;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// The parent is only stored here and attached in Load. The error map is created now so
        /// that SetError works even before Load, while actions stay null until Load runs.
        /// </summary>
        public DrafterNode(IDrafterNode parentNode = null, ToolingType tooling = ToolingType.None)
        {
            this.parentNode = parentNode;
            this.tooling = tooling;

            errors = new Dictionary<string, Tuple<CheckingErrorType, string>>();
        }

        /// <summary>
        /// Charge la node graphiquement.
        /// </summary>
        public void Load()
        {
            // The node joins its parent first, so that Treeview, read through TreeControl, can
            // already find the tree for the style and menu steps below when the parent is in one.
            if (parentNode != null)
            {
                parentNode.Nodes.Add(this);
            }

            Cells.Add(new SpCell());
            // By default GetNodeName and GetNodeText return the current Name and Text, so these
            // lines change nothing unless a subclass overrides them.
            key = GetNodeName();
            Text = GetNodeText();
            ImageKey = Enum.GetName(typeof(NodeType), Type);
            Expanded = true;
            Name = GetNodeName();

            if (Treeview != null)
            {
                Style = Treeview.Styles["SpNodeCell"];
                // The bold style replaces the normal one rather than adding to it.
                if (Bold)
                {
                    Style = Treeview.Styles["SpNodeBoldCell"];
                }
            }

            // SetContextMenu builds its menu from the actions dictionary, so SetActions must run
            // first.
            SetActions();
            SetContextMenu();

            HandleEvents();
        }

        /// <summary>
        /// Vérifie les propriétés du node
        /// </summary>
        public virtual void Check()
        {

        }

        /// <summary>
        /// Décharge la node graphiquement.
        /// </summary>
        public void Unload()
        {
            key = string.Empty;
        }

        public void DoAction(NodeActionType action)
        {
            // An action type the node does not have is silently ignored.
            if (actions != null && actions.Count > 0)
            {
                if (actions.ContainsKey(action))
                {
                    actions[action].RaiseClick();
                }
            }
        }

        public bool HasAction(NodeActionType action)
        {
            if (actions != null && actions.Count > 0)
            {
                return actions.ContainsKey(action);
            }

            return false;
        }

        public bool HasErrors(out CheckingErrorType errorType)
        {
            // Returns the highest severity among the stored entries, compared by enum order; for
            // example, entries holding Warning and Error give Error when Error is the higher
            // value. None entries are skipped.
            errorType = CheckingErrorType.None;
            if (errors != null && errors.Count > 0)
            {
                foreach (var b in errors.Values)
                {
                    if (b.Item1 != CheckingErrorType.None)
                    {
                        if (b.Item1 > errorType)
                        {
                            errorType = b.Item1;
                        }
                    }
                }
            }

            return errorType != CheckingErrorType.None;
        }

        /// <summary>
        /// Exact-match test: asking for a warning level does not match entries of a higher
        /// severity.
        /// </summary>
        public bool HasErrors(CheckingErrorType errorType)
        {
            if (errors != null && errors.Count > 0)
            {
                foreach (var b in errors.Values)
                {
                    if (b.Item1 == errorType)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public void SetError(string propertyName, CheckingErrorType errorType, string errorMessage = "")
        {
            // An empty or null property name stores nothing but still refreshes the display below.
            if (!string.IsNullOrEmpty(propertyName))
            {
                if (!errors.ContainsKey(propertyName))
                {
                    errors.Add(propertyName, new Tuple<CheckingErrorType, string>(CheckingErrorType.None, string.Empty));
                }

                // Overwrites any earlier entry, so passing None for a property effectively clears
                // that property's error.
                errors[propertyName] = new Tuple<CheckingErrorType, string>(errorType, errorMessage);

            }

            ShowErrors();
        }

        public virtual void ShowErrors()
        {
            if (HasErrors(out CheckingErrorType errorType))
            {
                // Assumes a second cell exists, the one Load adds, and that the tree view and its
                // image list are present.
                Cells[1].Images.Image = Treeview.ImageList.Images["error16.png"];

                var t = new SuperTooltipInfo();
                // Error severity gets a black tooltip and any other error level a yellow one, with
                // a matching translated header.
                t.Color = errorType == CheckingErrorType.Error ? eTooltipColor.Black : eTooltipColor.Yellow;
                t.HeaderText = errorType == CheckingErrorType.Error ? Traduction.TradWord("Erreur") : Traduction.TradWord("Attention");

                PartNode.SuperTooltip.SetSuperTooltip(((SpCell)Cells[1]).CellSuperTooltipProvider, t);
                t.FooterImage = Treeview.ImageList.Images["error16.png"];
            }
            else
            {
                Cells[1].Images.ResetImage();

                // Passing null removes the tooltip from the cell once no error remains.
                PartNode.SuperTooltip.SetSuperTooltip(((SpCell)Cells[1]).CellSuperTooltipProvider, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Event handlers are detached before the base disposal so that the menu no longer
            // refers to this node.
            UnhandleEvents();
            ImageKey = string.Empty;
            base.Dispose(disposing);
        }

        #region Méthodes privées

        /// <summary>
        /// Abonnement aux évènements
        /// </summary>
        protected virtual void HandleEvents()
        {
            NodeDoubleClick += (Edit);
        }

        /// <summary>
        /// Désabonnement aux évènements
        /// </summary>
        protected virtual void UnhandleEvents()
        {
            if (menu != null)
            {
                // Removing a handler that was never added is harmless in C#, which covers a menu
                // that was built but never attached to the tree.
                menu.PopupOpen -= Menu_PopupOpen;
            }
            NodeDoubleClick -= (Edit);
        }

        /// <summary>
        /// Ajoute les actions.
        /// </summary>
        protected virtual void SetActions()
        {
            actions = new Dictionary<NodeActionType, NodeAction>();
            // Registers the default actions: Select, Unselect and Edit.
            AddActions(new NodeAction(this, NodeActionType.Select, Select), new NodeAction(this, NodeActionType.Unselect, Unselect), new NodeAction(this, NodeActionType.Edit, Edit));
        }

        /// <summary>
        /// Ajoute les actions.
        /// </summary>
        /// <param name="buttons">actions à ajouter comme NodeAction[]</param>
        protected void AddActions(params NodeAction[] buttons)
        {
            if (buttons != null && buttons.Length > 0)
            {
                for (var i = 0; i < buttons.Length; i++)
                {
                    var b = buttons[i];
                    // Dictionary.Add throws on a duplicate action type, so each type may be added
                    // only once per node, and actions must already exist.
                    actions.Add(b.ActionType, b);
                }
            }
        }

        /// <summary>
        /// Ajoute les boutons du contextMenu.
        /// </summary>
        protected virtual void SetContextMenu()
        {
            if (actions != null && actions.Count > 0)
            {
                // The menu holds one sub-item per action, in dictionary order.
                menu = new ButtonItem(Traduction.TradWord("Options"));

                foreach (var b in actions.Values)
                {
                    menu.SubItems.Add(b);
                }

                // The menu is attached to the tree's bar, and its popup handler is subscribed,
                // only when a tree view with a menu is available.
                if (Treeview != null)
                {
                    if (Treeview.Menu != null)
                    {
                        ((Bar)Treeview.Menu).Items.Add(menu);
                        ContextMenu = menu;
                        menu.PopupOpen += Menu_PopupOpen;
                    }
                }
            }
        }

        /// <summary>
        /// Rafraîchis l'arbre des parts si la node n'a pas d'erreur.
        /// </summary>
        protected virtual void RefreshTreeview()
        {
            // Only Error-level entries block the reload; warnings alone still let the tree
            // refresh.
            if (!HasErrors(CheckingErrorType.Error))
            {
                Control?.LoadPartToolings();
            }
        }

        /// <summary>
        /// Renvoie le nom de la node
        /// </summary>
        /// <returns></returns>
        protected virtual string GetNodeName()
        {
            return Name;
        }

        /// <summary>
        /// Renvoie le texte de la node
        /// </summary>
        /// <returns></returns>
        protected virtual string GetNodeText()
        {
            return Text;
        }

        protected virtual void SetMenuVisibleEnabled(NodeAction action)
        {
            // Called for every action each time the menu opens, so visibility and enabling follow
            // the current selection.
            switch (action.ActionType)
            {
                case NodeActionType.Select:
                case NodeActionType.Unselect:
                case NodeActionType.Add:
                case NodeActionType.Edit:
                    {
                        // Select, Unselect, Add and Edit are hidden from the menu; they stay
                        // reachable through DoAction or, for Edit, a double click.
                        action.Visible = false;
                        break;
                    }

                case NodeActionType.Delete:
                case NodeActionType.ConvertToLeadcut:
                    {
                        // Delete and ConvertToLeadcut are always enabled; their visibility is left
                        // as it is.
                        action.Enabled = true;
                        break;
                    }

                default:
                    {
                        action.Visible = true;
                        var s = Treeview.SelectedNodes;
                        // Any other action is visible but disabled when more than one node is
                        // selected; with one or no node selected it is enabled only in technical
                        // debug mode.
                        if (s != null && s.Count > 1)
                        {
                            action.Enabled = false;
                            break;
                        }

                        action.Enabled = Variables.IsModeDebugTech;
                        break;
                    }
            }
        }

        /// <summary>
        /// Sélectionne les nodes
        /// </summary>
        /// <param name="sender">NodeAction</param>
        /// <param name="e">nuull</param>
        protected virtual void Select(object sender, EventArgs e)
        {
            var c = Control;
        }

        /// <summary>
        /// Désélectionne les nodes
        /// </summary>
        /// <param name="sender">NodeAction</param>
        /// <param name="e">NULL</param>
        protected virtual void Unselect(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Ajouter une tooling
        /// </summary>
        /// <param name="sender">NodeAction</param>
        /// <param name="e">NULL</param>
        protected virtual void AddTooling(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Supprime la node sélectionée.
        /// </summary>
        /// <param name="sender">NodeAction</param>
        /// <param name="e">NULL</param>
        protected virtual void Delete(object sender, EventArgs e)
        {
            // The removal is delegated to the PartToolings container.
            Control.RemoveSelectedNodes();
        }

        /// <summary>
        /// Ouvre le control de la node pour le modifier
        /// </summary>
        /// <param name="sender">NodeAction</param>
        /// <param name="e">NULL</param>
        protected virtual void Edit(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Convertis la tooling en leadcut.
        /// </summary>
        /// <param name="sender">NodeAction</param>
        /// <param name="e">NULL</param>
        protected virtual void ConvertToLeadcut(object sender, EventArgs e)
        {
            // The conversion to a leadcut is delegated to the container.
            Control.ConvertTooling(ToolingType.Leadcut);
        }

        /// <summary>
        /// Inverse le type du leadcut.
        /// </summary>
        /// <param name="sender">NodeAction</param>
        /// <param name="e">NULL</param>
        protected virtual void ReverseLeadcut(object sender, EventArgs e)
        {
            Control.ReverseLeadcut();
        }

        /// <summary>
        /// Event du menu contextuel.
        /// </summary>
        /// <param name="sender">ButtonItem</param>
        /// <param name="e">PopupOpenEventArgs</param>
        private void Menu_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // The menu state is rebuilt on each opening rather than once at load time.
            if (actions != null && actions.Count > 0)
            {
                foreach (var b in actions.Values)
                {
                    SetMenuVisibleEnabled(b);
                }
            }
        }

        /// <summary>
        /// Event PropertyChanged
        /// </summary>
        /// <param name="sender">DrafterNode</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        protected virtual void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        protected virtual void PropertyChecked(object sender, PropertyCheckedEventArgs e)
        {
            // Routes a property check result into the error map, which refreshes the icon and the
            // tooltip.
            SetError(e.PropertyName, e.ErrorType, e.ErrorMessage);
        }

        #endregion Méthodes privées
    }
}
