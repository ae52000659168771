/*
 * Drives a workstation load form for the integer id given when it is opened. Showing the form or
 * clicking refresh disables the controls, starts loading the workstation load view for that id,
 * and builds a production-process data set from nesting tables fetched by the same id. When the
 * view raises LoadCompleted, the two pie charts (remaining and unsent load per workstation) are
 * rebuilt for the measure selected in the combo box, and the controls are enabled again. Two
 * toggle buttons choose which values the view and charts show, and at least one of them stays on.
 * Selecting a workstation node passes its id and name to the process tree view.
 */
using System;
using System.Collections.Generic;

using DevComponents.AdvTree;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using Jalvavel.Forms.Data;

using Jalvavel.Processes.Plm;

using ElnoRa.Data.Alridex;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;

namespace Jalvavel.Forms.Plm.Analysis {
  public sealed class FormWorkstationLoadManager : FormStandardManager<FormWorkstationLoad> {
    #region Fields

    /// <summary>
    /// Stays -1 until Open parses the key; after that it is the id passed to the view's Load and to
    /// every table factory in InitData.
    /// </summary>
    private int _id = -1;
    private ProcessProductionManager _manager;
    private Nestdet_Table _nestdetTable;
    private Nesting_Table _nestingTable;
    private NestBar_Table _nestbarTable;
    /// <summary>
    /// Set from the selected node, or -1 when the selected node is not a BaseNode.
    /// </summary>
    private int _wsId;

    /// <summary>
    /// Remaining-load chart; its visibility follows btnRemainWsLoad, while _unsent follows
    /// btnUnsentWsLoad.
    /// </summary>
    private ElnoRa.Chart.Pie.PieChart _chart;
    private ElnoRa.Chart.Pie.PieChart _unsent;

    #endregion

    #region Constructors

    /// <summary>
    /// Starts with remaining values shown and unsent values hidden, and sets the view and the
    /// _unsent chart to match. LoadChart tells the measure items apart by reference, not by the
    /// Value set here.
    /// </summary>
    public FormWorkstationLoadManager() {
      DisableBtnDelete = true;

      Form.btnRemainWsLoad.Checked = true;
      Form.btnUnsentWsLoad.Checked = false;
      Form.spWorkstationLoad1.ShowUnsentValue = Form.btnUnsentWsLoad.Checked;

      Form.cbiQty.Value = aps.aicm(526719);
      Form.cbiWeight.Value = aps.aicm(526668);
      Form.cbiTime.Value = aps.aicm(526680);

      Form.processProductionTreeView1.SetCalledBySupervisor();
      Form.processProductionTreeView1.ShowProdOut = false;

      _chart = new ElnoRa.Chart.Pie.PieChart();
      Form.wsLoadChartControl.SetChart(_chart, false);

      _unsent = new ElnoRa.Chart.Pie.PieChart();
      _unsent.Visible = Form.btnUnsentWsLoad.Checked;
      Form.wsLoadChartControl.SetChart(_unsent, true);
    } // ctor

    #endregion

    #region Private methods

    protected override void Open(string key) {
      // Convert.ToInt32 returns 0 for a null key and throws for text that is not numeric or is out
      // of int range.
      _id = Convert.ToInt32(key);
    }

    protected override void BeforeClose() {
      // Cancels the view's load before the base close runs.
      Form.spWorkstationLoad1.Cancel();
      base.BeforeClose();
    }

    protected override void HandleEvents() {
      base.HandleEvents();
      Form.spWorkstationLoad1.LoadCompleted += spWorkstationLoad1_LoadCompleted;
      Form.btnRefresh.Click += btnRefresh_Click;
      Form.spWorkstationLoad1.AfterNodeSelect += spWorkstationLoad1_AfterNodeSelect;
      Form.btnRemainWsLoad.Click += btnRemainWsLoad_Click;
      Form.btnUnsentWsLoad.Click += btnUnsentWsLoad_Click;
      Form.cbChart.SelectedIndexChanged += cbChart_SelectedIndexChanged;
    } // HandleEvents

    protected override void UnhandleEvents() {
      base.UnhandleEvents();

      Form.btnUnsentWsLoad.CheckedChanged -= btnWsLoad_CheckedChanged;
      Form.btnUnsentWsLoad.Click -= btnUnsentWsLoad_Click;
      Form.btnRemainWsLoad.CheckedChanged -= btnWsLoad_CheckedChanged;
      Form.spWorkstationLoad1.AfterNodeSelect -= spWorkstationLoad1_AfterNodeSelect;

      Form.cbChart.SelectedIndexChanged -= cbChart_SelectedIndexChanged;
      Form.btnRefresh.Click -= btnRefresh_Click;
      Form.spWorkstationLoad1.LoadCompleted -= spWorkstationLoad1_LoadCompleted;
      Form.btnRemainWsLoad.Click -= btnRemainWsLoad_Click;
    } // UnhandleEvents

