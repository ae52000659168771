/*
 * Hosts a tree of nesting entries that callers reload, search and select from outside. Either
 * RefreshImbrication overload stores its inputs in fields and then calls StartLoading, so those
 * fields must be set before loading begins. The input is either mef, copy and filter ids or a
 * bundle table with an optimize-cutting-view table. CancelLoading stops a load through the
 * background worker. The four public events use lock-free add and remove accessors, and the
 * constructor wires the tree's selection and drag events to handlers.
 */
namespace Jalvavel.Forms.Plm.Nesting;

using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;

using ValvoNia.Base;
using Jalvavel.Forms.Base;
using NormeLin.Plm;
using ElnoRa;
using ValvoNia;
using ValvoNia.Base.Data;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad;
using ValvoNia.UI;
using Jalvavel.Forms.Plm.Plan;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.OptimizeCuttingView;
using ZalneBex.Plm;
using Jalvavel.Logic;
using Jalvavel.Processes.Api.Model;
using DevComponents.AdvTree;

internal partial class TvMef : ValvoNia.UI.SpUserControl, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
{
    /// <summary>
    /// Together with filterBarreToleId, these fields hold the filter from the last id-based
    /// refresh; -1 means no id has been given yet.
    /// </summary>
    private FilterMode filterMode = FilterMode.Any;
    private int filterCopyId = -1;
    private int filterMefId = -1;
    private int filterBarreToleId = -1;
    /// <summary>
    /// Drives the visibility of colOption and is overwritten on every id-based refresh.
    /// </summary>
    private bool isVisibleStockInfo = true;
    private ModeTvMef mode = ModeTvMef.Mef;

    public event EventHandler UnselectEntities
    {
        // Reads the current delegate, builds the combined list, and stores it only if the field
        // still holds the value that was read. If another thread changed it in between,
        // CompareExchange returns the newer value and the loop retries, so no concurrent
        // subscription is lost.
        add
        {
            EventHandler handler2;
            EventHandler unselectEntities = _eventHandler1;
            do
            {
                handler2 = unselectEntities;
                EventHandler value2 = (EventHandler) Delegate.Combine(handler2, value);
                unselectEntities = Interlocked.CompareExchange<EventHandler>(ref _eventHandler1, value2, handler2);
            }
            while (unselectEntities != handler2);
        }
        // Same retry loop as add. Delegate.Remove drops the last matching occurrence, and if the
        // handler was never subscribed the list stays unchanged.
        remove
        {
            EventHandler handler2;
            EventHandler unselectEntities = _eventHandler1;
            do
            {
                handler2 = unselectEntities;
                EventHandler value2 = (EventHandler) Delegate.Remove(handler2, value);
                unselectEntities = Interlocked.CompareExchange<EventHandler>(ref _eventHandler1, value2, handler2);
            }
            while (unselectEntities != handler2);
        }
    }

    public event EventHandler BeginLoading
    {
        add
        {
            EventHandler handler2;
            EventHandler beginLoading = _eventHandler2;
            do
            {
                handler2 = beginLoading;
                EventHandler value2 = (EventHandler) Delegate.Combine(handler2, value);
                beginLoading = Interlocked.CompareExchange<EventHandler>(ref _eventHandler2, value2, handler2);
            }
            while (beginLoading != handler2);
        }
        remove
        {
            EventHandler handler2;
            EventHandler beginLoading = _eventHandler2;
            do
            {
                handler2 = beginLoading;
                EventHandler value2 = (EventHandler) Delegate.Remove(handler2, value);
                beginLoading = Interlocked.CompareExchange<EventHandler>(ref _eventHandler2, value2, handler2);
            }
            while (beginLoading != handler2);
        }
    }

    public event EventHandler EndLoading
    {
        add
        {
            EventHandler handler2;
            EventHandler endLoading = _eventHandler3;
            do
            {
                handler2 = endLoading;
                EventHandler value2 = (EventHandler) Delegate.Combine(handler2, value);
                endLoading = Interlocked.CompareExchange<EventHandler>(ref _eventHandler3, value2, handler2);
            }
            while (endLoading != handler2);
        }
        remove
        {
            EventHandler handler2;
            EventHandler endLoading = _eventHandler3;
            do
            {
                handler2 = endLoading;
                EventHandler value2 = (EventHandler) Delegate.Remove(handler2, value);
                endLoading = Interlocked.CompareExchange<EventHandler>(ref _eventHandler3, value2, handler2);
            }
            while (endLoading != handler2);
        }
    }

