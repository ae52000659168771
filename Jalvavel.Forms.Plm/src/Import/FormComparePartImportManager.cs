/*
 * Drives a dialog that shows a PLM bill of materials (left tree) beside an imported one (right
 * tree) and lets the user accept imported parts before saving. CreeTreePLM fills the left tree
 * from a database reader. CreeTreeImport then moves each left node's attached import node into the
 * right tree, links each pair both ways, puts a copy button on parts marked Update and hides pairs
 * already synchronized. Accepting a part, one at a time or all at once, copies its right cells
 * onto the left node and marks both sides Synchronized. On OK, UpdatePart writes states and
 * materials into the part and part-tool tables and saves them; the material toggle, loaded from
 * and saved to configuration, decides how the material column is handled throughout.
 */
#region

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm;
using NormeLin.Plm.Import.Bridador_Assembly;
using NormeLin.Plm.Import.Bridador_Drawing;
using NormeLin.Plm.Import.Bridador_KeyAss;
using NormeLin.Plm.Import.Bridador_KeyAss_Guid;
using NormeLin.Plm.Import.Bridador_KeyAss_Item;
using NormeLin.Plm.Import.Bridador_KeyDwg;
using NormeLin.Plm.Import.Bridador_KeyDwg_Item;
using NormeLin.Plm.Import.Bridador_Part;
using NormeLin.Plm.Import.Bridador_PartTool;
using NormeLin.Plm.Import.Bridador_Project;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

#endregion