    protected override void FormVisible() {
      AlwaysDisplayDockTabOnFillDockSite(false);
      base.FormVisible();

      // Reloads everything each time the form becomes visible, not only the first time.
      DisplayTransferts();
    } // FormVisible

    private void cbChart_SelectedIndexChanged(object sender, EventArgs e) {
      LoadChart();
    }

    private void btnRefresh_Click(object sender, EventArgs e) {
      DisplayTransferts();
    } // btnRefresh_Click

    private void btnWsLoad_CheckedChanged(object sender, EventArgs e) {
      Form.spWorkstationLoad1.ShowRemainValue = Form.btnRemainWsLoad.Checked;
      Form.spWorkstationLoad1.ShowUnsentValue = Form.btnUnsentWsLoad.Checked;
      Form.spWorkstationLoad1.RebuildTree();
    } // btnWsLoad_CheckedChanged

    private void btnRemainWsLoad_Click(object sender, EventArgs e) {
      // For example, with remaining on and unsent off, clicking remaining returns here and leaves
      // both states unchanged. Otherwise the method flips the state, the chart visibility and the
      // view flag, then rebuilds the tree.
      if (!Form.btnUnsentWsLoad.Checked && Form.btnRemainWsLoad.Checked) return; // impossible de tout cacher

      Form.btnRemainWsLoad.Checked = !Form.btnRemainWsLoad.Checked;
      _chart.Visible = Form.btnRemainWsLoad.Checked;
      Form.spWorkstationLoad1.ShowRemainValue = Form.btnRemainWsLoad.Checked;
      Form.spWorkstationLoad1.RebuildTree();
    } // btnRemainWsLoad_Click

    private void btnUnsentWsLoad_Click(object sender, EventArgs e) {
      if (!Form.btnRemainWsLoad.Checked && Form.btnUnsentWsLoad.Checked) return; // impossible de tout cacher

      Form.btnUnsentWsLoad.Checked = !Form.btnUnsentWsLoad.Checked;
      this._unsent.Visible = Form.btnUnsentWsLoad.Checked;
      Form.spWorkstationLoad1.ShowUnsentValue = Form.btnUnsentWsLoad.Checked;
      Form.spWorkstationLoad1.RebuildTree();
    } // btnUnsentWsLoad_Click

    private void spWorkstationLoad1_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e) {
      // Any other node, or none, clears _wsId but leaves the tree view's title and WsId as they
      // were.
      if (e.Node is BaseNode node) {
        _wsId = node.EntityId;
        Form.processProductionTreeView1.SetTitle(node.EntityName);
        Form.processProductionTreeView1.WsId = _wsId;
      } else {
        _wsId = -1;
      }
    } // spWorkstationLoad1_AfterNodeSelect

    private void DisplayTransferts() {
      // These controls stay disabled until spWorkstationLoad1_LoadCompleted enables them again.
      // InitData runs as soon as the Load call returns.
      Form.barChart.Enabled = false;
      Form.btnRefresh.Enabled = false;
      Form.btnRemainWsLoad.Enabled = false;
      Form.btnUnsentWsLoad.Enabled = false;
      Form.spWorkstationLoad1.Load(_id);
      InitData();
    } // DisplayTransferts

    private void InitData() {
      // On the first call there is no manager yet, so nothing is cleared. Later calls reset the
      // title and clear the old manager before replacing it.
      if (_manager != null) {
        Form.processProductionTreeView1.SetTitle(null);
        _manager.Clear();
      }

      _manager = new ProcessProductionManager(0, SpDatabase, new HanchAutoMarkManager());
      _manager.ProcessProductionData.Load(0, false, true);

      // Detail rows get an index on four columns. Of the three tables, only the bar table is added
      // to SpDatabase.
      _nestdetTable = Nestdet_Factory.GetByMefIdWithOtherFields(_id, -1, null);
      _nestdetTable.AddIndex(new string[] { aps.aicm(526721), aps.aicm(526732), aps.aicm(526739), aps.aicm(526831) });
      _nestdetTable.MetaDataManager.MaxCount = 50;

      _nestbarTable = NestBar_Factory.GetByMefIdWithInfoBar(-1, _id, null);
      _nestbarTable.MetaDataManager.MaxCount = 20;
      SpDatabase.Add(_nestbarTable);

      _nestingTable = Nesting_Factory.GetByCpyIdSansProvisoire(_id);

      _manager.ProcessProductionData.NestdetTable = _nestdetTable;
      _manager.ProcessProductionData.NestbarTable = _nestbarTable;
      _manager.ProcessProductionData.NestingTable = _nestingTable;
      // The view and the process data share one WsTable, so the tree and the charts read the same
      // workstation rows.
      _manager.ProcessProductionData.WsTable = Form.spWorkstationLoad1.WsTable;
      Form.processProductionTreeView1.ProcessProductionData = _manager.ProcessProductionData;
    } // InitData