    /// <summary>
    /// Uses the same compare-and-swap pattern as the EventHandler events, but for the tree's
    /// cancelable node event type.
    /// </summary>
    public event AdvTreeNodeCancelEventHandler BeforeNodeDragStart
    {
        add
        {
            AdvTreeNodeCancelEventHandler handler2;
            AdvTreeNodeCancelEventHandler beforeNodeDragStart = _nodeCancelHandler;
            do
            {
                handler2 = beforeNodeDragStart;
                AdvTreeNodeCancelEventHandler value2 = (AdvTreeNodeCancelEventHandler) Delegate.Combine(handler2, value);
                beforeNodeDragStart = Interlocked.CompareExchange<AdvTreeNodeCancelEventHandler>(ref _nodeCancelHandler, value2, handler2);
            }
            while (beforeNodeDragStart != handler2);
        }
        remove
        {
            AdvTreeNodeCancelEventHandler handler2;
            AdvTreeNodeCancelEventHandler beforeNodeDragStart = _nodeCancelHandler;
            do
            {
                handler2 = beforeNodeDragStart;
                AdvTreeNodeCancelEventHandler value2 = (AdvTreeNodeCancelEventHandler) Delegate.Remove(handler2, value);
                beforeNodeDragStart = Interlocked.CompareExchange<AdvTreeNodeCancelEventHandler>(ref _nodeCancelHandler, value2, handler2);
            }
            while (beforeNodeDragStart != handler2);
        }
    }

    #region Lifecycle
        #region Constructors
    public TvMef()
    {
        // The stock type collection is loaded and DoTrad is called on it before the designer
        // components are built.
        _stockTypeCollection = StockTypeCollection.GetAll();

        _stockTypeCollection.DoTrad();

        InitializeComponent();

        // With this set to false, a double click on a node does not expand or collapse it.
        this.spTreeView.DoubleClickTogglesNode = false;
        // This must come after InitializeComponent, because spTreeView only exists once the
        // designer code has run.
        _multiThread = new MultiThreading(this.spTreeView);
        this.spTreeView.SelectedIndexChanged += TreeAfterNodeSelect;
        this.spTreeView.SelectionChanged += TreeSelectionChanged;

        // The tree's drag start is routed to a local handler rather than passed straight to
        // subscribers.
        spTreeView.BeforeNodeDragStart += tvMef_BeforeNodeDragStart;

        this.spTreeView.NodeDragFeedback += tvMef_NodeDragFeedback;
        this.buttonItem1.CheckedChanged += mitemStockInfo_CheckedChanged;

        InitializeColumns();
    }

    /// <summary>
    /// Chains to the default constructor first, so ApplyMode runs only after all components,
    /// handlers and columns are set up.
    /// </summary>
    public TvMef(ModeTvMef mode) : this()
    {
        ApplyMode(mode);
    }

        #endregion
    #endregion

    #region Private
    /// <summary>
    /// If filterMode is Any, the given filterId is ignored and stored as -1; for example, (Any, 42)
    /// leaves filterBarreToleId at -1. Both tables are set to null, so tables left from an earlier
    /// table-based refresh do not carry into this load.
    /// </summary>
    public void RefreshImbrication(int mefId, int cpyId, FilterMode filterMode, int filterId, bool withStockInfo)
    {
        this.isVisibleStockInfo = withStockInfo;
        this.colOption.Visible = this.isVisibleStockInfo;
        this.filterMefId = mefId;
        this.filterCopyId = cpyId;
        this.filterMode = filterMode;
        if (filterMode != FilterMode.Any) this.filterBarreToleId = filterId; else this.filterBarreToleId = -1;
        this._bundleTable = null;
        this._optimizeCuttingViewTable = null;
        this.StartLoading();
    }
    /// <summary>
    /// Only the two tables are replaced. The mef, copy and filter fields keep whatever the last
    /// id-based refresh stored.
    /// </summary>
    public void RefreshImbrication(Bundle_Table bundleTable, NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingViewTable optimizeCuttingViewTable)
    {
        this._bundleTable = bundleTable;
        this._optimizeCuttingViewTable = optimizeCuttingViewTable;
        this.StartLoading();
    }

    /// <summary>
    /// Asks the background worker to cancel the load in progress.
    /// </summary>
    public void CancelLoading()
    {
        this.backgroundWorker.CancelAsync(false);
    }

    /// <summary>
    /// The search starts from the tree's root Nodes collection on every call, and its result is
    /// assigned directly as the selection.
    /// </summary>
    public void SelectNodeBarId(int barId)
    {
        this.spTreeView.SelectedNode = GetNodeWithBarId(barId);
    }

    public void SelectNodeBundle(int bdlId)
    {
        this.spTreeView.SelectedNode = GetNodeWithBundle(bdlId);
    }

    public NodeBarreTole GetNodeWithBarId(int barId)
    { 
        return SearchNestBarreTole(this.spTreeView.Nodes, barId);
    }

    /// <summary>
    /// Searches the nested items for the node whose ned id matches.
    /// </summary>
    public NodeItemBarreTole GetNodeItemNedId(int nedId)
    {
        return SearchNestItem(this.spTreeView.Nodes, nedId);
    }

    public NodeBundleMef GetNodeWithBundle(int bdlId)
    {
        return SearchNestBundle(this.spTreeView.Nodes, bdlId);
    }
    #endregion
}