namespace Jalvavel.Forms.Plm.Import
{
    public sealed class FormComparePartImportManager :
        FormBaseDialogManager<FormComparePartImport>
    {
        #region Const

        /// <summary>
        /// CreateColumn pads a node to this many cells before appending its button cell, so the
        /// button lands at index 5 on a node that had five cells or fewer; a node with 3 cells gets
        /// 2 empty ones, then the button cell.
        /// </summary>
        public const int ColumnsCount = 5;

        private const string UpdateMaterialConfigKey = "FormComparePartImport-UpdateMaterial";

        #endregion

        /// <summary>
        /// Import number exposed through NoImport; -1 until a caller sets it. CreeTreePLM takes its
        /// import number as an argument rather than reading this field.
        /// </summary>
        private int noImport = -1;
        private Bridador_Project_Table bridadorProjectTable;
        private Bridador_Drawing_Table bridadorDrawingTable;
        private Bridador_Assembly_Table bridadorAssemblyTable;
        /// <summary>
        /// The part and part-tool tables are the only ones this class reads and saves, in
        /// UpdatePart, so the caller must set them before OK is pressed; the other tables are only
        /// held here for the caller.
        /// </summary>
        private Bridador_Part_Table bridadorPartTable;
        private Bridador_KeyDwg_Table bridadorKeyDwgTable;
        private Bridador_KeyAss_Table bridadorKeyAssTable;
        private Bridador_PartTool_Table bridadorPartToolTable;
        private Bridador_KeyAss_Item_Table bridadorKeyAssItemTable;
        private Bridador_KeyAss_Guid_Table bridadorKeyAssGuidTable;
        private Bridador_KeyDwg_Item_Table bridadorKeyDwgItemTable;
        /// <summary>
        /// Names of projects with accepted parts, filled by AddNode when Param.GestionRevision is
        /// on. The list is never created in this class, so the caller must assign it before any
        /// part is accepted in that mode.
        /// </summary>
        private List<string> bradavanProjectUpdate;
        /// <summary>
        /// When false, accepting a part leaves the material cell alone, the material column is
        /// greyed, and UpdatePart writes the PLM material id into the import rows. Loaded in the
        /// constructor from the ActivationImportMaterial setting and saved back on closing.
        /// </summary>
        private bool updateMaterial = true;
        #region Private Fields

        /// <summary>
        /// Position of the material column in the right tree, used as a cell index on both left and
        /// right nodes, so both trees must share that column order. It stays -1 if the column is
        /// not in the right tree.
        /// </summary>
        private readonly int indexLeftMaterial = -1;

        #endregion

        public Bridador_Project_Table BridadorProjectTable
        {
            get { return this.bridadorProjectTable; }
            set { this.bridadorProjectTable = value; }
        }

        public Bridador_Drawing_Table BridadorDrawingTable
        {
            get { return this.bridadorDrawingTable; }
            set { this.bridadorDrawingTable = value; }
        }

        public Bridador_Assembly_Table BridadorAssemblyTable
        {
            get { return this.bridadorAssemblyTable; }
            set { this.bridadorAssemblyTable = value; }
        }

        public Bridador_Part_Table BridadorPartTable
        {
            get { return this.bridadorPartTable; }
            set { this.bridadorPartTable = value; }
        }

        public Bridador_KeyDwg_Table BridadorKeyDwgTable
        {
            get { return this.bridadorKeyDwgTable; }
            set { this.bridadorKeyDwgTable = value; }
        }

        public Bridador_KeyAss_Table BridadorKeyAssTable
        {
            get { return this.bridadorKeyAssTable; }
            set { this.bridadorKeyAssTable = value; }
        }

        public Bridador_KeyAss_Item_Table BridadorKeyAssItemTable
        {
            get { return this.bridadorKeyAssItemTable; }
            set { this.bridadorKeyAssItemTable = value; }
        }

        public Bridador_KeyDwg_Item_Table BridadorKeyDwgItemTable
        {
            get { return this.bridadorKeyDwgItemTable; }
            set { this.bridadorKeyDwgItemTable = value; }
        }

        public Bridador_KeyAss_Guid_Table BridadorKeyAssGuidTable
        {
            get { return this.bridadorKeyAssGuidTable; }
            set { this.bridadorKeyAssGuidTable = value; }
        }

        public Bridador_PartTool_Table BridadorPartToolTable
        {
            get { return this.bridadorPartToolTable; }
            set { this.bridadorPartToolTable = value; }

        }

        public int NoImport
        {
            get { return this.noImport; }
            set { this.noImport = value; }
        }

        public List<string> BradavanProjectUpdate
        {
            get { return this.bradavanProjectUpdate; }
            set { this.bradavanProjectUpdate = value; }
        }

        public bool UpdateMaterial
        {
            get { return this.updateMaterial; }
            set { this.updateMaterial = value; }
        }

        public FormComparePartImportManager()
        {
            this.indexLeftMaterial = this.Form.compareControl1.AdvTreeRight.Columns.IndexOf(this.Form.columnRightMaterial);
            // The setting is read with true as the given default; bool.Parse accepts only True or
            // False text, so any other stored value makes the constructor throw.
            this.UpdateMaterial = bool.Parse(SpConfiguration.GetAttribute("ActivationImportMaterial", true.ToString(), true));
            this.Form.btnBarUpdateMaterial.Checked = this.UpdateMaterial;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Every handler attached here is detached in UnhandleEvents; BtnBarAddClick is not in
            // this list because CreateBtnCopy wires it to each copy button it creates.
            this.Form.btnOk.Click += this.BtnOkClick;
            this.Form.btnCancel.Click += this.BtnCancelClick;
            this.Form.btnBarUpdate.Click += this.BtnBarUpdateClick;
            this.Form.FormClosing += this.FrmCompareImportFormClosing;
            this.Form.KeyDown += this.FrmCompareImportKeyDown;
            this.Form.compareControl1.UpdateGraphics += this.CompareControlUpdateGraphics;
            this.Form.btnBarUpdateMaterial.CheckedChanged += this.BtnBarUpdateMaterialCheckedChanged;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.compareControl1.UpdateGraphics -= this.CompareControlUpdateGraphics;
            this.Form.btnCancel.Click -= this.BtnCancelClick;
            this.Form.btnOk.Click -= this.BtnOkClick;
            this.Form.btnBarUpdate.Click -= this.BtnBarUpdateClick;
            this.Form.FormClosing -= this.FrmCompareImportFormClosing;
            this.Form.KeyDown -= this.FrmCompareImportKeyDown;
            this.Form.btnBarUpdateMaterial.CheckedChanged -= this.BtnBarUpdateMaterialCheckedChanged;
        }

        public override void Load()
        {
            base.Load();
            this.Form.compareControl1.LoadControl();

            // Greying otherwise happens only when the toggle changes, so a dialog that opens with
            // the material toggle off greys the column here.
            if (!this.UpdateMaterial)
                this.UpdateColumnMaterial();

        }

        protected override void Trad()
        {
            base.Trad();

            this.Form.compareControl1.HeaderTextRight = Traduction.TradWord("Nomenclature Import");
            // The left header is set as fixed text, without going through Traduction like the
            // right one.
            this.Form.compareControl1.HeaderTextLeft = "Nomenclature PLM";

            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOk);
            try
            {

                // DialogResult is set only after UpdatePart returns; if it throws, the error is
                // shown and the dialog stays open without an OK result.
                if (this.Form.btnOk.Enabled)
                {
                    this.UpdatePart();
                    this.Form.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);
            try
            {
                // Escape calls RaiseClick on this button, so this check keeps a disabled Cancel
                // from closing the dialog that way.
                if (this.Form.btnCancel.Enabled)
                {
                    this.Form.DialogResult = DialogResult.Cancel;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void BtnBarUpdateClick(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnBarUpdate);
            // Accepting parts rewrites cells in both trees, so both are frozen during the walk;
            // EndUpdate sits after the catch so painting resumes even when an accept fails.
            this.Form.compareControl1.AdvTreeLeft.BeginUpdate();
            this.Form.compareControl1.AdvTreeRight.BeginUpdate();
            try
            {
                this.RecursivUpdateStateNode(this.Form.compareControl1.AdvTreeRight.Nodes);
                // After a bulk accept the material toggle is disabled, which keeps the material
                // choice under which the accepted cells were copied.
                this.Form.btnBarUpdateMaterial.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            this.Form.compareControl1.AdvTreeLeft.EndUpdate();
            this.Form.compareControl1.AdvTreeRight.EndUpdate();
        }

        private void BtnBarAddClick(object sender, EventArgs e)
        {
            // Acts on the right tree's selected node, not on the node hosting the clicked button;
            // with nothing selected AddNode throws and the message box shows the error.
            Log.WriteLogClickButton(sender as ButtonItem);
            try
            {
                // Ajoute le node sélectionné
                this.AddNode(this.Form.compareControl1.AdvTreeRight.SelectedNode as SpCompareNode);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        private void BtnBarUpdateMaterialCheckedChanged(object sender, EventArgs e)
        {
            // The field is set first because UpdateColumnMaterialNodePart reads it to choose
            // between greying and restoring.
            this.UpdateMaterial = this.Form.btnBarUpdateMaterial.Checked;
            this.UpdateColumnMaterial();
        }

        private void FrmCompareImportFormClosing(object sender, FormClosingEventArgs e)
        {
            SpConfiguration.SetAttribute("ActivationImportMaterial", this.UpdateMaterial.ToString(), true);
            // The setting is saved under the same key the constructor reads; dropping the style
            // cache lets the next pass start empty.
            this.colorStyleByMaterial = null;
        }

        private void FrmCompareImportKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Form.btnCancel.RaiseClick();
            }
        }

        private void CompareControlUpdateGraphics(object sender, UpdateGraphicsEventArgs e)
        {
            if (e.Node != null)
            {
                // Only part nodes get graphics: the part is loaded by the node ID and the first
                // row's Cam3DRowManager supplies them, while an empty table leaves the node
                // without graphics.
                if (e.Node.Level == Level.Part)
                {
                    Part_Table pt = null;
                    switch (e.Node.ID)
                    {
                        default:
                            pt = Part_Factory.GetById(e.Node.ID);
                            break;
                    }
                    if (pt != null && pt.Count > 0)
                    {
                        Part_Row pr = pt.GetFirst();
                        if (pr != null)
                            e.Node.Graphics = ((Cam3DRowManager)pr.GetManager(false)).Graphics;
                    }
                }
            }
        }

        /// <summary>
        /// Walks only two levels of the right tree, top-level projects and their direct children,
        /// casting every child to SpCompareNode, then saves the part and part-tool tables.
        /// </summary>
        private void UpdatePart()
        {
            // On récupère le Node de la première project 
            foreach (SpCompareNode nProject in this.Form.compareControl1.AdvTreeRight.Nodes)
            {
                // Project
                for (int j = 0; j < nProject.Nodes.Count; j++)
                {
                    SpCompareNode nPart = (SpCompareNode)nProject.Nodes[j];

                    string projectName = nProject.Text;
                    string partPlm = nPart.Text;

                    // Only parts that were accepted, or are still marked Update (the state the import gives a changed part), are written; other
                    // states leave their rows untouched.
                    if (nPart.StateNode == StateNode.Synchronized || nPart.StateNode == StateNode.Update)
                    {
                        // The row is looked up by the project and part node texts; when none
                        // matches, only the tool rows below can still be marked.
                        Bridador_Part_Row row = this.bridadorPartTable.FindPrimaryKey(projectName, partPlm);

                        // A part still in Update here was not accepted, since AddNode turns
                        // accepted parts Synchronized; its part row and every tool row with the
                        // same project and part name get BOO_ADD = 2.
                        if (nPart.StateNode == StateNode.Update)
                        {
                            if (row != null)
                                row.BOO_ADD = 2;

                            System.Data.DataRow[] lPt = this.bridadorPartToolTable.SelectDataRows(string.Format("PRO_NAME = '{0}' and PAR_NAME = '{1}'", StringFunctions.StringToRowFilter(projectName), StringFunctions.StringToRowFilter(partPlm)));

                            for (int iPt = 0; iPt < lPt.Length; iPt++)
                                lPt[iPt]["BOO_ADD"] = 2;
                        }

                        if (row != null)
                        {
                            // NodeAttached of a right part is its PLM node, so this reads the PLM
                            // material cell's Tag. With the material toggle off, that Tag becomes
                            // the row's MAT_ID, but only when it holds an int.
                            object material = nPart.NodeAttached.Cells[this.indexLeftMaterial].Tag;
                            if (!this.UpdateMaterial)
                            {
                                if (material != null)
                                    if (material is int)
                                        row.MAT_ID = material;
                            }
                        }
                    }
                }
            }

            // Both tables are saved once, after every part is visited, whether or not any row
            // changed.
            Bridador_Part_Factory.Save(this.bridadorPartTable);
            Bridador_PartTool_Factory.Save(this.bridadorPartToolTable);
        }

        /// <summary>
        /// Accepts one imported part: node is the right-tree node and its NodeAttached is the PLM
        /// node that receives the copied cells.
        /// </summary>
        private void AddNode(SpCompareNode node)
        {
            if (node == null)
                throw new ArgumentNullException("node");

            // The node is marked Synchronized on both sides before copying, so RemoveNotUsedItemAfterUpdate
            // treats the pair as settled.
            node.Tag = null;
            node.StateNode = StateNode.Synchronized;
            node.NodeAttached.StateNode = StateNode.Synchronized;
            this.CopyNodeRightToLeft(node.NodeAttached, node);

            // Clearing the hosted item removes the copy button from that part, so the same button
            // cannot accept it again.
            if (node.Cells["CHOOSE_NODE"] != null)
                node.Cells["CHOOSE_NODE"].HostedItem = null;

            // Each project name goes into the list at most once, and only when
            // Param.GestionRevision is on.
            if (Param.GestionRevision && this.bradavanProjectUpdate.IndexOf(node.Parent.Text) < 0)
                this.bradavanProjectUpdate.Add(node.Parent.Text);
        }
        /// <summary>
        /// Copies every cell of right onto left by index, first adding any cells left lacks with
        /// the same names; with 4 left cells and 6 right ones, cells 4 and 5 are appended before
        /// copying. Graphics are copied last.
        /// </summary>
        private void CopyNodeRightToLeft(SpCompareNode left, SpCompareNode right)
        {

            if (left == null)
            {
                throw new ArgumentNullException("sourceChild");
            }
            if (right == null)
            {
                throw new ArgumentNullException("sourceParent");
            }

            // True when right lives in the right tree, as it does for calls from AddNode; the
            // trees are compared by name, not by reference.
            bool isRight = right.TreeControl.Name == this.Form.compareControl1.AdvTreeRight.Name;

            int i = 0;
            while (i < right.Cells.Count)
            {
                if (left.Cells.Count < (i + 1))
                {
                    Cell c = new Cell();
                    c.Name = right.Cells[i].Name;
                    left.Cells.Insert(i, c);
                }

                // With the material toggle off, the material cell is skipped, so the PLM side
                // keeps its own material text and style.
                if (!(i == this.indexLeftMaterial && !this.UpdateMaterial))
                {
                    left.Cells[i].Text = right.Cells[i].Text;

                    // Copying from the import tree resets both cells to their own tree's default
                    // node style, clearing the comparison colouring; otherwise the source cell's
                    // style is carried over.
                    if (isRight)
                    {
                        right.Cells[i].StyleNormal = right.TreeControl.NodeStyle;
                        left.Cells[i].StyleNormal = left.TreeControl.NodeStyle;
                    }
                    else
                        left.Cells[i].StyleNormal = right.Cells[i].StyleNormal;
                }

                i++;
            }

            left.Graphics = right.Graphics;
        }

        /// <summary>
        /// Used for parts marked Update: CreateColumn adds the button cell, and the button is wired
        /// to BtnBarAddClick.
        /// </summary>
        private void CreateBtnCopy(SpCompareNode node)
        {
            if (node == null)
                throw new ArgumentNullException("node");

            ButtonItem btn = CreateColumn(node);
            btn.Symbol = "59688";
            btn.Tooltip = Traduction.TradWord("Importer le node sélectionné");
            btn.Click += this.BtnBarAddClick;
        }

        /// <summary>
        /// Walks every level, but only nodes at Part level that are marked Update are added.
        /// </summary>
        private void RecursivUpdateStateNode(NodeCollection nodes)
        {
            // AddNode changes states, cells and buttons but never removes nodes, so indexing the
            // collection while accepting stays valid; children are walked whatever the node's own
            // state.
            for (int i = 0; i < nodes.Count; i++)
            {
                // NodeCollection is of type 'Node' not 'SpCompareNode'
                SpCompareNode currentNode = nodes[i] as SpCompareNode;
                if (currentNode != null)
                    if (currentNode.StateNode == StateNode.Update && currentNode.Level == Level.Part)
                        this.AddNode(currentNode);

                this.RecursivUpdateStateNode(currentNode.Nodes);
            }
        }

        /// <summary>
        /// Permet de coloré les colonnes Materiel 
        /// </summary>
        private void UpdateColumnMaterial()
        {
            // Only the right tree's part nodes, two levels down, are restyled, and each root node
            // is expected to be an SpCompareNode.
            this.Form.compareControl1.AdvTreeRight.BeginUpdate();

            try
            {
                for (int i = 0; i < this.Form.compareControl1.AdvTreeRight.Nodes.Count; i++)
                {
                    SpCompareNode nProject = this.Form.compareControl1.AdvTreeRight.Nodes[i] as SpCompareNode;

                    for (int j = 0; j < nProject.Nodes.Count; j++)
                    {
                        SpCompareNode nPart = (SpCompareNode)nProject.Nodes[j];
                        this.UpdateColumnMaterialNodePart(nPart);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }

            this.Form.compareControl1.AdvTreeRight.EndUpdate();


        }

        /// <summary>
        /// Created on first use and dropped when the form closes.
        /// </summary>
        private Dictionary<int, ElementStyle> colorStyleByMaterial;
        /// <summary>
        /// Maps a part's node ID to the material cell style it had before greying, so toggling back
        /// restores it: part 42 with style S, greyed, gets cache[42] = S, and re-enabling puts S
        /// back. A part with no cached entry is left as it is.
        /// </summary>
        private void UpdateColumnMaterialNodePart(SpCompareNode node)
        {
            if (this.colorStyleByMaterial == null)
                this.colorStyleByMaterial = new Dictionary<int, ElementStyle>();

            if (!this.UpdateMaterial)
            {
                this.colorStyleByMaterial[node.ID] = node.Cells[this.indexLeftMaterial].StyleNormal;
                node.Cells[this.indexLeftMaterial].StyleNormal = NodeElementStyle.ElementStyleDisabled;
                return;
            }

            if (this.colorStyleByMaterial.ContainsKey(node.ID))
                node.Cells[this.indexLeftMaterial].StyleNormal = this.colorStyleByMaterial[node.ID];
        }

        #region Public Methods

        public SpCompareNode GetNodePLM(string projectName, string partName)
        {
            // Searches the left (PLM) tree; a blank part name returns the project node itself, and
            // a missing project returns null.
            return FormComparePartImportManager.GetPLMNode(this.Form.compareControl1.AdvTreeLeft, projectName, partName);
        }

        public List<SpCompareNode> GetNodePLMList(string projectName, string partName, Level level)
        {
            // Searches the left (PLM) tree; GetPLMNodeList decides how empty names widen the
            // search.
            return FormComparePartImportManager.GetPLMNodeList(this.Form.compareControl1.AdvTreeLeft, projectName, partName, level);
        }

        /// <summary>
        /// Builds the PLM tree from rows that must arrive grouped by PRO_ID and then PAR_ID: a node
        /// is made only when the ID differs from the previous row's, so several rows of one part
        /// give one part node, and a project seen again later would get a second node.
        /// </summary>
        public void CreeTreePLM(int iNoImport)
        {
            SpCompareNode nPartPlm = null;
            SpCompareNode nodeProject = null;
            // One converter is reused for every part; its unit is switched per part from UNI_ID
            // before weight and length are formatted.
            ValvoNia.Base.Tools.UnitConverter localOtherUnitConverter = new ValvoNia.Base.Tools.UnitConverter(2, ValvoNia.Base.Enums.DecimalSeparator.Comma, ValvoNia.Base.Enums.Unite.Millimetre, ValvoNia.Base.Enums.MeasurementType.None);

            this.Form.compareControl1.AdvTreeLeft.BeginUpdate();
            using (System.Data.Common.DbDataReader rProjectPartComponent = Project_Factory.GetProjectPartComponentForImport(Convert.ToInt32(iNoImport)))
            {
                while (rProjectPartComponent.Read())
                {
                    if ((nodeProject == null) || (nodeProject.ID != Convert.ToInt32(rProjectPartComponent["PRO_ID"])))
                    {
                        nodeProject = new SpCompareNode(rProjectPartComponent["PRO_NAME"].ToString(), Convert.ToInt32(rProjectPartComponent["PRO_ID"]), ValvoNia.Base.Enums.Level.Project, false);
                        this.Form.compareControl1.AdvTreeLeft.Nodes.Add(nodeProject);
                        // Forgetting the last part makes the first part of the new project get its
                        // own node even if its PAR_ID equals that of the previous project's last
                        // part.
                        nPartPlm = null;
                    }
                    // Rows with a null PAR_ID add only the project node. Part rows must hold
                    // non-null UNI_ID, weight and length, since Convert throws on DBNull.
                    if (rProjectPartComponent["PAR_ID"] != System.DBNull.Value && ((nPartPlm == null) || (nPartPlm.ID != Convert.ToInt32(rProjectPartComponent["PAR_ID"]))))
                    {
                        nPartPlm = new SpCompareNode(rProjectPartComponent["PAR_NAME"].ToString(),
                            Convert.ToInt32(rProjectPartComponent["PAR_ID"]),
                            ValvoNia.Base.Enums.Level.Part, false);

                        localOtherUnitConverter.SP_Unite = (Unite)Convert.ToInt32(rProjectPartComponent["UNI_ID"]);
                        nPartPlm.CreateStringCell("MAT_ID", rProjectPartComponent["MAT_NAME"].ToString(), null);
                        nPartPlm.CreateStringCellConvert("PAR_WEIGHT", Convert.ToDouble(rProjectPartComponent["PAR_WEIGHT"]), localOtherUnitConverter);
                        nPartPlm.CreateStringCellConvert("PAR_LENGTH", Convert.ToDouble(rProjectPartComponent["PAR_LENGTH"]), localOtherUnitConverter);

                        nPartPlm.CreateStringCell("FGD_BILLED_NAME", rProjectPartComponent["FGD_BILLED_NAME"].ToString(), rProjectPartComponent["FGD_BILLED_REVDATE"]);
                        nodeProject.Nodes.Add(nPartPlm);
                    }
                }
            }
            // Sorting runs once, after all nodes are added and while updates are still suspended.
            this.Form.compareControl1.AdvTreeLeft.Nodes.Sort();
            this.Form.compareControl1.AdvTreeLeft.EndUpdate();
        }

        /// <summary>
        /// Builds the right tree from the import nodes already attached to the left nodes and
        /// returns whether any part is marked Update. Pairs are linked both ways, so NodeAttached
        /// on either side leads to the other.
        /// </summary>
        public bool CreeTreeImport()
        {
            bool hasProjectToUpdate = false;
            this.Form.compareControl1.AdvTreeRight.BeginUpdate();
            // Left nodes with no import counterpart are collected here and removed only after the
            // loops, since removing them while foreach enumerates nLeft.Nodes would break the
            // enumeration.
            Dictionary<Node, NodeCollection> bradavanNode = new Dictionary<Node, NodeCollection>();
            for (int i = 0; i < this.Form.compareControl1.AdvTreeLeft.Nodes.Count; i++)
            {
                SpCompareNode nLeft = this.Form.compareControl1.AdvTreeLeft.Nodes[i] as SpCompareNode;
                if (nLeft != null && nLeft.NodeAttached != null)
                {
                    SpCompareNode nRight = nLeft.NodeAttached;
                    // Import projects are added in the left tree's order, so both trees list
                    // projects the same way.
                    this.Form.compareControl1.AdvTreeRight.Nodes.Add(nRight);
                    nRight.NodeAttached = nLeft;

                    foreach (Node itemLeft in nLeft.Nodes)
                    {
                        SpCompareNode nItemLeft = itemLeft as SpCompareNode;
                        if (nItemLeft != null && nItemLeft.NodeAttached != null)
                        {
                            SpCompareNode nItemRight = nItemLeft.NodeAttached;

                            nLeft.NodeAttached.Nodes.Add(nItemRight);
                            nItemRight.NodeAttached = nItemLeft;
                            // Only parts marked Update get the copy button, and only they make the
                            // method return true.
                            if (nItemRight.StateNode == StateNode.Update)
                            {
                                hasProjectToUpdate = true;
                                this.CreateBtnCopy(nItemRight);
                            }

                            nItemRight.TestNode();
                        }
                        else
                            bradavanNode.Add(itemLeft, nLeft.Nodes);
                    }
                }
                else
                    bradavanNode.Add(this.Form.compareControl1.AdvTreeLeft.Nodes[i], this.Form.compareControl1.AdvTreeLeft.Nodes);
            }

            // Each key is a left node with no counterpart and each value the collection it sits
            // in.
            foreach (var item in bradavanNode)
                item.Value.Remove(item.Key);

            // Then every pair that is Synchronized on both sides is hidden.
            RemoveNotUsedItemAfterUpdate(this.Form.compareControl1.AdvTreeLeft.Nodes);

            this.Form.compareControl1.AdvTreeRight.EndUpdate();

            return hasProjectToUpdate;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Matches by node text: the project among the root nodes, then, unless partName is blank
        /// after trimming, the part among that project's children.
        /// </summary>
        private static SpCompareNode GetPLMNode(AdvTree tree, string projectName, string partName)
        {
            SpCompareNode node = Jalvavel.Forms.Base.CompareControl.GetNodeByText(tree.Nodes, projectName);
            if (node != null)
                if (partName.Trim() != string.Empty)
                    node = Jalvavel.Forms.Base.CompareControl.GetNodeByText(node.Nodes, partName);

            return node;
        }
        /// <summary>
        /// Pads the node to ColumnsCount cells, then appends a cell named CHOOSE_NODE hosting a new
        /// button, which is returned for the caller to finish; the button name combines the node's
        /// level and text.
        /// </summary>
        private static ButtonItem CreateColumn(SpCompareNode node)
        {
            while (node.Cells.Count < ColumnsCount)
            {
                Cell c = new Cell();
                node.Cells.Add(c);
            }

            ButtonItem btn = new ButtonItem();

            btn.Style = eDotNetBarStyle.OfficeMobile2014;
            btn.ColorTable = eButtonColor.OrangeWithBackground;
            btn.FixedSize = new System.Drawing.Size(26, 14);
            btn.Name = string.Format("Col_{0}_{1}", node.Level, node.Text);

            Cell cell = new Cell();
            cell.HostedItem = btn;
            cell.Name = "CHOOSE_NODE";

            btn.SymbolSize = 12;

            node.Cells.Add(cell);

            return btn;
        }
        /// <summary>
        /// Returns project or part nodes of tree. An empty projectName takes every root node and an
        /// empty partName every child of the chosen projects; ("", "P1", Part) returns the child
        /// named P1 of each project that has one. Only string.Empty counts as empty here, whereas
        /// GetPLMNode trims. Any other level throws ArgumentOutOfRangeException.
        /// </summary>
        private static List<SpCompareNode> GetPLMNodeList(AdvTree tree, string projectName, string partName, ValvoNia.Base.Enums.Level level)
        {
            if (tree == null)
            {
                throw new ArgumentNullException("tree");
            }

            if (level == Level.Project || level == Level.Part)
            {
                SpCompareNode sourceChild = null;

                List<SpCompareNode> bradavanNodeParent = new List<SpCompareNode>();
                List<SpCompareNode> bradavanNode = new List<SpCompareNode>();

                if (projectName != string.Empty)
                {
                    sourceChild = Jalvavel.Forms.Base.CompareControl.GetNodeByText(tree.Nodes, projectName);
                    if (sourceChild != null)
                        bradavanNodeParent.Add(sourceChild);
                }
                else
                {
                    foreach (SpCompareNode node in tree.Nodes)
                        bradavanNodeParent.Add(node);
                }

                foreach (SpCompareNode node in bradavanNodeParent)
                {
                    if (level == Level.Project)
                        bradavanNode.Add(node);
                    else
                    {
                        if (partName != string.Empty)
                        {
                            sourceChild = Jalvavel.Forms.Base.CompareControl.GetNodeByText(node.Nodes, partName);
                            if (sourceChild != null)
                                bradavanNode.Add(sourceChild);
                        }
                        else
                        {
                            foreach (SpCompareNode partNode in node.Nodes)
                            {
                                bradavanNode.Add(partNode);
                            }
                        }
                    }
                }


                return bradavanNode;
            }
            throw new ArgumentOutOfRangeException("level");
        }
        /// <summary>
        /// Hides each node that is Synchronized and whose attached node is Synchronized too, hiding
        /// that counterpart as well. A hidden node's children are not visited, as they are hidden
        /// with it; visible nodes are walked down.
        /// </summary>
        private static void RemoveNotUsedItemAfterUpdate(NodeCollection nodes)
        {
            if (nodes == null)
            {
                throw new ArgumentNullException("nodes");
            }

            for (int i = 0; i < nodes.Count; i++)
            {
                // NodeCollection is of type 'Node' not 'SpCompareNode'
                SpCompareNode currentNode = nodes[i] as SpCompareNode;

                if (currentNode != null)
                {
                    if (currentNode.StateNode == StateNode.Synchronized)
                    {
                        if (currentNode.NodeAttached != null)
                            if (currentNode.NodeAttached.StateNode == StateNode.Synchronized)
                            {
                                currentNode.Visible = false;
                                currentNode.NodeAttached.Visible = false;
                            }
                    }

                    if (currentNode.Visible)
                        RemoveNotUsedItemAfterUpdate(currentNode.Nodes);
                }
            }
        }


        #endregion Private Methods
    }
}