    /// <summary>
    /// Builds one point list per chart. Quantity is the default measure, and the time or weight
    /// item swaps in their own pair of column names and formatter. With a null or empty WsTable,
    /// both charts get empty lists, which replaces any points shown before.
    /// </summary>
    private void LoadChart() {
      ChartMeasure chartMeasure;
      string propertyName;
      string propertyNameUnsent;
      double remain;
      double unsent;
      ElnoRa.Chart.Pie.PiePoint piePoint;
      List<ElnoRa.Chart.Pie.PiePoint> listQty = new List<ElnoRa.Chart.Pie.PiePoint>();
      List<ElnoRa.Chart.Pie.PiePoint> listQtyUnsent = new List<ElnoRa.Chart.Pie.PiePoint>();

      if (Form.spWorkstationLoad1.WsTable != null && Form.spWorkstationLoad1.WsTable.Count > 0) {
        propertyName = aps.aicm(530328);
        propertyNameUnsent = aps.aicm(530425);
        chartMeasure = ChartMeasure.Quantity;
        if (Form.cbChart.SelectedItem == Form.cbiTime) {
          chartMeasure = ChartMeasure.Time;
          propertyName = aps.aicm(530414);
          propertyNameUnsent = aps.aicm(530403);
        }
        else if (Form.cbChart.SelectedItem == Form.cbiWeight) {
          chartMeasure = ChartMeasure.WeightKilo;
          propertyName = aps.aicm(530372);
          propertyNameUnsent = aps.aicm(530383);
        }

        foreach (Ws_Row ws in Form.spWorkstationLoad1.WsTable) {
          // A missing or unreadable type reads as 0, so that row is still charted. Only rows typed
          // 1000 or above are skipped.
          if (ws.WS_TYP.ToInt32(0) >= 1000) continue;

          remain = ws[propertyName].ToDouble(0.0);
          unsent = ws[propertyNameUnsent].ToDouble(0.0);
          // Values that cannot be read become 0.0, and zero or negative values are left out. For
          // example, remain 5 and unsent 0 put the workstation only in the remaining chart.
          if (remain > 0.0) {
            piePoint = new ElnoRa.Chart.Pie.PiePoint(ws.WS_NAM.ToString(), remain, null);
            piePoint.Formatter = ElnoRa.Chart.ChartControl.GetFormatter(chartMeasure);
            listQty.Add(piePoint);
          }
          if (unsent > 0.0) {
            piePoint = new ElnoRa.Chart.Pie.PiePoint(ws.WS_NAM.ToString(), unsent, null);
            piePoint.Formatter = ElnoRa.Chart.ChartControl.GetFormatter(chartMeasure);
            listQtyUnsent.Add(piePoint);
          }
        }
      }

      // Called even when the lists are empty, so a refresh with no data clears both charts.
      _chart.SetPoints(listQty, null);
      _unsent.SetPoints(listQtyUnsent, null);
    }

    private void spWorkstationLoad1_LoadCompleted(object sender, EventArgs e) {
      // Selecting the quantity item here raises SelectedIndexChanged, which builds the charts once
      // the tree data is ready; if quantity was already selected, the charts are rebuilt directly.
      if (Form.cbChart.SelectedItem == Form.cbiQty) LoadChart();
      else Form.cbChart.SelectedItem = Form.cbiQty;
      // Enables again the controls that DisplayTransferts disabled.
      Form.barChart.Enabled = true;
      Form.btnRefresh.Enabled = true;
      Form.btnRemainWsLoad.Enabled = true;
      Form.btnUnsentWsLoad.Enabled = true;
    } // spWorkstationLoad1_LoadCompleted

    protected override void Trad() {
      // After the base translations, sets the measure item texts and the titles of both charts.
      base.Trad();

      Form.cbiWeight.Text = Traduction.TradWord(aps.aicm(529966));
      _unsent.Title = Traduction.TradWord(aps.aicm(529972));
      Form.cbiQty.Text = Traduction.TradWord(aps.aicm(529921));
      Form.cbiTime.Text = Traduction.TradWord(aps.aicm(529930));
      _chart.Title = Traduction.TradWord(aps.aicm(529936));
    } // Trad

    #endregion
  } // FormWorkstationLoadManager
}
