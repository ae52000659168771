/*
 * Holds the state and public surface of a tree-based user control: its tree view, columns,
 * toolbar, background worker, the optimize-cutting nodes it tracks, five events and a set of
 * properties. Each event keeps its handlers in a private delegate field and changes that field
 * through a compare-and-swap loop, so subscribers adding or removing on different threads do not
 * overwrite each other. Selection, node, column, drag-drop and multi-select properties read or
 * write spTreeView directly, while ReadOnly updates both its own flag and the tree view. Mode is
 * read from a field but set by calling ApplyMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Messages;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal partial class TvMef : SpUserControl, SOLVEVANReadOnly
    {
        #region Fields
        private ValvoNia.Base.TradCombos.StockTypeCollection _stockTypeCollection;
        private MultiThreading _multiThread;
        /// <summary>
        /// Exposed to callers through CurrentOptimizeCuttingNode, which has no setter, so outside
        /// code can read this node but not replace it.
        /// </summary>
        private NodeBarreTole nodePpBarreTole;
        /// <summary>
        /// Exposed read-only through CurrentOptimizeCuttingItemNode.
        /// </summary>
        private NodeItemBarreTole nodePpItemPp;
        private DevComponents.AdvTree.ColumnHeader colCode;
        private DevComponents.AdvTree.ColumnHeader colOption;
        private DevComponents.AdvTree.ColumnHeader columnHeaderQuantity;
        private DevComponents.AdvTree.ColumnHeader columnHeaderLength;
        private DevComponents.AdvTree.ColumnHeader columnHeaderSurface;
        private DevComponents.AdvTree.ColumnHeader columnHeaderMass;
        /// <summary>
        /// Backing value for OnlyUnproductElementOnUnselectedMef; the property reads and writes it
        /// with no further logic.
        /// </summary>
        private bool onlyElementWhitoutBarOnUnselectedMef;
        /// <summary>
        /// Kept equal to spTreeView.Readonly by the ReadOnly setter; writing this field directly
        /// would leave the tree view editable while the control reports read-only.
        /// </summary>
        private bool readOnly;
        private Bundle_Table _bundleTable;
        private OptimizeCuttingViewTable _optimizeCuttingViewTable;
        private bool typologyNode;
        private System.EventHandler _eventHandler1;
        private System.EventHandler _eventHandler2;
        private System.EventHandler _eventHandler3;
        private DevComponents.AdvTree.AdvTreeNodeCancelEventHandler _nodeCancelHandler;
        private IContainer components;
        private SpTreeView spTreeView;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.ImageList imageList;
        private SpBackgroundWorker backgroundWorker;
        private Bar bar;
        internal ButtonItem btnExpand;
        internal ButtonItem btnCollapse;
        private PanelEx panelEx;
        private ButtonItem buttonItem1;
        // Repeats the field mode of TvMef.UnselectEntities.cs (which starts it at Mef): renamed so that one copy is built; nothing reads this one.
        private ModeTvMef repeatedMode;
        #endregion

        #region Events
        /// <summary>
        /// Adding a handler copies the current list, builds a new combined delegate and stores it
        /// only if the field still holds the copy. If another thread changed it first, the loop
        /// retries from the new value. Example: the field holds A, this thread adds B while another
        /// adds C. If C lands first, CompareExchange returns A+C, which differs from A, so the loop
        /// runs again and stores A+C+B.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            // Delegate.Combine with a null first argument returns value itself, so the first
            // subscriber becomes the whole list.
            add
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _selectionChanged;
                do
                {
                    original = eventHandler;
                    // CompareExchange returns the field as it was before the call; the exchange
                    // happened only if that equals original.
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _selectionChanged, (System.EventHandler)System.Delegate.Combine(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
            // Delegate.Remove returns null once the last handler is removed, so the field goes
            // back to null. Removing a handler that is not in the list returns the same list, and
            // the swap still succeeds.
            remove
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _selectionChanged;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _selectionChanged, (System.EventHandler)System.Delegate.Remove(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
        }
        /// <summary>
        /// Null while nobody is subscribed; code raising the event must check for null or the call
        /// throws NullReferenceException.
        /// </summary>
        EventHandler _selectionChanged;

        /// <summary>
        /// Uses the same compare-and-swap loop as SelectionChanged, over _selectedIndexChanged.
        /// </summary>
        public event EventHandler SelectedIndexChanged
        {
            add
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _selectedIndexChanged;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _selectedIndexChanged, (System.EventHandler)System.Delegate.Combine(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
            remove
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _selectedIndexChanged;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _selectedIndexChanged, (System.EventHandler)System.Delegate.Remove(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
        }
        EventHandler _selectedIndexChanged;

        /// <summary>
        /// Uses the same compare-and-swap loop as SelectionChanged, over _nestingDoubleClick.
        /// </summary>
        public event EventHandler NestingDoubleClick
        {
            add
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _nestingDoubleClick;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _nestingDoubleClick, (System.EventHandler)System.Delegate.Combine(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
            remove
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _nestingDoubleClick;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _nestingDoubleClick, (System.EventHandler)System.Delegate.Remove(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
        }
        EventHandler _nestingDoubleClick;

        /// <summary>
        /// Uses the same compare-and-swap loop as SelectionChanged, over _updatePreviewPanel.
        /// </summary>
        public event EventHandler UpdatePreviewPanel
        {
            add
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _updatePreviewPanel;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _updatePreviewPanel, (System.EventHandler)System.Delegate.Combine(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
            remove
            {
                System.EventHandler original;
                System.EventHandler eventHandler = _updatePreviewPanel;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _updatePreviewPanel, (System.EventHandler)System.Delegate.Remove(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
        }
        EventHandler _updatePreviewPanel;

        /// <summary>
        /// Same loop as the other events, but typed as EntityChangedEventHandler. The casts are
        /// needed because Delegate.Combine and Delegate.Remove return the base Delegate type.
        /// </summary>
        public event EntityChangedEventHandler EntityChanged
        {
            add
            {
                EntityChangedEventHandler original;
                EntityChangedEventHandler eventHandler = _entityChanged;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _entityChanged, (EntityChangedEventHandler)System.Delegate.Combine(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
            remove
            {
                EntityChangedEventHandler original;
                EntityChangedEventHandler eventHandler = _entityChanged;
                do
                {
                    original = eventHandler;
                    eventHandler = System.Threading.Interlocked.CompareExchange(ref _entityChanged, (EntityChangedEventHandler)System.Delegate.Remove(original, value), eventHandler);
                } while ((object)eventHandler != (object)original);
            }
        }
        EntityChangedEventHandler _entityChanged;
        #endregion

        #region Properties publiques
        /// <summary>
        /// Each read goes to spTreeView, so the result reflects the tree's selection at that moment
        /// rather than a value cached by this control.
        /// </summary>
        public DevComponents.AdvTree.NodeCollection SelectedNodes =>
            this.spTreeView.SelectedNodes;

        public DevComponents.AdvTree.Node SelectedNode => this.spTreeView.SelectedNode;

        public DevComponents.AdvTree.NodeCollection Nodes => this.spTreeView.Nodes;

        /// <summary>
        /// Returns whatever nodePpBarreTole holds, including null if it has not been assigned.
        /// </summary>
        public NodeBarreTole CurrentOptimizeCuttingNode => this.nodePpBarreTole;

        public NodeItemBarreTole CurrentOptimizeCuttingItemNode => this.nodePpItemPp;

        /// <summary>
        /// The property name and the field name differ, but both refer to the same flag.
        /// </summary>
        public bool OnlyUnproductElementOnUnselectedMef { get { return this.onlyElementWhitoutBarOnUnselectedMef; } set { this.onlyElementWhitoutBarOnUnselectedMef = value; } }

        /// <summary>
        /// Holds no state of its own; the value lives on spTreeView.
        /// </summary>
        public bool DragDropEnabled { get { return this.spTreeView.DragDropEnabled; } set { this.spTreeView.DragDropEnabled = value; } }
        /// <summary>
        /// The getter returns the mode field, but the setter does not assign it. Every change goes
        /// through ApplyMode, so any side effects of a mode switch run there.
        /// </summary>
        public ModeTvMef Mode { get { return mode; } set => this.ApplyMode(value); }

        public DevComponents.AdvTree.ColumnHeaderCollection Columns => this.spTreeView.Columns;
        /// <summary>
        /// Designer metadata: Browsable(true) shows the property in the property grid, and
        /// DefaultValue(false) means the designer writes no setter call when the value is false.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Description("Permet de passer le contrôle en mode readonly.")]
        [System.ComponentModel.Category("Demo-Vendor")]
        public bool ReadOnly { get { return this.readOnly; } set { this.readOnly = value; this.spTreeView.Readonly = value; } }

        /// <summary>
        /// Passes straight through to spTreeView.MultiSelect, so SelectedNodes can hold more than
        /// one node only while this is true.
        /// </summary>
        public bool MultiSelect { get { return spTreeView.MultiSelect; } set { spTreeView.MultiSelect = value; } }

        /// <summary>
        /// Only stores the flag; nothing in these properties reacts when it changes.
        /// </summary>
        public bool TypologyNode { get { return typologyNode; } set { this.typologyNode = value; } }
        #endregion
    }
}
