/*
 * Shows the function-family table as an editable multi-column tree. LoadTree fetches the table on
 * a worker task when none was assigned, then FillTree builds the nodes on the UI thread and nests
 * each row under the node whose key equals its FAM_PID. Edits, inserts, deletions and
 * drag-and-drop all write back into the same Funct_Fam_Table rows that the nodes wrap, while
 * _nameDuplicator tracks the names in use so new families get unique default names. System nodes
 * are styled apart, keep only their name editable, and can neither be dragged nor receive drops.
 * Tab and Shift+Tab move the open cell editor across cells and nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Funct_Fam;
using ZalneBex;
using ZalneBex.Enums;
using AdvTree = DevComponents.AdvTree;

namespace ElnoRa.Data.StockProducts
{
    public class TvFunctFamilies : SpTreeView
    {
        #region Attributes

        /// <summary>
        /// Backing store for the rows shown. CreateTableIfNeeded fills it from
        /// Funct_Fam_Factory.GetAll only while it is still null, so a table assigned through
        /// FunctFamTable before LoadTree is used as it is.
        /// </summary>
        Funct_Fam_Table _functFamTable;
        /// <summary>
        /// Holds the names declared by FillTree and released by RemoveSelectedNodes, so
        /// AddFamilyNode can ask it for a default name that is not already taken.
        /// </summary>
        NameDuplicator _nameDuplicator = new NameDuplicator(DuplicateMode.Index);

        private System.ComponentModel.IContainer components;
        internal DevComponents.AdvTree.ColumnHeader chSys;
        internal DevComponents.AdvTree.ColumnHeader chName;
        internal DevComponents.AdvTree.ColumnHeader chSpec1;
        internal DevComponents.AdvTree.ColumnHeader chDescription;
        internal DevComponents.AdvTree.ColumnHeader chSpec2;
        internal DevComponents.AdvTree.ColumnHeader chSpec3;
        internal DevComponents.AdvTree.ColumnHeader chSpec4;
        internal DevComponents.AdvTree.ColumnHeader chSpec5;
        internal DevComponents.DotNetBar.ElementStyle elementStyleParentNode;
        internal DevComponents.DotNetBar.ElementStyle elementStyleStd;
        internal DevComponents.DotNetBar.ElementStyle elementStyleSystem;
        internal System.Windows.Forms.ImageList ilFamilies;
        internal DevComponents.AdvTree.ColumnHeader chIncrease;

        /// <summary>
        /// Cell whose editor is open. BeforeCellEdit and AfterCellEditComplete set it;
        /// CellUnselected and NavigateEditingCell clear it. ProcessCmdKey reads it to decide
        /// whether a Tab belongs to an editor.
        /// </summary>
        internal FunctFamCell CurrentEditingCell { get; set; }
        public Funct_Fam_Table FunctFamTable { get => _functFamTable; set => _functFamTable = value; }
        /// <summary>
        /// Getting casts the selected node, so a FunctFamNode must be selected. Setting selects the
        /// node that FindNodeByDataKey returns for the row and leaves the selection unchanged when
        /// no node matches.
        /// </summary>
        public Funct_Fam_Row SelectedFunctFamRow
        {
            get => ((FunctFamNode)SelectedNode).Row;
            set
            {
                DevComponents.AdvTree.Node node = FindNodeByDataKey(value);
                if (node != null)
                    SelectedNode = node;
            }
        }

        #endregion

        public TvFunctFamilies()
        {
            InitializeComponent();

            SetStyle(System.Windows.Forms.ControlStyles.UserPaint | System.Windows.Forms.ControlStyles.SupportsTransparentBackColor | System.Windows.Forms.ControlStyles.AllPaintingInWmPaint | System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            // Name, description and increase inputs are capped at 31 characters, and the five
            // specific columns at 250.
            chName.MaxInputLength = 31;
            chDescription.MaxInputLength = 31;
            chSpec1.MaxInputLength = 250;
            chSpec2.MaxInputLength = 250;
            chSpec3.MaxInputLength = 250;
            chSpec4.MaxInputLength = 250;
            chSpec5.MaxInputLength = 250;
            chIncrease.MaxInputLength = 31;
            // The tree starts with no nodes; they come later from LoadTree or AddFamilyNode.
            Nodes.Clear();
            AddEvents();
        }

        #region Private Methods

        void AddEvents()
        {
            MouseClick += new MouseEventHandler(TvFunctFamilies_MouseClick);
            BeforeCellEdit += new CellEditEventHandler(TvFunctFamilies_BeforeCellEdit);
            CellUnselected += new AdvTree.AdvTreeCellEventHandler(TvFunctFamilies_CellUnselected);
            AfterNodeInsert += new AdvTree.TreeNodeCollectionEventHandler(TvFunctFamilies_AfterNodeInsert);
            AfterCellEditComplete += new CellEditEventHandler(TvFunctFamilies_AfterCellEditComplete);
            AfterNodeDrop += new TreeDragDropEventHandler(TvFunctFamilies_AfterNodeDrop);
            NodeDragFeedback += new TreeDragFeedbackEventHander(TvFunctFamilies_NodeDragFeedback);
        }

        /// <summary>
        /// Detaches the same seven handlers that AddEvents attaches. Removing a freshly built
        /// delegate works because delegate equality compares target and method.
        /// </summary>
        void RemoveEvents()
        {
            MouseClick -= new MouseEventHandler(TvFunctFamilies_MouseClick);
            BeforeCellEdit -= new CellEditEventHandler(TvFunctFamilies_BeforeCellEdit);
            CellUnselected -= new AdvTree.AdvTreeCellEventHandler(TvFunctFamilies_CellUnselected);
            AfterNodeInsert -= new AdvTree.TreeNodeCollectionEventHandler(TvFunctFamilies_AfterNodeInsert);
            AfterCellEditComplete -= new CellEditEventHandler(TvFunctFamilies_AfterCellEditComplete);
            AfterNodeDrop -= new TreeDragDropEventHandler(TvFunctFamilies_AfterNodeDrop);
            NodeDragFeedback -= new TreeDragFeedbackEventHander(TvFunctFamilies_NodeDragFeedback);
        }

        /// <summary>
        /// Finds the cell before or after CurrentEditingCell and opens its editor. It returns true
        /// when a cell was found, so ProcessCmdKey reports the Tab as handled; false lets the key
        /// fall through. Inside one node it steps one cell. Before the first cell it goes to the
        /// last cell of the previous sibling, or of that sibling's last child, or else of the
        /// parent. Past the last cell it goes to the first child, then the next sibling, then the
        /// parent's next sibling.
        /// </summary>
        bool NavigateEditingCell(bool previous)
        {
            Cell nextCellEditing = null;
            Int32 nextIndex = CurrentEditingCell.Index + (previous ? -1 : 1);

            // On cherche la ligne et l'index prochains

            // Cas 1 : le prochain index est toujours dans le même noeud
            if (nextIndex >= 0 && nextIndex < CurrentEditingCell.Parent.Cells.Count)
                nextCellEditing = CurrentEditingCell.Parent.Cells[nextIndex];

            // Cas 2 : le prochain index est dans un noeud différent
            else if (nextIndex < 0)
            {
                if (CurrentEditingCell.Parent.PrevNode != null)
                {
                    if (CurrentEditingCell.Parent.PrevNode.HasChildNodes)
                    {
                        // Example: if the previous sibling has three children with nine cells
                        // each, this picks the third child's cell at index 8.
                        nextIndex = CurrentEditingCell.Parent.PrevNode.Nodes[CurrentEditingCell.Parent.PrevNode.Nodes.Count - 1].Cells.Count - 1;
                        nextCellEditing = CurrentEditingCell.Parent.PrevNode.Nodes[CurrentEditingCell.Parent.PrevNode.Nodes.Count - 1].Cells[nextIndex];
                    }
                    else
                    {
                        nextIndex = CurrentEditingCell.Parent.PrevNode.Cells.Count - 1;
                        nextCellEditing = CurrentEditingCell.Parent.PrevNode.Cells[nextIndex];
                    }
                }
                else if (CurrentEditingCell.Parent.Parent != null)
                {
                    nextIndex = CurrentEditingCell.Parent.Parent.Cells.Count - 1;
                    nextCellEditing = CurrentEditingCell.Parent.Parent.Cells[nextIndex];
                }
            }
            else if (nextIndex >= CurrentEditingCell.Parent.Cells.Count)
            {
                if (CurrentEditingCell.Parent.HasChildNodes)
                {
                    nextIndex = 0;
                    // nextIndex is 0 here, so this reads the first cell of the first child.
                    nextCellEditing = CurrentEditingCell.Parent.Nodes[nextIndex].Cells[nextIndex];
                }
                else if (CurrentEditingCell.Parent.NextNode != null)
                {
                    nextIndex = 0;
                    nextCellEditing = CurrentEditingCell.Parent.NextNode.Cells[nextIndex];
                }
                else if (CurrentEditingCell.Parent.Parent != null && CurrentEditingCell.Parent.Parent.NextNode != null)
                {
                    nextIndex = 0;
                    nextCellEditing = CurrentEditingCell.Parent.Parent.NextNode.Cells[nextIndex];
                }
            }

            if (nextCellEditing != null)
            {
                // Cleared before the next editor is requested, so the old cell does not linger if
                // that editor fails to open.
                CurrentEditingCell = null;
                nextCellEditing.Parent.SelectedCell = nextCellEditing;
                nextCellEditing.Parent.BeginEdit(nextIndex);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Styles a node and then each ancestor up to the root, because adding or moving a child
        /// can turn a leaf into a parent. Root nodes and nodes with children get the parent style.
        /// Other nodes have their style reset and their image key cleared. A system node then gets
        /// the system style on top. A node that is not a FunctFamNode ends the walk.
        /// </summary>
        void OnStyleNode(AdvTree.Node node)
        {
            if (!(node is FunctFamNode))
                return;

            FunctFamNode functFamNode = (FunctFamNode)node;

            if (node.HasChildNodes || node.Parent == null)
                node.Style.ApplyStyle(elementStyleParentNode);
            else
            {
                node.Style.Reset();
                node.ImageKey = null;
            }

            if (functFamNode.IsSystem())
                node.Style.ApplyStyle(elementStyleSystem);

            if (node.Parent != null)
                OnStyleNode(node.Parent);
        }

        /// <summary>
        /// Restyles the inserted node and, through OnStyleNode, its ancestors.
        /// </summary>
        void TvFunctFamilies_AfterNodeInsert(object sender, TreeNodeCollectionEventArgs e)
        {
            OnStyleNode(e.Node);
        }

        /// <summary>
        /// Once the editor has closed, pushes the edited value into the row through
        /// UpdateRowProperty.
        /// </summary>
        void TvFunctFamilies_AfterCellEditComplete(object sender, CellEditEventArgs e)
        {
            Console.WriteLine("TvFunctFamilies_AfterCellEditComplete");
            CurrentEditingCell = (FunctFamCell)e.Cell;
            if (CurrentEditingCell != null)
                CurrentEditingCell.UpdateRowProperty();
        }

        /// <summary>
        /// On a system node only the FAM_NAME cell may be edited. Any other cell is cancelled, and
        /// CurrentEditingCell is left as it was.
        /// </summary>
        void TvFunctFamilies_BeforeCellEdit(object sender, CellEditEventArgs e)
        {
            if (((FunctFamNode)e.Cell.Parent).IsSystem() && ((FunctFamCell)e.Cell).PropertyName != "FAM_NAME")
            {
                e.Cancel = true;
                return;
            }

            CurrentEditingCell = (FunctFamCell)e.Cell;
        }

        /// <summary>
        /// Clearing here keeps ProcessCmdKey from treating Tab as editor navigation once the cell
        /// has lost its selection.
        /// </summary>
        void TvFunctFamilies_CellUnselected(object sender, AdvTreeCellEventArgs e) 
            => CurrentEditingCell = null;

        /// <summary>
        /// Mirrors a drop into the data. A node dropped under a parent takes that parent's FAM_ID
        /// as its FAM_PID, and the parent is expanded to show it. A node dropped at the root gets a
        /// null FAM_PID. The old parent is restyled as well, since it may have lost its last child.
        /// </summary>
        void TvFunctFamilies_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            FunctFamNode newParentNode = (FunctFamNode)e.NewParentNode;
            FunctFamNode node = (FunctFamNode)e.Node;

            if (newParentNode != null)
            {
                node.Row.FAM_PID = newParentNode.Row.FAM_ID.ToInt32();
                OnStyleNode(node);
                if (!newParentNode.Expanded)
                    newParentNode.Expand();
            }
            else
                node.Row.FAM_PID = null;

            if (e.OldParentNode != null)
                OnStyleNode(e.OldParentNode);
            
        }

        /// <summary>
        /// Refuses the drop when either the dragged node or the target parent is a system node. A
        /// null parent, meaning a drop at the root, does not block it.
        /// </summary>
        void TvFunctFamilies_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            bool allowDrop = true;
            FunctFamNode dragNode = (FunctFamNode)e.DragNode;
            FunctFamNode parentNode = (FunctFamNode)e.ParentNode;

            if (dragNode != null)
            {
                if (dragNode.IsSystem())
                    allowDrop = false;
            }
            if (parentNode != null)
            {
                if (parentNode.IsSystem())
                    allowDrop = false;
            }

            e.AllowDrop = allowDrop;
        }

        /// <summary>
        /// A left click on empty space, where GetNodeAt finds no node, clears the selection so
        /// RemoveSelectedNodes has nothing to delete.
        /// </summary>
        void TvFunctFamilies_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                DevComponents.AdvTree.Node node = GetNodeAt(e.X, e.Y);
                if (node == null)
                    SelectedNodes.Clear();
            }
        }

        /// <summary>
        /// Runs on the worker task that LoadTree starts; it touches only the field and no controls.
        /// </summary>
        void CreateTableIfNeeded()
        {
            if (_functFamTable == null)
                _functFamTable = Funct_Fam_Factory.GetAll();
        }

        /// <summary>
        /// Builds nodes in table order. A row goes under the node found by its FAM_PID, or at the
        /// root when FAM_PID is null, DBNull or not yet in the tree, so a parent row must come
        /// before its children for them to nest. Each parent is expanded as it receives a child,
        /// and each row's name is declared to _nameDuplicator. Any error shows a message box, and
        /// the wait animation is switched off in every case.
        /// </summary>
        void FillTree()
        {
            AdvTree.Node node;

            try
            {
                if (Nodes.Count > 0)
                    Nodes.Clear();

                if (_functFamTable != null)
                {
                    foreach (Funct_Fam_Row row in _functFamTable)
                    {
                        node = null;
                        FunctFamNode newNode = new FunctFamNode(row, null);
                        if (!row.FAM_PID.IsNullOrDbNull())
                            node = FindNodeByDataKey(row.FAM_PID.ToInt32());

                        if (node == null)
                            Nodes.Add(newNode);
                        else
                        {
                            node.Nodes.Add(newNode);
                            if (!node.Expanded)
                                node.Expand(eTreeAction.Expand);
                        }

                        _nameDuplicator.DeclareFileName(row.FAM_NAME.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex.Message, Traduction.TradWord("NOMENCLATURES"), SP_Message_Image.Error);
            }
            finally { EnableWaitAnim = false; }
        }

        #endregion

        #region Public methods

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // When a cell editor is open, focus sits on the editor, not on the tree, so !Focused
            // plus a current cell means the key arrived from an editor. Only Tab and Shift+Tab
            // move the edit; Shift+Tab goes back, Tab goes forward.
            if (!Focused && CellEdit && CurrentEditingCell != null && (keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift)))
            {
                if (keyData == (Keys.Tab | Keys.Shift))
                    return NavigateEditingCell(true);
                else
                    return NavigateEditingCell(false);
            }

            // Any other key, or a Tab while no editor is open, gets the base handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Adds a new row under the selected node, or at the root when nothing is selected, and
        /// opens its name cell for editing. An edit open on the selected node is ended first. The
        /// row is built against the table's underlying table and gets the parent's FAM_ID as
        /// FAM_PID and a unique default name. It is registered with NewRow before its node is
        /// added.
        /// </summary>
        public void AddFamilyNode()
        {
            Funct_Fam_Row newRow;
            Int32? parentId = null;
            FunctFamNode parentNode = null;

            if (SelectedNode != null)
            {
                if (SelectedNode.IsEditing)
                    SelectedNode.EndEdit(false);
                
                parentNode = (FunctFamNode)SelectedNode;
                parentId = parentNode.Row.FAM_ID.ToInt32();
            }
            
            newRow = new Funct_Fam_Row(_functFamTable.GetTable());
            newRow.FAM_PID = parentId;
            newRow.FAM_NAME = _nameDuplicator.GetNewFileName(Traduction.TradWord("Nouveau"), DuplicateFormat.WithParenthesis);
            _functFamTable.NewRow(newRow);
            FunctFamNode node = new FunctFamNode(newRow, null);
            if (parentNode != null)
                parentNode.Nodes.Add(node);
            else
                Nodes.Add(node);
            SelectedNode = node;

            // Selecting the name cell and starting the edit with the generated name lets the user
            // replace the default name at once.
            SelectedNode.SelectedCell = node.cellFName;
            node.BeginEdit(node.cellFName.Index, newRow.FAM_NAME.ToString());
        }

        /// <summary>
        /// Nothing changes unless the user confirms with OK. Each selected node then has its name
        /// released, its row removed from the table and itself removed from the tree. The selection
        /// is first copied to a list, because removing nodes changes SelectedNodes while it is
        /// being walked.
        /// </summary>
        public void RemoveSelectedNodes()
        {
            if (SelectedNodes != null && SelectedNodes.Count > 0)
            {
                if (ElnoRa.MessageBox.Show(Traduction.TradWord("Etes-vous sûr de vouLoir supprimer les nomenclatures choisies ?"), Traduction.TradWord("NOMENCLATURES"), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    using (List<FunctFamNode>.Enumerator enumerator = SelectedNodes.Cast<FunctFamNode>().ToList().GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            FunctFamNode functFamNode = enumerator.Current;

                            // On enleve le nom, pour qu'il puisse être réutilisé
                            _nameDuplicator.RemoveFileName(functFamNode.Row.FAM_NAME.ToString());

                            _functFamTable.Remove(functFamNode.Row);

                            functFamNode.Remove();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears the tree, shows the wait animation and loads the table off the UI thread. It then
        /// continues on the caller's synchronization context, so FillTree and the error box run
        /// where controls may be touched. It therefore needs a current synchronization context, as
        /// on the UI thread.
        /// </summary>
        public void LoadTree()
        {
            try
            {
                EnableWaitAnim = true;

                Nodes.Clear();
                Task taskLoad = new Task(() => CreateTableIfNeeded());
                taskLoad.ContinueWith(antecedent =>
                {
                    // A fault shows the innermost exception's message and turns the animation off
                    // here, because FillTree, which otherwise does that, is not called.
                    if (antecedent.IsFaulted)
                    {
                        EnableWaitAnim = false;
                        ElnoRa.MessageBox.Show(antecedent.Exception.GetBaseException().Message, Traduction.TradWord("NOMENCLATURES"), SP_Message_Image.Error);
                    }
                    else
                        FillTree();
                }, TaskScheduler.FromCurrentSynchronizationContext());
                taskLoad.Start();
            }
            catch { }
        }

        /// <summary>
        /// Disposes the designer container, which owns the image list, then the base control, and
        /// finally detaches the event handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);

            RemoveEvents();
        }

        #endregion

        #region InitializeComponent
        /// <summary>
        /// Builds the image list from resources and nine fixed-width columns that cannot be sorted;
        /// the increase column uses an integer editor. It also creates three element styles and
        /// sets the tree's options: cell editing and multi-select on, drag-copy off, and standard
        /// nodes drawn with elementStyleStd.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TvFunctFamilies));
            ilFamilies = new System.Windows.Forms.ImageList(components);
            chSys = new DevComponents.AdvTree.ColumnHeader();
            chName = new DevComponents.AdvTree.ColumnHeader();
            chDescription = new DevComponents.AdvTree.ColumnHeader();
            chSpec1 = new DevComponents.AdvTree.ColumnHeader();
            chSpec2 = new DevComponents.AdvTree.ColumnHeader();
            chSpec3 = new DevComponents.AdvTree.ColumnHeader();
            chSpec4 = new DevComponents.AdvTree.ColumnHeader();
            chSpec5 = new DevComponents.AdvTree.ColumnHeader();
            elementStyleParentNode = new DevComponents.DotNetBar.ElementStyle();
            elementStyleStd = new DevComponents.DotNetBar.ElementStyle();
            elementStyleSystem = new DevComponents.DotNetBar.ElementStyle();
            chIncrease = new DevComponents.AdvTree.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();
            // 
            // ilFamilies
            // 
            ilFamilies.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilFamilies.ImageStream")));
            ilFamilies.TransparentColor = System.Drawing.Color.Transparent;
            ilFamilies.Images.SetKeyName(0, "Folder.ico");
            ilFamilies.Images.SetKeyName(1, "Folder1.ico");
            // 
            // chSys
            // 
            chSys.Name = "chSys";
            chSys.SortingEnabled = false;
            chSys.Text = "Sys";
            chSys.Width.Absolute = 120;
            // 
            // chName
            // 
            chName.Name = "chName";
            chName.SortingEnabled = false;
            chName.Text = "Nom";
            chName.Width.Absolute = 200;
            // 
            // chDescription
            // 
            chDescription.Name = "chDescription";
            chDescription.SortingEnabled = false;
            chDescription.Text = "Description";
            chDescription.Width.Absolute = 200;
            // 
            // chSpec1
            // 
            chSpec1.Name = "chSpec1";
            chSpec1.SortingEnabled = false;
            chSpec1.Text = "spécifique1";
            chSpec1.Width.Absolute = 120;
            // 
            // chSpec2
            // 
            chSpec2.Name = "chSpec2";
            chSpec2.SortingEnabled = false;
            chSpec2.Text = "spécifique2";
            chSpec2.Width.Absolute = 120;
            // 
            // chSpec3
            // 
            chSpec3.Name = "chSpec3";
            chSpec3.SortingEnabled = false;
            chSpec3.Text = "spécifique3";
            chSpec3.Width.Absolute = 120;
            // 
            // chSpec4
            // 
            chSpec4.Name = "chSpec4";
            chSpec4.SortingEnabled = false;
            chSpec4.Text = "spécifique4";
            chSpec4.Width.Absolute = 120;
            // 
            // chSpec5
            // 
            chSpec5.Name = "chSpec5";
            chSpec5.SortingEnabled = false;
            chSpec5.Text = "spécifique5";
            chSpec5.Width.Absolute = 120;
            // 
            // elementStyleParentNode
            // 
            elementStyleParentNode.BackColor = System.Drawing.Color.White;
            elementStyleParentNode.BackColor2 = System.Drawing.Color.FromArgb(228, 228, 240);
            elementStyleParentNode.BackColorGradientAngle = 90;
            elementStyleParentNode.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            elementStyleParentNode.BorderBottomWidth = 1;
            elementStyleParentNode.BorderColor = System.Drawing.Color.DarkGray;
            elementStyleParentNode.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            elementStyleParentNode.BorderLeftWidth = 1;
            elementStyleParentNode.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            elementStyleParentNode.BorderRightWidth = 1;
            elementStyleParentNode.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            elementStyleParentNode.BorderTopWidth = 1;
            elementStyleParentNode.CornerDiameter = 4;
            elementStyleParentNode.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyleParentNode.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            elementStyleParentNode.Name = "elementStyleParentNode";
            elementStyleParentNode.PaddingBottom = 3;
            elementStyleParentNode.PaddingTop = 1;
            elementStyleParentNode.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleStd
            // 
            elementStyleStd.CornerDiameter = 4;
            elementStyleStd.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyleStd.Font = new System.Drawing.Font("Tahoma", 9F);
            elementStyleStd.Name = "elementStyleStd";
            elementStyleStd.PaddingBottom = 2;
            elementStyleStd.PaddingTop = 1;
            elementStyleStd.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyleSystem
            // 
            elementStyleSystem.CornerDiameter = 4;
            elementStyleSystem.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            elementStyleSystem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Italic);
            elementStyleSystem.Name = "elementStyleSystem";
            elementStyleSystem.PaddingBottom = 2;
            elementStyleSystem.PaddingTop = 1;
            elementStyleSystem.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // chIncrease
            // 
            chIncrease.EditorType = DevComponents.AdvTree.eCellEditorType.NumericInteger;
            chIncrease.Name = "chIncrease";
            chIncrease.SortingEnabled = false;
            chIncrease.Text = "Increase";
            chIncrease.Width.Absolute = 120;
            // 
            // TvFunctFamilies
            // 
            AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            BackgroundStyle.Class = "TreeBorderKey";
            BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            CellEdit = true;
            Columns.Add(chSys);
            Columns.Add(chName);
            Columns.Add(chDescription);
            Columns.Add(chSpec1);
            Columns.Add(chSpec2);
            Columns.Add(chSpec3);
            Columns.Add(chSpec4);
            Columns.Add(chSpec5);
            Columns.Add(chIncrease);
            DragDropNodeCopyEnabled = false;
            ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            ImageList = ilFamilies;
            Indent = 15;
            LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            Location = new System.Drawing.Point(3, 32);
            MultiSelect = true;
            Name = "TvFunctFamilies";
            NodeSpacing = 10;
            NodeStyle = elementStyleStd;
            Size = new System.Drawing.Size(833, 315);
            Styles.Add(elementStyleStd);
            Styles.Add(elementStyleParentNode);
            Styles.Add(elementStyleSystem);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }
        #endregion
    }
}
