/*
 * Builds and syncs the export options dialog: a tree of the current company's workstations nested
 * under their parent groups, plus a set of plain option fields. Group nodes and a shared
 * optimizers root carry a project path box, and workstation nodes carry check marks and sometimes
 * an extra checkbox. Load fills the tree, then restores the saved simulation models into it, then
 * copies the stored option values into the fields, so the tree must exist before models are mapped
 * onto it. On closing, the tree is read back into one SimulationModel per path-bearing node with
 * checked workstations, and the fields are written back, both into the ExportOptions given to the
 * constructor. Optimizer checkboxes share a list in which checking one clears the others.
 */
namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using Forms.Data.Link;
    using ElnoRa;
    using ValvoNia.Base;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Extensions;
    using NormeLin.Plm.Ws;
    using ColumnHeader = DevComponents.AdvTree.ColumnHeader;
    using WorkstationType = ValvoNia.Base.WorkstationType;

    /// <summary>
    /// Export options manager class.
    /// </summary>
    public class FormExportOptionsManager : FormBaseOptionsManager<FormExportOptions>
    {
        /// <summary>
        /// Read by UpdateCommon to lock the two path boxes and disable the preview and
        /// protect-server checkboxes.
        /// </summary>
        private bool isReadOnly = false;

        /// <summary>
        /// Read in Load and written on closing; its SimulationModels list is cleared and rebuilt
        /// from the tree each time the form closes.
        /// </summary>
        private ExportOptions options;

        /// <summary>
        /// Creates new instance of FormExportOptionsManager.
        /// </summary>
        public FormExportOptionsManager(ExportOptions options, bool isReadOnly)
            :
            base(isReadOnly)
        {
            // Type catalog used to look up the 16-pixel icon of every tree node by its workstation
            // type.
            this.wsTypeCollection = WorkstationType.WorkstationTypeCollection.GetAll();
            this.tryCutCheckBoxes = new List<CheckBoxX>();

            // Initializes form defaults.
            this.Form.chbOptimizeFlag.CheckState = CheckState.Unchecked;
            this.Form.chbShowsPreview.CheckState = CheckState.Unchecked;
            this.Form.chbCheckLenghts.CheckState = CheckState.Unchecked;
            this.Form.chbSendProtectServer.CheckState = CheckState.Checked;

            // Only stored here; Load later pushes these values to the form, replacing the four
            // checkbox defaults set above.
            this.options = options;
        }

        /// <summary>
        /// Decides in ReadNodes whether a node with a path starts another SimulationModel or reuses
        /// the current one when that model's level is deeper than the node's.
        /// </summary>
        private enum EntryType
        {
            Undef,
            New,
            Override
        }

        private WorkstationType.WorkstationTypeCollection wsTypeCollection;

        /// <summary>
        /// Holds only the checkboxes made by CreateCheckBox on optimizer nodes; those from
        /// CreateTryCutCheckBox are not added, and ReadNodes uses membership to tell the two kinds
        /// apart.
        /// </summary>
        private List<CheckBoxX> tryCutCheckBoxes;

        /// <summary>
        /// Loads data.
        /// </summary>
        public override void Load()
        {
            base.Load();
            // The tree has to be built first, because CopyModelsToCells finds nodes by workstation
            // id to restore paths and check marks.
            this.FillWsTree();
            this.CopyModelsToCells();
            this.InitializeFormFieldsFromData();
            // The optimize label and checkbox stay hidden, yet their value is still loaded and
            // saved.
            this.Form.lblOptimizeFlag.Visible = false;
            this.Form.chbOptimizeFlag.Visible = false;
        }

        /// <summary>
        /// Handles form events.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Closing is the only point where the tree and fields are written back to the options.
            this.Form.FormClosing += new FormClosingEventHandler(this.FormOptimisationPropertiesFormClosing);
            this.Form.chbShowsPreview.CheckedChanged += new System.EventHandler(this.chbShowsPreview_CheckedChanged);
        }

        /// <summary>
        /// Unhandles form events.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            // Removing with a new delegate instance works because delegates compare equal by
            // target and method.
            this.Form.FormClosing -= new FormClosingEventHandler(this.FormOptimisationPropertiesFormClosing);
            this.Form.chbShowsPreview.CheckedChanged -= new System.EventHandler(this.chbShowsPreview_CheckedChanged);
        }

        /// <summary>
        /// Applies the read-only flag to the exe path, temp files path, protect-server and preview
        /// controls; runs on load and on each preview change.
        /// </summary>
        private void UpdateCommon()
        {
            this.Form.ptbExePath.ReadOnly = this.isReadOnly;
            this.Form.chbSendProtectServer.Enabled = !this.isReadOnly;
            this.Form.chbShowsPreview.Enabled = !this.isReadOnly;
            this.Form.ptbTempFiles.ReadOnly = this.isReadOnly;
        }

        private void FormOptimisationPropertiesFormClosing(object sender, FormClosingEventArgs e)
        {
            // Tree first, then fields; the two write to different members of the options.
            this.CopyFormOptionsToSettings();
            this.CopyFormFieldsToData();
        }

        // Fills AdvancedTree with Workstations.
        private void FillWsTree()
        {
            // Nodes and columns are both cleared so a repeated call rebuilds the tree from
            // scratch.
            this.Form.sptvSimProjWs.Nodes.Clear();

            this.Form.sptvSimProjWs.Columns.Clear();

            ColumnHeader c1 = new ColumnHeader();
            // The first column holds the node name and auto-sizes; the second stretches and hosts
            // each node's path box, checkbox or empty cell.
            c1.Text = Traduction.TradWord("P3_STATE_001_COL_001");
            c1.Width.AutoSize = true;
            this.Form.sptvSimProjWs.Columns.Add(c1);

            ColumnHeader c2 = new ColumnHeader();
            c2.Text = Traduction.TradWord("P3_STATE_001_COL_002");
            c2.StretchToFill = true;
            this.Form.sptvSimProjWs.Columns.Add(c2);

            c1.Width.AutoSizeMinHeader = true;
            // Rows are sorted by workstation group, then type, ascending; since the parent lookup
            // below only sees nodes already added, a row whose parent has not been added yet is
            // treated as parentless.
            var sortProperties = TypeDescriptor.GetProperties(typeof(Ws_Row));

            ListSortDescription[] sortOptions =
            {
                new ListSortDescription(sortProperties["WS_WSG"], ListSortDirection.Ascending),
                new ListSortDescription(sortProperties["WS_TYP"], ListSortDirection.Ascending)
            };

            Node optimizersNode = null;
            var table = Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);
            table.ApplySort(new ListSortDescriptionCollection(sortOptions));
            // The shared optimizers root, with its own path box but no DataKey, is created only
            // when the filter matches at least one row.
            if (table.SelectDataRows("WS_TYPint < 200").Length != 0)
            {
                optimizersNode = new Node(Traduction.TradWord("P3_STATE_001_COL_003"));
                optimizersNode.Image = this.wsTypeCollection.GetByWsType(WorkstationType.WsType.OptimizerGroup).Icon16.ToBitmap();
                this.Form.sptvSimProjWs.Nodes.Add(optimizersNode);

                this.CreateTextBox(optimizersNode);
                optimizersNode.Expanded = true;
            }

            foreach (Ws_Row row in table)
            {
                Node parentNode = null;
                // Rows with a null parent id, or whose parent is not found, keep parentNode null.
                if (row.WS_PID != DBNull.Value)
                {
                    parentNode = FindNodeByWsId(this.Form.sptvSimProjWs.Nodes, row.WS_PID.ToInt32());
                }

                var wsType = row.WS_TYPint;
                // Group nodes get no check mark and a path box, and go at the tree root when they
                // have no parent.
                if (wsType == (Int32)WorkstationType.WsType.OptimizerGroup || wsType == (Int32)WorkstationType.WsType.ProductionGroup)
                {
                    var groupNode = new Node(row.WS_NAM.ToString());
                    groupNode.Image = this.wsTypeCollection.GetByWsType((WorkstationType.WsType)row.WS_TYPint).Icon16.ToBitmap();
                    groupNode.DataKey = row.WS_ID.ToInt32();
                    groupNode.CheckBoxVisible = false;

                    if (parentNode == null)
                    {
                        this.Form.sptvSimProjWs.Nodes.Add(groupNode);
                    }
                    else
                    {
                        parentNode.Nodes.Add(groupNode);
                    }

                    this.CreateTextBox(groupNode);
                    groupNode.Expanded = true;
                }
                else
                {
                    // Every workstation gets exactly one extra cell, so Cells[1] exists on each
                    // node that ReadNodes and CopyModelsToCells index.
                    var type = (WorkstationType.WsType)row.WS_TYPint;

                    var workstationNode = new Node(row.WS_NAM.ToString());
                    workstationNode.DataKey = row.WS_ID.ToInt32();
                    workstationNode.CheckBoxVisible = true;
                    workstationNode.Image = this.wsTypeCollection.GetByWsType(type).Icon16.ToBitmap();

                    if (type == WorkstationType.WsType.Saw || type == WorkstationType.WsType.Production)
                    {
                        this.CreateTryCutCheckBox(workstationNode);
                    }
                    else if (type == WorkstationType.WsType.Optimizer)
                    {
                        this.CreateCheckBox(workstationNode);
                    }
                    else
                    {
                        workstationNode.Cells.Add(new Cell());
                    }

                    if (parentNode == null)
                    {
                        // Parentless workstations go under the optimizers root rather than the
                        // tree root.
                        optimizersNode.Nodes.Add(workstationNode);
                    }
                    else
                    {
                        parentNode.Nodes.Add(workstationNode);
                    }
                }
            }

            // Read after filling, so the minimum follows the column's laid-out width, less 30.
            c1.MinimumWidth = c1.Bounds.Width - 30;
            c2.MinimumWidth = 50;
        }

        /// <summary>
        /// Depth-first search returning the first node whose DataKey equals wsId, passing -1 as the
        /// fallback value; a node's children are searched only when the node itself does not match,
        /// and null means no match in the whole subtree.
        /// </summary>
        private Node FindNodeByWsId(NodeCollection nodeColl, int wsId)
        {
            foreach (Node n in nodeColl)
            {
                if (n.DataKey.ToInt32(-1) == wsId)
                {
                    return n;
                }
                else if (n.HasChildNodes)
                {
                    var res = this.FindNodeByWsId(n.Nodes, wsId);
                    if (res != null)
                    {
                        return res;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Adds the path box cell that ReadNodes recognizes by its FileTextBox type to start or
        /// continue a simulation model.
        /// </summary>
        private void CreateTextBox(Node node)
        {
            var cell = new Cell();

            FileTextBox fileTextBox = new FileTextBox();
            fileTextBox.Border.Class = "TextBoxBorder";
            fileTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // The control's own default error text serves as the translation key.
            fileTextBox.DirectoryErrorString = Traduction.TradWord(fileTextBox.DirectoryErrorString);
            fileTextBox.FillMode = ElnoRa.FileTextBoxFillMode.FillAndResize;
            fileTextBox.Filter = string.Empty;
            fileTextBox.Location = new System.Drawing.Point(0, 0);
            fileTextBox.Name = "fileTextBoxParam" + node.Name;
            fileTextBox.ValidateOnValidPath = false;
            cell.HostedControl = fileTextBox;
            fileTextBox.Dock = DockStyle.Fill;
            node.Cells.Add(cell);
        }

        /// <summary>
        /// Optimizer checkbox: registered in tryCutCheckBoxes and wired to CbxChecked, so across
        /// the whole tree only one stays checked; ReadNodes saves it as the model's loading area.
        /// </summary>
        private void CreateCheckBox(Node node)
        {
            var cell = new Cell();

            CheckBoxX cbx = new CheckBoxX();
            cbx.Text = Traduction.TradWord("P3_STATE_001_COL_004");
            cbx.CheckedChanged += new EventHandler(this.CbxChecked);
            cbx.Name = "ckBoxParam" + node.Name;
            cbx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            cell.HostedControl = cbx;
            node.Cells.Add(cell);
            this.tryCutCheckBoxes.Add(cbx);
        }

        /// <summary>
        /// Saw and production checkbox: neither registered nor wired, so any number can be checked;
        /// ReadNodes saves each one in WsTryCutOnlyList.
        /// </summary>
        private void CreateTryCutCheckBox(Node node)
        {
            var cell = new Cell();

            CheckBoxX cbx = new CheckBoxX();
            cbx.Text = Traduction.TradWord("P3_STATE_001_COL_005");

            cbx.Name = "ckBoxParam" + node.Name;
            cbx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            cell.HostedControl = cbx;

            node.Cells.Add(cell);
        }

        private void UnhandleCheckBoxesEvents()
        {
            // Detaches CbxChecked from every checkbox registered by CreateCheckBox.
            foreach (var cbx in this.tryCutCheckBoxes)
            {
                cbx.CheckedChanged -= new EventHandler(this.CbxChecked);
            }
        }

        /// <summary>
        /// When a registered box becomes checked, all other registered boxes are unchecked; those
        /// unchecks raise this handler again, but an unchecked sender does nothing, so it does not
        /// loop.
        /// </summary>
        private void CbxChecked(object sender, EventArgs e)
        {
            CheckBoxX asCbx = sender as CheckBoxX;
            if (asCbx != null)
            {
                if (asCbx.Checked)
                {
                    foreach (var cbx in this.tryCutCheckBoxes)
                    {
                        if (cbx != asCbx)
                        {
                            cbx.Checked = false;
                        }
                    }
                }
            }
        }

        // Take data from form and store them.
        private void CopyFormOptionsToSettings()
        {
            // Rebuilt from scratch, so models whose path was cleared in the tree do not survive.
            this.options.SimulationModels.Clear();

            SimulationModel modelData = null;
            this.ReadNodes(this.Form.sptvSimProjWs.Nodes, ref modelData);

            int i = 0;

            // Models with no checked workstation are dropped; the index only advances when a model
            // is kept, because RemoveAt shifts the rest down, e.g. counts [2,0,1] become [2,1].
            while (i < this.options.SimulationModels.Count)
            {
                if (this.options.SimulationModels[i].WsList.Count > 0)
                {
                    i++;
                }
                else
                {
                    this.options.SimulationModels.RemoveAt(i);
                }
            }
        }

        // Recurse method for CopyFormOptionsToSettings.
        private void ReadNodes(NodeCollection nodeColl, ref SimulationModel modelData, int lvl = 0)
        {
            // Walks one level of the tree, lvl being the depth from the root collection; modelData
            // is passed by ref so a model started by a path node is visible to its descendants and
            // cleared on the way back up.
            foreach (Node n in nodeColl)
            {
                // Path nodes are the groups and the optimizers root, recognized by the FileTextBox
                // they host.
                if (n.Cells[1].HostedControl != null && n.Cells[1].HostedControl.GetType().Equals(typeof(ElnoRa.FileTextBox)))
                {
                    string path = (n.Cells[1].HostedControl as ElnoRa.FileTextBox).Text.Trim();

                    if (path.Length > 0)
                    {
                        EntryType uType;

                        // With no current model, or one at this level or shallower, a new model
                        // starts; a current model deeper than this node is reused and re-pointed
                        // at it.
                        if (modelData == null)
                        {
                            uType = EntryType.New;
                        }
                        else if (modelData.Lvl > lvl)
                        {
                            uType = EntryType.Override;
                        }
                        else
                        {
                            uType = EntryType.New;
                        }

                        switch (uType)
                        {
                            case EntryType.New:
                                modelData = new SimulationModel();
                                this.options.SimulationModels.Add(modelData);
                                modelData.Lvl = lvl;
                                modelData.WsId = n.DataKey.ToInt32(-1);
                                modelData.ProjectPath = path;
                                break;
                            case EntryType.Override:
                                modelData.Lvl = lvl;
                                modelData.WsId = n.DataKey.ToInt32(-1);
                                modelData.ProjectPath = path;
                                break;
                        }
                    }

                    // Children are read even when the path is empty, in which case they inherit
                    // the model of the nearest ancestor that had a path.
                    if (n.HasChildNodes)
                    {
                        this.ReadNodes(n.Nodes, ref modelData, lvl + 1);
                    }
                }
                else if (n.CheckState == CheckState.Checked && modelData != null && n.DataKey.ToInt32(-1) > 0)
                {
                    // A checked workstation joins the current model only if one exists and its key
                    // is positive.
                    modelData.WsList.Add(n.DataKey.ToInt32(0));

                    if (n.Cells[1].HostedControl != null && n.Cells[1].HostedControl.GetType().Equals(typeof(CheckBoxX)))
                    {
                        var checkbox = n.Cells[1].HostedControl as CheckBoxX;
                        if (checkbox.CheckState == CheckState.Checked)
                        {
                            // Registered optimizer boxes set the single loading area; the others
                            // are try-cut flags, which may be several.
                            if (this.tryCutCheckBoxes.Contains(checkbox))
                            {
                                modelData.LoadingAreaWsId = n.DataKey.ToInt32(-1);
                            }
                            else
                            {
                                modelData.WsTryCutOnlyList.Add(n.DataKey.ToInt32(0));
                            }
                        }
                    }
                }
                else
                {
                    // Workstations with no current model, or not checked, are left unchecked, so a
                    // check mark outside any path is discarded.
                    n.CheckState = CheckState.Unchecked;
                }

                // After each node, a model at this level or deeper is ended, so siblings do not
                // inherit it; e.g. a root with Lvl 0 keeps its model for all descendants and drops
                // it once that root is done.
                if (modelData != null && modelData.Lvl >= lvl)
                {
                    modelData = null;
                }
            }
        }

        // Take data from stored option settings and initialize and initializes form.
        private void InitializeFormFieldsFromData()
        {
            // Ends with UpdateCommon, so read-only state is applied after the values are set.
            this.Form.ptbExePath.Text = this.options.ExePath;
            this.Form.chbDeleteFiles.Checked = this.options.DeleteFiles;
            this.Form.chbOptimizeFlag.Checked = this.options.Optimize;
            this.Form.chbSendProtectServer.Checked = this.options.SendProtectServerName;
            this.Form.chbExistingMEF.Checked = this.options.ExistingMef;
            this.Form.chbShowsPreview.Checked = this.options.ShowsPreview;
            this.Form.chbCheckLenghts.Checked = this.options.CheckLengths;
            this.Form.ptbTempFiles.Text = this.options.FilesPath;
            // true maps to 1 and false to 0; CopyFormFieldsToData reverses this.
            this.Form.rbpMode.Value = this.options.CurrentPathViewMode == true ? 1 : 0;
            this.UpdateCommon();
        }

        // Take data from form fields and store them in option settings.
        private void CopyFormFieldsToData()
        {
            this.options.ExePath = this.Form.ptbExePath.Text;
            this.options.DeleteFiles = this.Form.chbDeleteFiles.Checked;
            this.options.Optimize = this.Form.chbOptimizeFlag.Checked;
            this.options.SendProtectServerName = this.Form.chbSendProtectServer.Checked;
            this.options.ExistingMef = this.Form.chbExistingMEF.Checked;
            this.options.ShowsPreview = this.Form.chbShowsPreview.Checked;
            this.options.CheckLengths = this.Form.chbCheckLenghts.Checked;
            this.options.FilesPath = this.Form.ptbTempFiles.Text;
            // Any value other than 1 is saved as false.
            this.options.CurrentPathViewMode = this.Form.rbpMode.Value == 1;
        }

        // Restores stored simulation models into the tree cells.
        private void CopyModelsToCells()
        {
            // Models whose node is missing or hosts no path box are skipped silently.
            foreach (SimulationModel modelData in this.options.SimulationModels)
            {
                var node = this.FindNodeByWsId(this.Form.sptvSimProjWs.Nodes, modelData.WsId);
                if (node == null)
                {
                    continue;
                }

                if (node.Cells[1].HostedControl == null)
                {
                    continue;
                }

                if (!node.Cells[1].HostedControl.GetType().Equals(typeof(ElnoRa.FileTextBox)))
                {
                    continue;
                }

                (node.Cells[1].HostedControl as ElnoRa.FileTextBox).Text = modelData.ProjectPath;

                foreach (Int32 wsId in modelData.WsList)
                {
                    // Workstations are searched only inside the model node's subtree, and group
                    // nodes, having no check mark, are skipped.
                    var cellNode = this.FindNodeByWsId(node.Nodes, wsId);
                    if (cellNode == null)
                    {
                        continue;
                    }

                    if (!cellNode.CheckBoxVisible)
                    {
                        continue;
                    }

                    cellNode.CheckState = CheckState.Checked;

                    // A try-cut match checks its box and moves to the next workstation, skipping
                    // the loading-area test.
                    if (modelData.WsTryCutOnlyList != null && modelData.WsTryCutOnlyList.Count > 0)
                    {
                        if (modelData.WsTryCutOnlyList.Contains(wsId))
                        {
                            var checkbox = cellNode.Cells[1].HostedControl as CheckBoxX;
                            if (checkbox == null)
                            {
                                continue;
                            }

                            checkbox.CheckState = CheckState.Checked;
                            continue;
                        }
                    }

                    // Checking an optimizer box here raises CbxChecked, which unchecks any
                    // optimizer box checked earlier in this loop, including one restored for
                    // another model.
                    if (modelData.LoadingAreaWsId > 0)
                    {
                        if (modelData.LoadingAreaWsId == wsId)
                        {
                            var checkbox = cellNode.Cells[1].HostedControl as CheckBoxX;
                            if (checkbox != null)
                            {
                                checkbox.CheckState = CheckState.Checked;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the read-only state whenever the preview checkbox changes.
        /// </summary>
        private void chbShowsPreview_CheckedChanged(object sender, System.EventArgs e)
        {
            this.UpdateCommon();
        }
    }
}
