/*
 * Runs a production simulation for a form: it lists simulation models and their workstations in a
 * checkable tree, optionally lists existing planning sets (MEF), and on Start runs a
 * BackgroundWorker that builds production trees, serializes them to XML, launches the external
 * simulation executable once or twice per model, reads the results back into the tree and writes
 * per-piece timing rows and PI updates. UI handlers edit shared state on each SimulationModel
 * (WsListExcl, ActualWsTryCutOnlyList), which Export then reads on the worker thread. Progress
 * from the worker, from static helper events and from the child process's output all funnels
 * through bwSimul.ReportProgress. ProgressChanged then updates the log, the caption and progress
 * bar of the current step, and currentStep. Options must be set before Load, because the tree is
 * built from the cached model list.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.FabjobPi;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.ProcessingTtsTime;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization;
using Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.RunArgs;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
  /// <summary>
  /// Drives a FormExport through three steps (export, simulation, import); currentStep selects
  /// which caption and progress bar the progress events update.
  /// </summary>
  public class FormExportManager : FormManager<FormExport>
  {
    /// <summary>
    /// Step numbers are compared with &lt;= in bwSimul_ProgressChanged, so they must stay
    /// consecutive and ascending.
    /// </summary>
    private const int StepExport = 1;

    private const int StepSimulation = 2;

    private const int StepImport = 3;

    private ExportOptions options;

    private bool showsPreview;

    private bool optimize;

    private bool existingMef;

    /// <summary>
    /// Cached from Options.SimulationModels by the Options setter; RefreshSimulationTreeView reads
    /// this list while Export reads options.SimulationModels, and both refer to the same models.
    /// </summary>
    private List<SimulationModel> simulationModels;

    private ProcessProductionManager sourcePPM;

    private FabjobPi_Table fabJobPiTable;

    private NestBar_Table nestBarTable;

    private NestItem_Table nestItemTable;

    private NestDetViewTable nestDetViewTable;

    /// <summary>
    /// Filled only by LoadExistingMefs; btnStart_Click reads it when the existing-MEF checkbox is
    /// ticked, so that load must have happened first.
    /// </summary>
    private Fabjob_Table fabJobTable;

    private ProcessingTtsTime_Table pttTable;

    /// <summary>
    /// Re-entrancy guard for sptvSimProjWs_AfterCheck: setting Checked on child nodes inside the
    /// handler raises AfterCheck again, and this flag makes those nested calls return at once.
    /// </summary>
    private bool processingTreeviewAfterCheck;

    /// <summary>
    /// Written by Export on the worker thread (reset to StepExport) and advanced by
    /// bwSimul_ProgressChanged on the UI thread when a report of 1000000 or more arrives.
    /// </summary>
    private int currentStep;

    private WorkstationTypeCollection wsTypeCollection;

    public ExportOptions Options
    {
      get { return options; }
      // Also caches the model list, so assigning null here throws on the SimulationModels access.
      set
      {
        options = value;
        simulationModels = options.SimulationModels;
      }
    }

    public string ExePath { get; set; }

    public bool ShowsPreview
    {
      get { return showsPreview; }
      set { showsPreview = value; }
    }

    public bool SendProtectServerName { get; set; }

    public bool ExistingMef
    {
      get { return existingMef; }
      // The early return keeps the panel and tab from being refreshed when nothing changes; the
      // chained assignment stores the new value and applies it to the top config panel in one
      // step.
      set
      {
        if (existingMef == value) return;
        Form.pnlConfigTop.Visible = existingMef = value;
        RefreshMefTabVisibility();
      }
    }

    public bool Optimize
    {
      get { return optimize; }
      set { optimize = value; }
    }

    public bool DeleteFiles { get; set; }

    public string FilesPath { get; set; }

    public ProcessProductionManager SourcePPM
    {
      get { return sourcePPM; }
      set
      {
        sourcePPM = value;
      }
    }

    public FabjobPi_Table FabJobPiTable
    {
      get { return fabJobPiTable; }
      set { fabJobPiTable = value; }
    }

    public NestBar_Table NestBarTable
    {
      get { return nestBarTable; }
      set { nestBarTable = value; }
    }

    public NestDetViewTable NestDetViewTable
    {
      get { return nestDetViewTable; }
      set { nestDetViewTable = value; }
    }

    public NestItem_Table NestItemTable
    {
      get { return nestItemTable; }
      set
      {
        nestItemTable = value;
      }
    }

    public ProcessingTtsTime_Table PttTable
    {
      get { return pttTable; }
      set { pttTable = value; }
    }

    public bool CurrentPathViewMode { get; internal set; }

    /// <summary>
    /// Sets defaults (delete temporary files, send the license server key) and starts at the export
    /// step; the MEF panel starts hidden because existingMef is false until the setter is used.
    /// </summary>
    public FormExportManager()
    {
      ExePath = "";
      DeleteFiles = true;
      FilesPath = "";
      SendProtectServerName = true;
      currentStep = StepExport;
      wsTypeCollection = WorkstationTypeCollection.GetAll();
      Form.pnlConfigTop.Visible = existingMef;
      RefreshMefTabVisibility();
    }

    /// <summary>
    /// Copies settings into the form, shows the MEF id only when it is positive, opens the
    /// workstation tab and builds the tree; the MEF list is loaded only when ExistingMef was set
    /// beforehand.
    /// </summary>
    public override void Load()
    {
      base.Load();
      Form.tbExePath.Text = ExePath;
      if(null != sourcePPM && null != sourcePPM.ProcessProductionData && sourcePPM.ProcessProductionData.MefId > 0)
        Form.tbMEF_ID.Text = sourcePPM.ProcessProductionData.MefId.ToString();
      
      Form.tsGeneral.SelectedTab = Form.tisSimProjWs;
      
      RefreshSimulationTreeView();
      
      if(existingMef)
        LoadExistingMefs();
    }

    /// <summary>
    /// Every handler attached here is detached in UnhandleEvents; the two lists must stay in step
    /// so that no handler survives the form.
    /// </summary>
    protected override void HandleEvents()
    {
      base.HandleEvents();
      Form.btnStart.Click += btnStart_Click;
      Form.btnCancelClose.Click += btnCancelClose_Click;
      Form.chbExistingMEF.CheckedChanged += chbExistingMEF_CheckedChanged;
      Form.sptvSimProjWs.AfterCheck += sptvSimProjWs_AfterCheck;
      Form.bwSimul.DoWork += bwSimul_DoWork;
      Form.bwSimul.ProgressChanged += bwSimul_ProgressChanged;
      Form.bwSimul.RunWorkerCompleted += bwSimul_RunWorkerCompleted;
      Form.Shown += FormExportManager_Shown;
    }

    void FormExportManager_Shown(object sender, EventArgs e)
    {
      Form.btnStart.Focus();
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      Form.btnStart.Click -= btnStart_Click;
      Form.btnCancelClose.Click -= btnCancelClose_Click;
      Form.chbExistingMEF.CheckedChanged -= chbExistingMEF_CheckedChanged;
      Form.sptvSimProjWs.AfterCheck -= sptvSimProjWs_AfterCheck;
      Form.bwSimul.DoWork -= bwSimul_DoWork;
      Form.bwSimul.ProgressChanged -= bwSimul_ProgressChanged;
      Form.bwSimul.RunWorkerCompleted -= bwSimul_RunWorkerCompleted;
      Form.Shown -= FormExportManager_Shown;
    }

    /// <summary>
    /// Disables Start so that only one run is launched, then passes the set of MEF ids to simulate
    /// to the worker. With the existing-MEF option, the set is the ids of rows whose MEF_DES flag
    /// is true, which LoadExistingMefs never lists, joined with the ids the user ticked in the
    /// list. For example, flagged rows 4 and 9 and ticked items 2 and 4 give {2, 4, 9}. Without the
    /// option the set stays empty, but it is still passed, never null.
    /// </summary>
    private void btnStart_Click(object sender, EventArgs e)
    {
      Form.btnStart.Enabled = false;
      
      HashSet<int> filteredUniqueBarIds = new HashSet<int>();

      if (Form.chbExistingMEF.Checked)
      {
        HashSet<int> checkedSelection = new HashSet<int>();
        
        // Collect checked selection
        foreach (ListViewItem selectedItem in Form.splvSimProjMef.ListView.Items)
        {
          if (!selectedItem.Checked)
            continue;

          Fabjob_Row checkedFabjobRow = (Fabjob_Row)selectedItem.Tag;
          checkedSelection.Add(checkedFabjobRow.MEF_ID.ToInt32());
        }
        
        // Collect bars to simulate from sub planning sets
        foreach (Fabjob_Row fabjobRow in fabJobTable)
        {
          if (!fabjobRow["MEF_DES"].ToBoolean())
            continue;

          filteredUniqueBarIds.Add(fabjobRow.MEF_ID.ToInt32());
        }
        
        // Add the checked selection
        filteredUniqueBarIds.UnionWith(checkedSelection);
      }
      
      // Pass unique bar ids as argument
      Form.bwSimul.RunWorkerAsync(filteredUniqueBarIds);
    }

    /// <summary>
    /// The same button closes the form when no run is active or a cancel is already pending.
    /// Otherwise it only asks the worker to cancel and disables itself until RunWorkerCompleted
    /// enables it again as a close button.
    /// </summary>
    private void btnCancelClose_Click(object sender, EventArgs e)
    {
      if (Form.bwSimul.CancellationPending || !Form.bwSimul.IsBusy)
      {
        Form.Close();
        return;
      }

      Form.btnCancelClose.Enabled = false;
      Form.bwSimul.CancelAsync();
    }

    /// <summary>
    /// Keeps the tree's check marks and each model's WsListExcl consistent; e.Cell.Parent is the
    /// node whose checkbox changed.
    /// </summary>
    private void sptvSimProjWs_AfterCheck(object sender, AdvTreeCellEventArgs e)
    {
      if (processingTreeviewAfterCheck)
        return;

      processingTreeviewAfterCheck = true;
      Node node = e.Cell.Parent;
      
      // A root node stands for one SimulationModel: its state is pushed to every station node, and
      // the exclusion list is rebuilt as empty when checked or as the full WsList when unchecked.
      if (node.Parent == null) // n1
      {
        foreach (Node node2 in node.Nodes)
          node2.Checked = e.Cell.Checked;

        var simulModel = node.DataKey as SimulationModel;
        simulModel.WsListExcl.Clear();
        if (!e.Cell.Checked)
          simulModel.WsListExcl.AddRange(simulModel.WsList);
      }
      else // n2
      {
        // Indeterminate serves as the "no state seen yet" start value: the first sibling's state
        // is taken, and any later sibling that differs forces Indeterminate. For example, siblings
        // Checked, Checked give Checked, while Checked, Unchecked give Indeterminate.
        var checkState = CheckState.Indeterminate;
        foreach (Node node2 in node.Parent.Nodes)
        {
          if (checkState == CheckState.Indeterminate)
            checkState = node2.CheckState;
          else
          {
            if (checkState != node2.CheckState)
            {
              checkState = CheckState.Indeterminate;
              break;
            }
          }
        }
        node.Parent.CheckState = checkState;

        // A station node's DataKey holds its workstation id and its parent's DataKey holds the
        // model, as set up in RefreshSimulationTreeView.
        int wsId = node.DataKey.ToInt32();
        SimulationModel simulationModel = node.Parent.DataKey as SimulationModel;
        var isChecked = e.Cell.Checked;
        if (isChecked)
        {
          simulationModel.WsListExcl.Remove(wsId); 
        }
        else
        {
          // The Contains test keeps the id from being added twice, so WsListExcl.Count compared
          // with WsList.Count in Export stays meaningful.
          if (!simulationModel.WsListExcl.Contains(wsId))
          {
            simulationModel.WsListExcl.Add(wsId);
          }
        }
      }
      processingTreeviewAfterCheck = false;
    }

    /// <summary>
    /// Builds a file name with no extension, in the form "&lt;simulIndex&gt;-&lt;ticks&gt;". The
    /// folder is FilesPath, created if needed, or the user temp folder when FilesPath is blank. The
    /// ticks come from the folder's last write time plus one, read after a 500 ms pause and a
    /// Refresh. For example, index "0" and a write time of 1000 ticks give "...\0-1001". Files
    /// written earlier in the same run change that time, which keeps later names distinct.
    /// </summary>
    private string GetExportFilesPath(string simulIndex = "")
    {
      DirectoryInfo diFolder = null;
      if (FilesPath.Trim().Length > 0)
      {
        diFolder = new DirectoryInfo(FilesPath);
        if (!diFolder.Exists)
          diFolder.Create();
      }
      else
      {
        diFolder = new DirectoryInfo(Path.GetTempPath());
      }

      Thread.Sleep(500);
      
      diFolder.Refresh();
      DateTime dateTimeDirectory = diFolder.LastWriteTime;
      long ticks = dateTimeDirectory.Ticks + 1;

      return Path.Combine(diFolder.FullName, string.Format("{0}-{1}", simulIndex, ticks));
    }
    
    /// <summary>
    /// Rebuilds the tree from scratch, with two columns (stations, project path), one checked root
    /// node per model and one checked child per station in WsList.
    /// </summary>
    private void RefreshSimulationTreeView()
    {
      Form.sptvSimProjWs.Nodes.Clear();
      Form.sptvSimProjWs.Columns.Clear();
      
      DevComponents.AdvTree.ColumnHeader colWs = new DevComponents.AdvTree.ColumnHeader();
      colWs.Text = Traduction.TradWord("Postes");
      colWs.Width.AutoSize = true;
      colWs.Width.AutoSizeMinHeader = true;

      DevComponents.AdvTree.ColumnHeader colPath = new DevComponents.AdvTree.ColumnHeader();
      colPath.Text = Traduction.TradWord("Chemin");
      colPath.StretchToFill = true;

      Form.sptvSimProjWs.Columns.Add(colWs);
      Form.sptvSimProjWs.Columns.Add(colPath);

      Ws_Table wsTable = Ws_Factory.GetByCpyId(CurrentCompany.ID);
      foreach (var simulationModel in simulationModels)
      {
        // Resets the working try-cut list to the model's configured list, matching the try-cut
        // checkboxes, which are created checked below.
        simulationModel.ActualWsTryCutOnlyList.Clear();
        simulationModel.ActualWsTryCutOnlyList.AddRange(simulationModel.WsTryCutOnlyList);
        
        Node nodeProject = new Node();

        // Stations missing from the company's station table are still shown, labelled by id or as
        // all stations for a negative id, in italics with the error-type icon.
        var ws = wsTable.FindPrimaryKey(simulationModel.WsId);
        if (ws != null)
        {
          nodeProject.Text = ws.WS_NAM.ToString();
          nodeProject.Image = wsTypeCollection.GetByWsType((WsType)ws.WS_TYPint).Icon16.ToBitmap();
        }
        else
        {
          // if WsId is negative the simulation model refers to all planned stations in project
          if (simulationModel.WsId < 0)
            nodeProject.Text = Traduction.TradWord("Tous les postes");
          else
            nodeProject.Text = string.Format(Traduction.TradWord("Postes") + " {0}", simulationModel.WsId);

          nodeProject.Style = new ElementStyle
          {
            Font = new Font(this.Form.Font, this.Form.Font.Style | FontStyle.Italic)
          };
          nodeProject.Image = wsTypeCollection.GetByWsType(WsType.ErrorType).Icon16.ToBitmap();
        }
        
        nodeProject.CheckBoxVisible = true;
        nodeProject.CheckState = CheckState.Checked;

        // Add project path in a cell

        nodeProject.Cells.Add(new Cell(simulationModel.ProjectPath));
        
        // The model is stored on the root node so the check handlers can find it from any station
        // node.
        nodeProject.DataKey = simulationModel;
        nodeProject.Expanded = true;


        foreach (int wsId in simulationModel.WsList)
        {
          Node nodeWs = new Node();
          
          var wsRow = wsTable.FindPrimaryKey(wsId);

          if (wsRow != null)
          {
            nodeWs.Text = wsRow.WS_NAM.ToString();
            nodeWs.Image = wsTypeCollection.GetByWsType((WsType)wsRow.WS_TYPint).Icon16.ToBitmap();
          }
          else
          {
            nodeWs.Text = string.Format(Traduction.TradWord("Postes") + " {0}", wsId);
            nodeWs.Style = new ElementStyle
            {
              Font = new Font(this.Form.Font, FontStyle.Italic)
            };
            nodeWs.Image = wsTypeCollection.GetByWsType(default(WsType)).Icon16.ToBitmap();
          }

          nodeWs.CheckBoxVisible = true;
          nodeWs.CheckState = CheckState.Checked;

          // Each station gets exactly one extra cell so the rows line up in the path column.
          // Try-cut stations get an editable checkbox, the loading-area station gets a disabled
          // notice and a disabled node, and other stations get an empty cell. Try-cut takes
          // precedence when a station is both.
          if (simulationModel.WsTryCutOnlyList.Contains(wsId))  // Checkbox only shown if cutting station
          {
            AddComboToNode(nodeWs);
          }
          else if (simulationModel.LoadingAreaWsId > 0 && simulationModel.LoadingAreaWsId == wsId)   // Add msg only if is loading station
          {
            AddMsgToNode(nodeWs);
            nodeWs.Enabled = false;
          }
          else
          {
            // Add empty cell in case
            nodeWs.Cells.Add(new Cell());
          }

          nodeWs.DataKey = wsId;
          nodeProject.Nodes.Add(nodeWs);
        }

        Form.sptvSimProjWs.Nodes.Add(nodeProject);
      }
      
      // Run after all nodes are added, so the station column's auto-sized width reflects its
      // content; 30 pixels of slack are allowed below that width.
      colWs.MinimumWidth = colWs.Bounds.Width - 30;
      colPath.MinimumWidth = 50;
    }

    /// <summary>
    /// Hosts a checkbox in a new cell. The lambda captures the node so the handler can reach both
    /// the model and the station id. It starts checked, in line with the reset of
    /// ActualWsTryCutOnlyList.
    /// </summary>
    private void AddComboToNode(Node n)
    {
      var chk = new CheckBoxX();

      chk.Name = "chkWsTryCutting_" + n.Name;
      chk.Text = Traduction.TradWord("Essayer de couper les sous-postes des postes planifiés");
      chk.Style = eDotNetBarStyle.OfficeMobile2014;
      chk.CheckState = CheckState.Checked;
      chk.CheckedChanged += (sender, e) => chkWsTryCutting_CheckedChanged(n, sender);
      var cell = new Cell();
      n.Cells.Add(cell);
      cell.HostedControl = chk;
    }

    /// <summary>
    /// Adds the station to the model's working try-cut list when ticked and removes it when
    /// unticked, never leaving duplicates; Export passes this list to the tree builders.
    /// </summary>
    private void chkWsTryCutting_CheckedChanged(Node node, object sender)
    {
      SimulationModel simulationModel = node.Parent.DataKey as SimulationModel;
      int wsId = node.DataKey.ToInt32();
      var chk = sender as CheckBoxX;
      if (chk == null)
        return;

      if (chk.CheckState == CheckState.Checked)
      {
        if (!simulationModel.ActualWsTryCutOnlyList.Contains(wsId))
          simulationModel.ActualWsTryCutOnlyList.Add(wsId);
      }
      else if (simulationModel.ActualWsTryCutOnlyList.Contains(wsId))
      {
        simulationModel.ActualWsTryCutOnlyList.Remove(wsId);
      }
    }
    
    /// <summary>
    /// Display-only: the checkbox is checked and disabled, so it has no handler and changes no
    /// model state.
    /// </summary>
    private void AddMsgToNode(Node n)
    {
      var chk = new CheckBoxX();
      Cell cell = new Cell();
      chk.Checked = true;
      chk.Name = "chkWsSbLoadingPoint_" + n.Name;
      chk.Text = Traduction.TradWord("Prendre les durées comme seuls déterminants pour les barres rencontrant ce poste de chargement (éviter les ouvertures de poste)");
      chk.Style = eDotNetBarStyle.OfficeMobile2014;
      chk.Enabled = false;
      n.Cells.Add(cell);
      cell.HostedControl = chk;
    }

    /// <summary>
    /// Fills the MEF list with rows of the current MefId that are not flagged MEF_DES; flagged rows
    /// are left out because btnStart_Click always includes them anyway. Each item's Tag holds its
    /// Fabjob_Row, which btnStart_Click reads back.
    /// </summary>
    private void LoadExistingMefs()
    {
      try
      {
        Form.splvSimProjMef.BeginUpdate();

        Form.splvSimProjMef.ListView.Items.Clear();

        // Load bars from MEF into UI collection
        
        fabJobTable = Fabjob_Factory.GetByCpyIdForSimul(CurrentCompany.ID, sourcePPM.ProcessProductionData.MefId);

        foreach (Fabjob_Row fabJobRow in fabJobTable)
        {
          if (fabJobRow["MEF_DES"].ToBoolean())
            continue;

          ListViewItem selectedItem = new ListViewItem();
          selectedItem.Name = "fjbRow" + fabJobRow.MEF_ID;
          selectedItem.Text = fabJobRow.MEF_NAM.ToString();
          selectedItem.SubItems.Add(new ListViewItem.ListViewSubItem(selectedItem, fabJobRow.MEF_DES.ToString()));
          selectedItem.Checked = false;
          selectedItem.Tag = fabJobRow;

          Form.splvSimProjMef.ListView.Items.Add(selectedItem);
        }
      }
      catch(Exception e)
      {
        // On failure the list is emptied rather than left partly filled, and EndUpdate in the
        // finally block always balances BeginUpdate.
        Form.splvSimProjMef.ListView.Items.Clear();
        
        ElnoRa.MessageBox.Show(e);
      }
      finally
      {
        Form.splvSimProjMef.EndUpdate();
      }
    }

    private void chbExistingMEF_CheckedChanged(object sender, EventArgs e)
    {
      RefreshMefTabVisibility();
    }

    /// <summary>
    /// The MEF tab is shown only when the manager allows existing MEFs and the user has ticked the
    /// checkbox.
    /// </summary>
    private void RefreshMefTabVisibility()
    {
      Form.tiSimProjMEF.Visible = ExistingMef && Form.chbExistingMEF.Checked;
    }
    
    /// <summary>
    /// Runs on the worker thread, whose culture is set from the application setting before any text
    /// or numbers are formatted; the argument is the id set from btnStart_Click.
    /// </summary>
    private void bwSimul_DoWork(object sender, DoWorkEventArgs e)
    {
      System.Threading.Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;

      HashSet<int> subPlannedBars = null;
      
      if (e.Argument != null)
        subPlannedBars = (HashSet<int>) e.Argument;

      Export(subPlannedBars);
    }

    /// <summary>
    /// Runs on the UI thread for every report. It appends the message to the log, coloured for
    /// warnings and errors, then updates the caption and bar of the current step. A negative
    /// percentage switches the export and simulation bars to marquee mode; the import bar always
    /// takes the value as given.
    /// </summary>
    private void bwSimul_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      ValvoNia.Base.Tools.ProgressArg progressArg = (ValvoNia.Base.Tools.ProgressArg)e.UserState;
      if (progressArg == null)
        return;

      var textFormat = "{0}";
      var progressFormat = "{0}\u00a0%";

      switch (progressArg.Type)
      {
        case ProgressArgType.Message:
        {
          break;
        }

        case ProgressArgType.Warning:
        {
          textFormat = "<font color='#FF8902'>{0}</font>";
          progressFormat = "<font color='#FF8902'>{0}\u00a0%</font>";

          break;

        }

        case ProgressArgType.Error:
        {
          textFormat = "<font color='#FF0000'><b>{0}</b></font>";
          progressFormat = "<font color='#FF0000'><b>{0}\u00a0%</b></font>";

          break;
        }

      }
      
      DevComponents.DotNetBar.ListBoxItem item = new ListBoxItem();
      item.Text = string.Format(textFormat, progressArg.Message);
      Form.lbaLog.Items.Add(item);
      Form.lbaLog.AutoScroll = true;
      
      switch (currentStep)
      {
        case StepExport:
        {          
          Form.lblExportStepCaption.Text = string.Format(progressFormat, progressArg.Message);

          if (e.ProgressPercentage >= 0)
          {
            Form.pbExport.ProgressType = eProgressItemType.Standard;
            Form.pbExport.Value = e.ProgressPercentage;
          }
          else
          {
            Form.pbExport.ProgressType = eProgressItemType.Marquee;
            Form.pbExport.Value = e.ProgressPercentage;
          }
          
          if (progressArg.Type == ProgressArgType.Error)
          {
            this.Form.pbExport.ColorTable = eProgressBarItemColor.Error;
          }

          if (progressArg.Type == ProgressArgType.Warning)
          {
            this.Form.pbExport.ColorTable = eProgressBarItemColor.Paused;
          }

          break;
        }

        case StepSimulation:
        {
          Form.lblSimulStepCaption.Text = 
            string.Format(progressFormat, progressArg.Message);

          if (e.ProgressPercentage >= 0)
          {
            Form.pbSimul.ProgressType = eProgressItemType.Standard;
            Form.pbSimul.Value = e.ProgressPercentage;
          }
          else
          {
            Form.pbSimul.ProgressType = eProgressItemType.Marquee;
            Form.pbSimul.Value = e.ProgressPercentage;
          }

          if (progressArg.Type == ProgressArgType.Error)
          {
            this.Form.pbSimul.ColorTable = eProgressBarItemColor.Error;
          }

          if (progressArg.Type == ProgressArgType.Warning)
          {
            this.Form.pbSimul.ColorTable = eProgressBarItemColor.Paused;
          }

          break;
        }

        case StepImport:
        {
          Form.lblImportStepCaption.Text = string.Format(progressFormat, progressArg.Message);

          Form.pbImport.Value = e.ProgressPercentage;
          
          if (progressArg.Type == ProgressArgType.Error)
          {
            this.Form.pbImport.ColorTable = eProgressBarItemColor.Error;
          }

          if (progressArg.Type == ProgressArgType.Warning)
          {
            this.Form.pbImport.ColorTable = eProgressBarItemColor.Paused;
          }

          break;
        }
      }
      
      // Move on to the next step once the current one is complete
      if (e.ProgressPercentage >= 1000000 && currentStep <= StepSimulation)
      {
        ++currentStep;
      }
    }

    /// <summary>
    /// Detaches the static helper events attached in Export, so a later run does not forward each
    /// report twice, then turns the button into an enabled close button whose DialogResult shows
    /// whether the worker failed.
    /// </summary>
    private void bwSimul_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      NewProductionTreeHelper.ReportProgress -= ExportHelper_ReportProgress;
      ExportHelper.ReportProgress -= ExportHelper_ReportProgress;

      Form.btnCancelClose.Text = Traduction.TradWord("Fermer");
      Form.btnCancelClose.Enabled = true;

      if (e.Error != null)
        Form.btnCancelClose.DialogResult = DialogResult.Abort;
      else
        Form.btnCancelClose.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Forwards static helper progress into the worker, so it reaches the UI thread through
    /// bwSimul_ProgressChanged.
    /// </summary>
    private void ExportHelper_ReportProgress(object sender, ProgressChangedEventArgs e)
    {
      if (Form == null)
        return;
        
      Form.bwSimul.ReportProgress(e.ProgressPercentage, e.UserState);
    }
    
    /// <summary>
    /// Main worker routine. It builds one SimContext per model that has stations left, drops
    /// contexts without batches and checks bar coverage. It then writes each context's XML and runs
    /// the executable per context, reads the results back into the tree, writes timing rows and
    /// updates PIs. Every stage checks for cancellation and throws on it, and the finally block
    /// deletes the temporary files.
    /// </summary>
    private void Export(HashSet<int> subPlannedBars)
    {
      List<SimContext> simContexts = new List<SimContext>();

      try
      {
        Log.WriteLog(LogEventType.ExportProcess, "Export", "", "");
        
        // the export is the first step
        currentStep = StepExport;
        
        // Param.NewProdMod is forced off while the trees are built and restored in the finally
        // block, even when building throws or is cancelled.
        var bak = Param.NewProdMod;
        try
        {
          Param.NewProdMod = false;
          // The static helper filters are cleared so that no filter left by another caller applies
          // to this build.
          NewProductionTreeHelper.FilteredBdlIds = null;
          NewProductionTreeHelper.FilteredBarIds = null;
          NewProductionTreeHelper.SetCheckLength(options.CheckLengths);

          NewProductionTreeHelper.ReportProgress += ExportHelper_ReportProgress;
          ExportHelper.ReportProgress += ExportHelper_ReportProgress;

          if (Form != null)
          {
            if (!Form.bwSimul.CancellationPending)
              Form.bwSimul.ReportProgress(0, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Lecture de la production")));
          }

          foreach (SimulationModel simulationModel in options.SimulationModels)
          {
            if (Form != null)
            {
              if (!Form.bwSimul.CancellationPending)
              {
                // A model whose exclusion list is as long as its station list has every station
                // unticked, so it is skipped.
                if(simulationModel.WsListExcl.Count >= simulationModel.WsList.Count)
                {
                  // ignore projects without any real work
                  continue;
                }

                SimContext simContext = new SimContext(simulationModel.ProjectPath,
                  NewProductionTreeHelper.BuildTree(
                    sourcePPM, 
                    simulationModel.WsList, 
                    simulationModel.WsListExcl, 
                    simulationModel.ActualWsTryCutOnlyList, 
                    simulationModel.LoadingAreaWsId,
                    options.CurrentPathViewMode));

                // produce resources tree if we're going the MEF way
                if (Form?.chbExistingMEF.Checked == true)
                {
                  simContext.SimWorkloadProject = NewProductionTreeHelper.BuildWorkloadTree(
                    simContext.SimProject,
                    subPlannedBars,
                    simulationModel.WsList, 
                    simulationModel.WsListExcl, 
                    simulationModel.ActualWsTryCutOnlyList, 
                    simulationModel.LoadingAreaWsId);
                }


                simContexts.Add(simContext);

                continue;
              }
            }

            // Reached only when a cancel is pending or Form is null, since each path that builds a
            // context ends in continue.
            throw new Exception(Traduction.TradWord("Traitement annulé"));
          }
        }
        finally
        {
          Param.NewProdMod = bak;
        }

        Log.WriteLog(LogEventType.ExportProcess, "Begin select only planning sets to simulate", "", "");

        if (Form == null || Form.bwSimul.CancellationPending)
          throw new Exception(Traduction.TradWord("Traitement annulé"));

        // keep only the planning sets having batches
        int i = 0;
        // Removes contexts in place, advancing the index only when an item is kept. Each project
        // must hold exactly one fabrication job, or the run stops with InvalidOperationException.
        while (i < simContexts.Count)
        {
          Project project = simContexts[i].SimProject;

          List<Jalvavel.Processes.Plm.ProductionTree.Serialization.FabricationJob> FabricationJobs = project.FabricationJobs;
          if (FabricationJobs.Count != 1)
            throw new InvalidOperationException("A corriger");

          Jalvavel.Processes.Plm.ProductionTree.Serialization.FabricationJob FabricationJob = FabricationJobs[0];

          if (FabricationJob.Batches.Count <= 0)
            simContexts.RemoveAt(i);
          else
            ++i;
        }

        if (Form == null || Form.bwSimul.CancellationPending)
          throw new Exception(Traduction.TradWord("Traitement annulé"));

        Log.WriteLog(LogEventType.ExportProcess, "Begin check all bars simulated", "", "");
        ExportHelper.AreAllBarsSimulated(simContexts, sourcePPM.ProcessProductionData.MefId);

        Log.WriteLog(LogEventType.ExportProcess, "end check all bars simulated", "", "");
        
        if (Form != null)
          Form.bwSimul.ReportProgress(950000, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Conversion en cours…")));

        // Each context is serialized to the path from GetExportFilesPath using its list index. The
        // path is kept in a local for the Invoke lambda and in the context for the later run and
        // for deletion.
        foreach (SimContext context in simContexts)
        {
          // Cache the string file path so that it survives async refresh
          string simFile = "";
          if (Form != null)
          {
            // section protected by abort request
            if (!Form.bwSimul.CancellationPending)
            {
              simFile = GetExportFilesPath(simContexts.IndexOf(context).ToString());

              // store it as well in context for later deletion
              context.SimFile = simFile;

              // The text box belongs to the UI thread, so it is changed through Invoke from this
              // worker thread.
              Form.Invoke(new Action(() =>
              {
                Form.tbDestFile.Text += simFile + "\n";
              }));

              XmlSerializer projectSerializer = new XmlSerializer(typeof(Project));
              using (XmlWriter writer = XmlWriter.Create(simFile))
              {
                projectSerializer.Serialize(writer, context.SimProject);
                writer.Close();
                writer.Flush(); // force write file
              }

              if (Form.chbExistingMEF.Checked &&
                  context.SimWorkloadProject != null)
              {
                // export the resource file next to the simulation file 
                context.SimWorkloadFile = Path.Combine(Path.GetDirectoryName(simFile), String.Format("{0}-workload", Path.GetFileNameWithoutExtension(simFile)));

                using (XmlWriter writer = XmlWriter.Create(context.SimWorkloadFile))
                {
                  projectSerializer.Serialize(writer, context.SimWorkloadProject);
                  writer.Close();
                  writer.Flush(); // force write file
                }

              }

              if (simFile.Trim().Length > 0)
                continue;

              throw new Exception(Traduction.TradWord("Il n'y a pas de chemin de fichiers exports sélectionné."));
            }
          }
          throw new Exception(Traduction.TradWord("Traitement annulé"));
        }

        if (Form != null)
          Form.bwSimul.ReportProgress(1000000, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Conversion terminée.")));

        Log.WriteLog(LogEventType.ExportProcess, "Begin running FISSim", "", "");
        // Derived paths for "...\0-1001": the result file "...\0-1001-Resultat" (the base name has
        // no extension), and the run-argument files "...\0-1001-SemOptimFonc.RunArgs" and
        // "...\0-1001-AvecOptimFonc.RunArgs".
        foreach (SimContext context in simContexts)
        {
          context.SimRespFile = Path.Combine(Path.GetDirectoryName(context.SimFile), Path.GetFileNameWithoutExtension(context.SimFile) + "-Resultat" + Path.GetExtension(context.SimFile));
          context.RunArgsFile = Path.Combine(Path.GetDirectoryName(context.SimFile), Path.GetFileNameWithoutExtension(context.SimFile) + "-SemOptimFonc.RunArgs");
          context.RunArgsFile2 = Path.Combine(Path.GetDirectoryName(context.SimFile), Path.GetFileNameWithoutExtension(context.SimFile) + "-AvecOptimFonc.RunArgs");

          RunArgsFile runArgs = new RunArgsFile();
          RunArgsFile runArgs2 = null;
          runArgs.Input.Value = context.SimFile;
          runArgs.Output.Value = context.SimRespFile;
          runArgs.Optimize.Value = optimize;

          if (Form?.chbExistingMEF.Checked == true)
          {
            runArgs.PlantstateInput.Value = context.SimWorkloadFile;
          }

          // Chooses how results are shown. Path view turns optimization off and shows the UI when
          // preview is on. Otherwise, preview without optimization shows the UI in the first run,
          // while preview with optimization adds a second UI run fed with the first run's result
          // file as schedule. Without preview, no UI is requested.
          if (options.CurrentPathViewMode)
          {
            // the path view is calculated without optimization
            runArgs.Optimize.Value = false;
            runArgs.Ui.Value = showsPreview;
          }
          else
          {
            if (!optimize && showsPreview)
              runArgs.Ui.Value = showsPreview;
            else if (showsPreview)
            {
              // the optimized results are shown by a second run reading the schedule file
              runArgs2 = new RunArgsFile();
              runArgs2.ScheduleFile.Value = context.SimRespFile;
              runArgs2.Input.Value = context.SimFile;
              runArgs2.Ui.Value = true;
            }
          }

          if (SendProtectServerName)
          {
            runArgs.LicenseServer.Value = Variables.ServerKey;
            if (runArgs2 != null)
              runArgs2.LicenseServer.Value = Variables.ServerKey;
          }

          runArgs.WriteFile(context.RunArgsFile);

          if (null != runArgs2)
            runArgs2.WriteFile(context.RunArgsFile2);

          if (Form != null)
          {
            if (!Form.bwSimul.CancellationPending)
            {
              if (Form != null)
                Form.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Démarrage du processus de simulation")));

              // The arguments are the quoted project path and the quoted run-arguments file
              // prefixed by a dash, for example "proj" -"...\0-1001-SemOptimFonc.RunArgs".
              string programParams = string.Format("\"{0}\" -\"{1}\"", context.SimProjectPath, context.RunArgsFile);

              
              var processStartInfo = new ProcessStartInfo(ExePath, programParams);
              
              // Shell execute is off so standard output and error can be redirected into the log.
              processStartInfo.UseShellExecute = false;
              processStartInfo.RedirectStandardOutput = true;
              processStartInfo.RedirectStandardError = true;
              processStartInfo.WorkingDirectory = Path.GetDirectoryName(ExePath);


              if (showsPreview && !optimize)
              {
                processStartInfo.CreateNoWindow = false;
                processStartInfo.WindowStyle = ProcessWindowStyle.Normal;
              }
              else
              {
                processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                processStartInfo.CreateNoWindow = true;
              }

              Process process = new Process();
              process.StartInfo = processStartInfo;
              process.OutputDataReceived += process_Sim_OutputDataReceived;
              process.ErrorDataReceived += process_Sim_ErrorDataReceived;
              process.Start();
              process.BeginOutputReadLine();
              process.BeginErrorReadLine();

              // Polls once a second: it reports a status line while the process runs, leaves when
              // it exits and kills and disposes it when cancellation is requested or the form is
              // gone.
              do
              {
                // only refresh will update the state
                if (!process.HasExited)
                {
                  process.Refresh();
                  if (process.Responding)
                  {
                    if (Form != null)
                      Form.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Le processus de simulation netravaille plus depuis longtemps là. peut-etre un calcul intensif est toujours Vers l'avant.")));
                  }
                  else
                  {
                    if (Form != null)
                      Form.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Warning, Traduction.TradWord("Le processus tourne")));
                  }
                }
                // OR
                if (process.WaitForExit(1000))
                  break;

                if (Form == null || Form.bwSimul.CancellationPending)
                {
                  try { process.Kill(); } catch (Exception) { }
                  process.Dispose();
                  break;
                }
              } while (true);

              
              // section protected by abort request
              if (Form == null || Form.bwSimul.CancellationPending)
              {
                throw new Exception(Traduction.TradWord("Traitement annulé"));
              }
                

              process.OutputDataReceived -= process_Sim_OutputDataReceived;
              process.ErrorDataReceived -= process_Sim_ErrorDataReceived;
              int exitCode = process.ExitCode;
              process.Dispose();
              // A non-zero exit code aborts the whole run with that code in the message.
              if (exitCode != 0)
                throw new Exception(string.Format(Traduction.TradWord("Le processus de simulation s'est terminé avec le code {0}"), exitCode));


              if (Form != null)
                Form.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Simulation terminée avec succès")));

              FileInfo logFile = new FileInfo(Path.Combine(Path.GetDirectoryName(ExePath), "Guisim.log"));
              if (logFile.Exists)
                File.ReadAllLines(logFile.FullName).All(FillReadLine);
              

              // The second run exists only when preview is wanted for an optimized run; its window
              // is always visible and its exit code is not checked.
              if (runArgs2 == null)
                continue;

              string programParams2 = string.Format("\"{0}\" -\"{1}\"", context.SimProjectPath, context.RunArgsFile2);
            
              var processStartInfo2 = new ProcessStartInfo(ExePath, programParams2);
              processStartInfo2.UseShellExecute = false;
              processStartInfo2.CreateNoWindow = false;
              processStartInfo2.WindowStyle = ProcessWindowStyle.Normal;
              processStartInfo2.RedirectStandardOutput = true;
              processStartInfo2.RedirectStandardError = true;
              processStartInfo2.WorkingDirectory = Path.GetDirectoryName(ExePath);

              Process process2 = new Process();
              process2.StartInfo = processStartInfo2;
              process2.OutputDataReceived += process_Sim_OutputDataReceived;
              process2.ErrorDataReceived += process_Sim_ErrorDataReceived;
              process2.Start();
              process2.BeginOutputReadLine();
              process2.BeginErrorReadLine();

              do
              {
                // only refresh will update the state
                if (!process2.HasExited)
                {
                  process2.Refresh();
                  if (process2.Responding)
                  {
                    Form?.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Le processus de simulation netravaille plus depuis longtemps là. peut-etre un calcul intensif est toujours Vers l'avant.")));
                  }
                  else
                  {
                    Form?.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Warning, Traduction.TradWord("Le processus tourne")));
                  }
                }
                // OR
                if (process2.WaitForExit(1000))
                  break;

                if (Form == null || Form.bwSimul.CancellationPending)
                {
                  try { process2.Kill(); } catch (Exception) { }
                  process2.Dispose();
                  break;
                }
              } while (true);

              // section protected by abort request
              if (Form == null || Form.bwSimul.CancellationPending)
              {
                throw new Exception(Traduction.TradWord("Traitement annulé"));
              }
              
              process2.OutputDataReceived -= process_Sim_OutputDataReceived;
              process2.ErrorDataReceived -= process_Sim_ErrorDataReceived;
              process2.Dispose();
              
              continue;
            }
          }

          throw new Exception(Traduction.TradWord("Traitement annulé"));

        }

        if (Form != null)
          Form.bwSimul.ReportProgress(1000000, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Simulation terminée avec succès")));

        Log.WriteLog(LogEventType.ExportProcess, "Begin reading results", "", "");
        // Result files are read back in the same context order; the SimulationRun output is kept
        // on the context for the PI update.
        foreach (SimContext context in simContexts)
        {
          // section protected by abort request
          if (!(Form == null || Form.bwSimul.CancellationPending))
          {
            if (Form != null)
              Form.bwSimul.ReportProgress(0, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Lecture de la production")));
            
            SimulationRun simulRet = null;
            ImportHelper.UpdateTree(Options, context.SimProject, context.SimRespFile, out simulRet);

            context.SimRet = simulRet;
            continue;
          }
          
          throw new Exception(Traduction.TradWord("Traitement annulé"));
        }

        if (Form != null)
          Form.bwSimul.ReportProgress(1000000, new ProgressArg(ProgressArgType.Message, Traduction.TradWord("Mise à jour du arbre terminée.")));
        

        Log.WriteLog(LogEventType.ExportProcess, "Begin writing PIs results", "", "");        
        foreach (SimContext context in simContexts)
        {
          PathHelper pathHelper = new PathHelper(this.SourcePPM);
          if (options.CurrentPathViewMode)
            pathHelper.UpdateEntitiesPaths(context.SimProject, true, true);

          // In path view mode, entity paths are refreshed on the simulated project before its
          // timings are collected.
          var ttsTimesFromSims = pathHelper.CollectTTSTimes(context.SimProject);

          // sort by piece and start time
          var ttsTimesSorted = ttsTimesFromSims.OrderBy(t => t.PcsId).ThenBy(t => t.StartTime).ToList();

          // add the new lines in a row, the existing ones are cleared before each first line of a pcs_id
          int lastPcsId = -1;
          int ttsCurPos = 0;
          foreach (var ttsTime in ttsTimesSorted)
          {
            ProcessingTtsTime_Row pttRow = new ProcessingTtsTime_Row(pttTable.GetTable());
            bool firstPcsIdOccurence = false;

            // reset the ordinal on pcs_id shifts
            if (ttsTime.PcsId != lastPcsId)
            {
              ttsCurPos = 0;
              firstPcsIdOccurence = true;
              lastPcsId = ttsTime.PcsId;
            }

            pttRow.PCS_ID = ttsTime.PcsId;
            pttRow.PTT_ORD = ttsCurPos++;
            pttRow.PTT_START = ttsTime.StartTime;
            pttRow.PTT_END = ttsTime.EndTime;

            pttTable.NewRow(pttRow);

            if (firstPcsIdOccurence)
              pttRow.AddDbRowCommandExecBefore(
                ProcessingTtsTime_Factory.ClearForPcsId(ttsTime.PcsId)
              );
          }

          PIHelper.UpdatePIs(sourcePPM.ProcessProductionData.MefId, context.SimProject, context.SimRet, fabJobPiTable);
        }

      }
      catch (Exception e)
      {
        // Reports the message as an error with 1000000, which also closes the current step, then
        // rethrows so RunWorkerCompleted sees e.Error and sets Abort; when Form is null the
        // exception is not rethrown.
        if (Form != null)
        {
          Form.bwSimul.ReportProgress(1000000, new ProgressArg(ProgressArgType.Error, e.Message));

          throw e;
        }
      }
      finally
      {
        // Files are removed whether the run succeeded, failed or was cancelled.
        if (simContexts != null)
        {
          // Each context's files are removed inside their own try, so one failure does not stop
          // the others. Paths never assigned stay null and File.Exists returns false for them.
          if (DeleteFiles)
          {
            foreach (SimContext simContext in simContexts)
            {
              try
              {
                if (File.Exists(simContext.RunArgsFile))
                  File.Delete(simContext.RunArgsFile);

                if (File.Exists(simContext.SimFile))
                  File.Delete(simContext.SimFile);

                if (File.Exists(simContext.SimRespFile))
                  File.Delete(simContext.SimRespFile);

                if (File.Exists(simContext.RunArgsFile2))
                  File.Delete(simContext.RunArgsFile2);

                if (File.Exists(simContext.SimWorkloadFile))
                  File.Delete(simContext.SimWorkloadFile);
              }
              catch { }
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Runs on a thread-pool thread for each line the process writes to standard error; blank lines
    /// are ignored and others are logged as errors.
    /// </summary>
    void process_Sim_ErrorDataReceived(object sender, DataReceivedEventArgs e)
    {
      if (!string.IsNullOrWhiteSpace(e.Data))
      {
        if (Form == null)
          return;
        Form.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Error, "Avis : " + e.Data));
      }
    }

    /// <summary>
    /// Same as the error handler, but for standard output, logged as plain messages.
    /// </summary>
    void process_Sim_OutputDataReceived(object sender, DataReceivedEventArgs e)
    {
      if (!string.IsNullOrWhiteSpace(e.Data))
      {
        if (Form == null)
          return;
        Form.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Message, "FIS : " + e.Data));
      }
    }

    /// <summary>
    /// Sends one line of the executable's log file to the progress log; it returns true even
    /// without a form, so the All call in Export reads every line.
    /// </summary>
    bool FillReadLine(string line)
    {
      if (Form == null)
        return true;
      Form.bwSimul.ReportProgress(-1, new ProgressArg(ProgressArgType.Message, "executable guisim - guisim.log - " + line));
      return true;
    }
  }
}
