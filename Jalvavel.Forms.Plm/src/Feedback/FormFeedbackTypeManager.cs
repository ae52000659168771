/*
 * Manages a form that lists one company's feedback types in an AdvTree and lets the user add,
 * rename, recolour, delete and reorder them. Open loads the rows for a company id and builds one
 * node per row, with the row kept in the node's Tag, so name, colour, order and delete edits
 * change the node and its row together. AfterOpenAndNew then hands the table and an extra command
 * to SpDatabase. Reordering through the up/down buttons or drag and drop moves the node in the
 * tree first; FnUpdateOrdAfterDrag then rewrites FDB_TYP_ORD from the node's new neighbours.
 * Double-clicking opens a separate edit dialog on the same table, and while it is open, list and
 * binding events update the tree in place of the text box and colour picker handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.Lock;
using NormeLin.Plm.Feedback.Feedback_Type;
using Jalvavel.Forms.Data;
using LockStandard = NormeLin.Base.Lock.LockStandard;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;

namespace Jalvavel.Forms.Plm.Feedback
{
    /// <summary>
    /// Classe Manager du formulaire FormFeedbackType
    /// </summary>
    public class FormFeedbackTypeManager : FormStandardManager<FormFeedbackType>
    {
        /// <summary>
        /// Combined with FDB_TYP_ID to name each node, for example "FeedbackTypeNode_12";
        /// FnBindingSourceCurrentItemChanged finds nodes again by this same name.
        /// </summary>
        const string FnNodeNamePrefix = "FeedbackTypeNode_";

        /// <summary>
        /// Rows for the current company, filled in Open; each node's Tag points at one of these
        /// rows, and rows added by FnNewType go into this same table.
        /// </summary>
        Feedback_Type_Table FnFeedbackTypes;
        /// <summary>
        /// Company id parsed from the Open key; stays -1 until Open runs or when the key does not
        /// parse.
        /// </summary>
        int FnCpyId = -1;

        /// <summary>
        /// Command obtained for the company in Open and later added to
        /// SpDatabase.dbcExecAfterLastTable by AfterOpenAndNew.
        /// </summary>
        System.Data.Common.DbCommand FnCommand;

        public FormFeedbackTypeManager()
            : base()
        {
            // The lock is keyed by the form Name and the Tor_004 lock table code.
            LockStandard = new LockStandard(Name, Lock_Table_Code.Tor_004);
            DisableBtnDelete = true;
            // Delete, up and down have no meaning until a node is selected;
            // FnNodeSelectedChanged() re-enables them according to the selection.
            Form.btnDelTypeSuivi.Enabled = false;
            Form.btnUp.Enabled = false;
            Form.btnDown.Enabled = false;
            Form.tbNom.BackColor = Variables.ColorChampObligatoire;
        }

        protected override void BeforeClose()
        {
            base.BeforeClose();
        }

        protected override void AfterSave()
        {
            base.AfterSave();
            // Resets the inputs and the selection after each save, so the next edit starts with no
            // node selected.
            Initialize();
        }

        protected override void Initialize()
        {
            base.Initialize();

            Form.errorProviderForm.Clear();
            Form.btnUp.Enabled = false;
            Form.btnDown.Enabled = false;
            Form.btnNewTypeSuivi.Enabled = true;
            Form.btnDelTypeSuivi.Enabled = false;
            // Selection is cleared before the text and colour are reset below; with no selected
            // node, FnTitleTextChanged and FnCpbColorSelectedColorChanged write nothing back into
            // the previously selected row.
            Form.tvFeedbackTypes.SelectedNode = null;
            Form.tbNom.Text = string.Empty;
            Form.cpbColor.SelectedColor = System.Drawing.Color.White;
            Form.tbNom.Focus();
        }

        protected override void Open(string key)
        {
            // A key that does not convert gives -1, which is then passed on as the company id for
            // both queries.
            FnCpyId = key.ToInt32(-1);

            FnCommand = Feedback_Type_Factory.GetCommandForAcceptOrderModificationForCompany(FnCpyId);
            FnFeedbackTypes = Feedback_Type_Factory.GetByCpyId(FnCpyId);
            FnLoadDataToTreeview();
        }

        protected override void AfterOpenAndNew()
        {
            // Registers the loaded table and the command fetched in Open; the command goes into
            // dbcExecAfterLastTable, not into the table list.
            SpDatabase.Add(FnFeedbackTypes);
            SpDatabase.dbcExecAfterLastTable.Add(FnCommand);
        }

        protected override void Cancel()
        {
            base.Cancel();
            // Rebuilds every node from FnFeedbackTypes after the base cancel, so the tree shows
            // the table's rows again rather than the nodes as the user left them.
            FnLoadDataToTreeview();
            Initialize();
        }

        protected override void FormVisible()
        {
            Form.ActiveControl = Form.tbNom;
            Form.tbNom.Focus();
        }

        /// <summary>
        /// Each handler attached here is detached in UnhandleEvents; the ListChanged and
        /// CurrentItemChanged handlers are not in this pair and are attached only while the edit
        /// dialog from FnMoveAfterFeedbackType is open.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.btnDelTypeSuivi.Click += FnDeleteType;
            Form.tvFeedbackTypes.AfterNodeDrop += FnAfterNodeDrop;
            Form.tvFeedbackTypes.NodeDragFeedback += FnNodeDragFeedback;
            Form.btnDown.Click += FnBtnDownClick;
            Form.tvFeedbackTypes.NodeDoubleClick += FnNodeDoubleClick;
            Form.tvFeedbackTypes.MouseClick += FnMouseClick;
            Form.btnNewTypeSuivi.Click += FnNewType;
            Form.tbNom.TextChanged += FnTitleTextChanged;
            Form.tvFeedbackTypes.SelectedIndexChanged += FnNodeSelectedChanged;
            Form.btnUp.Click += FnBtnUpClick;
            Form.cpbColor.SelectedColorChanged += FnColorChanged;
            Form.ecCle0.Enter += FnEcCle0Enter;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.tbNom.TextChanged -= FnTitleTextChanged;
            Form.btnUp.Click -= FnBtnUpClick;
            Form.tvFeedbackTypes.SelectedIndexChanged -= FnNodeSelectedChanged;
            Form.cpbColor.SelectedColorChanged -= FnColorChanged;
            Form.tvFeedbackTypes.NodeDragFeedback -= FnNodeDragFeedback;
            Form.tvFeedbackTypes.MouseClick -= FnMouseClick;
            Form.btnDelTypeSuivi.Click -= FnDeleteType;
            Form.ecCle0.Enter -= FnEcCle0Enter;
            Form.btnNewTypeSuivi.Click -= FnNewType;
            Form.tvFeedbackTypes.AfterNodeDrop -= FnAfterNodeDrop;
            Form.tvFeedbackTypes.NodeDoubleClick -= FnNodeDoubleClick;
            Form.btnDown.Click -= FnBtnDownClick;
        }

        /// <summary>
        /// Lors d'une modification d'une ligne de la collection, on rafraîchit le noeud sélectionné
        /// (libellé, regroupement ou couleur)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FnFeedbackTypesListChanged(object sender, ListChangedEventArgs e)
        {
            // Only in-place edits of an existing row are handled; additions, deletions and moves
            // are ignored, as is any event that arrives after the form is disposed.
            if (Form.IsDisposed || e.ListChangedType != ListChangedType.ItemChanged) return;

            Feedback_Type_Row aRow = null;

            // e.NewIndex is an index into FnFeedbackTypes; the Count check keeps it in range. The
            // changed row is shown on the selected node, which FnBindingSourceCurrentItemChanged
            // keeps pointing at the dialog's current row.
            if (Form.tvFeedbackTypes.SelectedNode != null
                && FnFeedbackTypes != null && FnFeedbackTypes.Count > e.NewIndex
                && (aRow = FnFeedbackTypes[e.NewIndex]) != null)
            {
                if (e.PropertyDescriptor.Name == nameof(Feedback_Type_Row.FDB_TYP_NAM))
                {
                    Form.tvFeedbackTypes.SelectedNode.Cells[1].Text = aRow.FDB_TYP_NAM.ToTrim();
                    // The text box can be set here without writing back to the row, because
                    // FnMoveAfterFeedbackType detaches FnTitleTextChanged while the dialog is
                    // open.
                    Form.tbNom.Text = aRow.FDB_TYP_NAM.ToTrim();
                    Form.tvFeedbackTypes.Refresh();
                    return;
                }

                if (e.PropertyDescriptor.Name == nameof(Feedback_Type_Row.SEC_NAM))
                {
                    Form.tvFeedbackTypes.SelectedNode.Cells[4].Text = aRow.SEC_NAM.ToTrim();
                    Form.tvFeedbackTypes.Refresh();
                    return;
                }

                if (e.PropertyDescriptor.Name == nameof(Feedback_Type_Row.FDB_TYP_COU))
                {
                    // A missing or unconvertible colour becomes -1, which FromArgb reads as
                    // 0xFFFFFFFF, that is opaque white.
                    System.Drawing.Color aColor = System.Drawing.Color.FromArgb(aRow.FDB_TYP_COU.ToInt32(-1));
                    Node aNode = Form.tvFeedbackTypes.SelectedNode;
                    // Reserved nodes show their colour in BackColor2 and other nodes in BackColor,
                    // matching the styles applied in FnFeedbackTypeInitializeNodeCell.
                    if (aNode.IsReserved())
                        aNode.Style.BackColor2 = aColor;
                    else
                        aNode.Style.BackColor = aColor;
                    Form.cpbColor.SelectedColor = aColor;
                    Form.tvFeedbackTypes.Refresh();
                }
            }
        }

        /// <summary>
        /// Lorsque la ligne courante change dans la fenêtre d'édition, on sélectionne le noeud correspondant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FnBindingSourceCurrentItemChanged(object sender, System.EventArgs e)
        {
            BindingSource aBindingSource = sender as BindingSource;
            if (aBindingSource == null) return;

            Feedback_Type_Row aRow = aBindingSource.Current as Feedback_Type_Row;
            if (aRow == null) return;

            // Rebuilds the node name from the row id, for example id 12 gives
            // "FeedbackTypeNode_12", and searches the whole tree for it; when no node matches, the
            // selection stays unchanged.
            Node[] aNodes = Form.tvFeedbackTypes.Nodes.Find(FnNodeNamePrefix + aRow.FDB_TYP_ID.ToInt32(0).ToString(), true);
            if (aNodes != null && aNodes.Length > 0)
            {
                Form.tvFeedbackTypes.SelectedNode = aNodes[0];
                Form.tvFeedbackTypes.SelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// Lorsque l'utilisateur change la selection dans la treeview 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FnNodeSelectedChanged(object sender, System.EventArgs e)
        {
            // Updates the button states first, then copies the node's name and colour into the
            // inputs. Setting those inputs also raises their change handlers, which write the same
            // values back to the selected row.
            FnNodeSelectedChanged();
            if (Form.tvFeedbackTypes.SelectedNode != null)
            {
                Form.tbNom.Text = Form.tvFeedbackTypes.SelectedNode.Cells[1].Text;
                if (Form.tvFeedbackTypes.SelectedNode.IsReserved())
                {
                    Form.cpbColor.SelectedColor = Form.tvFeedbackTypes.SelectedNode.Style.BackColor2;
                }
                else // On est sur un noeud de type utilisateur
                {
                    Form.cpbColor.SelectedColor = Form.tvFeedbackTypes.SelectedNode.Style.BackColor;
                }
            }
        }

        void FnColorChanged(object sender, System.EventArgs e)
        {
            FnCpbColorSelectedColorChanged();
        }

        void FnCpbColorSelectedColorChanged()
        {
            // With no selected node, the picker's colour is not stored anywhere; this is why
            // Initialize and FnMouseClick can reset the colour safely once the selection is
            // cleared.
            if (Form.tvFeedbackTypes.SelectedNode != null)
            {
                if (Form.tvFeedbackTypes.SelectedNode.IsReserved())
                {
                    Form.tvFeedbackTypes.SelectedNode.Style.BackColor2 = Form.cpbColor.SelectedColor;
                }
                else // On est sur un noeud de type utilisateur
                {
                    // The colour is stored on the row as a signed ARGB int, for example opaque
                    // white becomes -1.
                    Form.tvFeedbackTypes.SelectedNode.Style.BackColor = Form.cpbColor.SelectedColor;
                }
                ((Feedback_Type_Row)Form.tvFeedbackTypes.SelectedNode.Tag).FDB_TYP_COU = Form.cpbColor.SelectedColor.ToArgb();

            }
        }

        void FnTitleTextChanged(object sender, System.EventArgs e)
        {
            // An empty box is ignored, so clearing the text never blanks a row's name.
            if (Form.tbNom.Text != string.Empty)
            {
                if (Form.tvFeedbackTypes.SelectedNode != null)
                {
                    Form.tvFeedbackTypes.SelectedNode.Cells[1].Text = Form.tbNom.Text;
                    ((Feedback_Type_Row)Form.tvFeedbackTypes.SelectedNode.Tag).FDB_TYP_NAM = Form.tbNom.Text;
                }
            }

        }

        bool ValidateNewType()
        {
            Form.errorProviderForm.ClearError();
            // The trimmed text is written back into the box, so FnNewType reads the same value
            // that was checked here.
            Form.tbNom.Text = Form.tbNom.Text.Trim();
            if (string.IsNullOrEmpty(Form.tbNom.Text))
            {
                Form.errorProviderForm.SetError(Form.tbNom, Traduction.TradWord(":le libellé"));
                Form.tbNom.Select();
                return false;
            }

            // Duplicate names are rejected for the current company id; how the comparison is made
            // is left to FindNameForCompany.
            if (FnFeedbackTypes.FindNameForCompany(Form.tbNom.Text, FnCpyId) != null)
            {
                Form.errorProviderForm.SetError(Form.tbNom, Traduction.TradWord("Ce type de remontée existe déjà."));
                Form.tbNom.Select();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reserved nodes lock delete, new, up and down. Without a selection only new stays
        /// enabled.
        /// </summary>
        void FnNodeSelectedChanged()
        {
            // aEnabled is true with no selection or with a non-reserved node; delete, up and down
            // also need an actual selection and a neighbour on the matching side.
            bool aEnabled = Form.tvFeedbackTypes.SelectedNode == null || !Form.tvFeedbackTypes.SelectedNode.IsReserved();
            Form.btnDelTypeSuivi.Enabled = aEnabled && Form.tvFeedbackTypes.SelectedNode != null;
            Form.btnNewTypeSuivi.Enabled = aEnabled;
            Form.btnUp.Enabled = aEnabled && Form.tvFeedbackTypes.SelectedNode != null && Form.tvFeedbackTypes.SelectedNode.PrevNode != null;
            Form.btnDown.Enabled = aEnabled && Form.tvFeedbackTypes.SelectedNode != null && Form.tvFeedbackTypes.SelectedNode.NextNode != null;

            // Up is refused when the previous node has order 1 or less, so a move can never push
            // an order below 1. Example: previous order 1 disables up, previous order 3 keeps it
            // enabled.
            if (Form.btnUp.Enabled)
            {
                Feedback_Type_Row aRow = (Feedback_Type_Row)Form.tvFeedbackTypes.SelectedNode.PrevNode.Tag;
                Form.btnUp.Enabled = aRow.FDB_TYP_ORD.ToInt32(0) > 1;
            }
        }

        bool FnExistOrdInDataBase(int aOrd)
        {
            // Returns true when no current row has the given order, meaning the order is still
            // free to use.
            return FnFeedbackTypes.SelectDataRows("FDB_TYP_ORD=" + aOrd, string.Empty, System.Data.DataViewRowState.CurrentRows).Length == 0;
        }


        /// <summary>
        /// Runs after the selected node has already been moved in the tree and rewrites orders from
        /// its new neighbours. With true, it swaps orders with the node now after it, or, when that
        /// node is reserved, takes the previous order + 1. With false, it swaps with the node now
        /// before it, or, in merge mode or when that node is reserved, takes previous + 1 and
        /// pushes later orders up.
        /// </summary>
        void FnUpdateOrdAfterDrag(bool aDragDown, bool aMerge = false)
        {
            Feedback_Type_Row aFeedbackTypeMoved = (Feedback_Type_Row)Form.tvFeedbackTypes.SelectedNode.Tag;
            int aMovedOrdBef = aFeedbackTypeMoved.FDB_TYP_ORD.ToInt32(0);

            if (aDragDown)
            {
                Feedback_Type_Row aFeedbackTypeMovedDestination =
                    (Feedback_Type_Row)Form.tvFeedbackTypes.SelectedNode.NextNode.Tag;

                if (!Form.tvFeedbackTypes.SelectedNode.NextNode.IsReserved())
                {
                    // Plain swap. Example: A(1), C'(3), B(2) after an up move: C takes 2, B takes
                    // 3, and B's cell is updated here; C's cell is updated at the end of the
                    // method.
                    aFeedbackTypeMoved.FDB_TYP_ORD = aFeedbackTypeMovedDestination.FDB_TYP_ORD.ToInt32(0);
                    Form.tvFeedbackTypes.SelectedNode.NextNode.Cells[0].Text = aMovedOrdBef.ToString();
                    aFeedbackTypeMovedDestination.FDB_TYP_ORD = aMovedOrdBef;
                }
                else if (Form.tvFeedbackTypes.SelectedNode.PrevNode != null)
                {
                    Feedback_Type_Row aFeedbackTypePrev = (Feedback_Type_Row)Form.tvFeedbackTypes.SelectedNode.PrevNode.Tag;

                    aMovedOrdBef = aFeedbackTypePrev.FDB_TYP_ORD.ToInt32(0) + 1;
                    // The previous order + 1 is used only when no row holds it yet; otherwise the
                    // moved row takes the previous order itself and the loop below shifts earlier
                    // nodes down.
                    if (FnExistOrdInDataBase(aMovedOrdBef))
                        aFeedbackTypeMoved.FDB_TYP_ORD = aMovedOrdBef;
                    else
                    {
                        aMovedOrdBef = aFeedbackTypePrev.FDB_TYP_ORD.ToInt32(0);
                        aFeedbackTypeMoved.FDB_TYP_ORD = aMovedOrdBef;

                        // Walks backwards from the previous node and stops at index 1, so index 0
                        // is never renumbered. Example: moved gets 4 and previous has 4, so
                        // previous becomes 3; an earlier 3 becomes 2, and the walk stops at the
                        // first node whose order does not collide.
                        for (int aLargestIndex = Form.tvFeedbackTypes.SelectedNode.PrevNode.Index; aLargestIndex > 0; --aLargestIndex)
                        {
                            if (!FnRecursiveMoveNode(aLargestIndex, ref aMovedOrdBef, false))
                                break;
                        }
                    }
                }
            }
            else if (Form.tvFeedbackTypes.SelectedNode.PrevNode != null)
            {
                // A node moved to the first position has no PrevNode and keeps its order.
                Feedback_Type_Row aFeedbackTypePrev = (Feedback_Type_Row)Form.tvFeedbackTypes.SelectedNode.PrevNode.Tag;

                if (!Form.tvFeedbackTypes.SelectedNode.PrevNode.IsReserved() && !aMerge)
                {
                    // Swap with the previous node. Example: B(2), A'(1), C after a down move: A
                    // takes 2 and B takes 1.
                    aFeedbackTypeMoved.FDB_TYP_ORD = aFeedbackTypePrev.FDB_TYP_ORD.ToInt32(0);
                    Form.tvFeedbackTypes.SelectedNode.PrevNode.Cells[0].Text = aMovedOrdBef.ToString();
                    aFeedbackTypePrev.FDB_TYP_ORD = aMovedOrdBef;
                }
                else
                {
                    // Merge or reserved previous node: the moved row takes previous + 1 and later
                    // colliding orders are pushed up. Example: previous 4 gives moved 5; following
                    // nodes 5 and 6 become 6 and 7, and a following 9 stops the walk.
                    aMovedOrdBef = aFeedbackTypePrev.FDB_TYP_ORD.ToInt32(0) + 1;
                    aFeedbackTypeMoved.FDB_TYP_ORD = aMovedOrdBef;

                    for (int aLargestIndex = Form.tvFeedbackTypes.SelectedNode.Index + 1;
                            aLargestIndex < Form.tvFeedbackTypes.Nodes.Count;
                            ++aLargestIndex)
                    {
                        if (!FnRecursiveMoveNode(aLargestIndex, ref aMovedOrdBef, true))
                            break;
                    }
                }
            }
            // Cell 0 shows the moved row's final order in every branch, including when it is
            // unchanged.
            Form.tvFeedbackTypes.SelectedNode.Cells[0].Text = aFeedbackTypeMoved.FDB_TYP_ORD.ToInt32(0).ToString();
        }


        void FnLoadDataToTreeview()
        {
            // The tree is rebuilt from scratch, with nodes added in the table's enumeration order.
            Form.tvFeedbackTypes.Nodes.Clear();

            foreach (Feedback_Type_Row aRow in FnFeedbackTypes)
            {
                Node aDestination = FnFeedbackTypeDataTypetoNode(aRow);
                Form.tvFeedbackTypes.Nodes.Add(aDestination);
            }
        }

        Node FnFeedbackTypeDataTypetoNode(Feedback_Type_Row aFeedbackType)
        {
            Node aDestination = new Node();
            FnFeedbackTypeInitializeNodeCell(aDestination, aFeedbackType);
            return aDestination;
        }

        /// <summary>
        /// Methode dediée au lien direct entre les colonnes de la treeview et les champs de la requête
        /// </summary>
        /// <param name="aDestination"></param>
        /// <param name="aFeedbackType"></param>
        void FnFeedbackTypeInitializeNodeCell(Node aDestination, Feedback_Type_Row aFeedbackType)
        {
            // The node's cells are, in order: 0 the order number, 1 the name, 2 the translated
            // order enum name, 3 the colour as "R,G,B", and 4 SEC_NAM. Other methods in this class
            // read and write these cells by index.
            NormeLin.Base.Feedback.Feedback_Type.Feedback_Type_Ord aFeedbackTypeOrd;

            aDestination.Cells.Clear();

            int aFeedbackTypeOrderCell = 0;

            string aFeedbackTypeCell = string.Empty;

            DevComponents.AdvTree.Cell aFeedbackTypeParentCell;

            DevComponents.AdvTree.Cell aFeedbackTypeOrderNumberCell;
            DevComponents.AdvTree.Cell aFeedbackTypeNameCell;
            DevComponents.AdvTree.Cell aFeedbackTypeMergeCell;

            System.Drawing.Color aColor = System.Drawing.Color.FromArgb(aFeedbackType.FDB_TYP_COU.ToInt32(-1));

            aFeedbackTypeOrderCell = aFeedbackType.FDB_TYP_ORD.ToInt32(0);

            aFeedbackTypeOrderNumberCell = new DevComponents.AdvTree.Cell(aFeedbackTypeOrderCell.ToString());
            aFeedbackTypeNameCell = new DevComponents.AdvTree.Cell(((object)aFeedbackType.FDB_TYP_NAM).ToString());
            // Example: opaque white (-1) is shown as "255,255,255".
            aFeedbackTypeParentCell = new DevComponents.AdvTree.Cell(string.Format("{0},{1},{2}", aColor.R, aColor.G, aColor.B));

            // Only orders that are defined values of Feedback_Type_Ord get a name in cell 2; for
            // any other order the empty string is passed to TradWord.
            if (Enum.IsDefined(typeof(NormeLin.Base.Feedback.Feedback_Type.Feedback_Type_Ord), aFeedbackType.FDB_TYP_ORD.ToInt32(0)))
            {
                aFeedbackTypeOrd = (NormeLin.Base.Feedback.Feedback_Type.Feedback_Type_Ord)aFeedbackType.FDB_TYP_ORD.ToInt32(0);
                aFeedbackTypeCell = aFeedbackTypeOrd.ToString();
            }
            string s = Traduction.TradWord(aFeedbackTypeCell);
            DevComponents.AdvTree.Cell aFeedbackType1 = new DevComponents.AdvTree.Cell(s);

            aFeedbackTypeMergeCell = new DevComponents.AdvTree.Cell(aFeedbackType.SEC_NAM.ToTrim());

            // The id is converted with 0 as the fallback, so every row whose id does not convert
            // gives the same node name, "FeedbackTypeNode_0".
            aDestination.Name = FnNodeNamePrefix + aFeedbackType.FDB_TYP_ID.ToInt32(0).ToString();

            aDestination.Cells.Add(aFeedbackTypeOrderNumberCell);
            aDestination.Cells.Add(aFeedbackTypeNameCell);
            aDestination.Cells.Add(aFeedbackType1);
            aDestination.Cells.Add(aFeedbackTypeParentCell);
            aDestination.Cells.Add(aFeedbackTypeMergeCell);

            // The Tag is set before IsReserved is called below and holds the same row object as
            // the table, so edits through the node change the table row directly.
            aDestination.Tag = aFeedbackType;

            aDestination.Style = new DevComponents.DotNetBar.ElementStyle();

            if (aDestination.IsReserved())
            {
                aDestination.Style.ApplyStyle(Form.elementStyleGroupNode);
                aDestination.Style.BackColor2 = aColor;
                return;
            }

            aDestination.Style.ApplyStyle(Form.elementStyleStd);
            aDestination.Style.BackColor = aColor;

            // Only non-reserved nodes get this indent; reserved nodes return early with the group
            // style.
            aDestination.Style.MarginLeft = 20;
            aDestination.Style.PaddingLeft = 2;
        }

        /// <summary>
        /// On déplace la position des case avant/après
        /// </summary>
        /// <param name="nodeIndex">L'indexe du tvFeedbackTypes de la case à l'origine du déplacement</param>
        void FnOrdUpdate(int nodeIndex)
        {
            if (Form.tvFeedbackTypes.SelectedNode == null) return;

            // Moves the node by inserting a copy at nodeIndex and then removing the original.
            // Because the insert happens first, the index counts the original as still present,
            // which is why FnBtnDownClick adds 1.
            DevComponents.AdvTree.Node aFeedbackTypeNodeMoved = Form.tvFeedbackTypes.SelectedNode.Copy();
            //On l'ajoute à l'emplacement voulu
            Form.tvFeedbackTypes.Nodes.Insert(nodeIndex, aFeedbackTypeNodeMoved);

            //On supprime l'original
            Form.tvFeedbackTypes.SelectedNode.Remove();

            //On met visuellement la sélection sur le clone
            Form.tvFeedbackTypes.SelectedNode = aFeedbackTypeNodeMoved; // Va aussi activer SelectedNodeChanged

        }

        /// <summary>
        /// Permet de trir un noeud donné dans le tableau des pnœuds.
        /// </summary>
        /// <param name="index">L'index du noeud à trier.</param>
        /// <param name="largestInt">La plus grande valeur pour la case de type de suivi.</param>
        /// <param name="merge">Booléen indiquant le choix dans la fonction précedente : pour avancer ou reculer dans le tri des cases en fonction de
        /// la décision de l'utilisateur.</param>
        /// <returns>Le booléen si le tri c'est bien effectué.</returns>
        bool FnRecursiveMoveNode(int index, ref int largestInt, bool merge)
        {
            // Not recursive: it checks one node. Reserved nodes are skipped and return true. A
            // non-reserved node whose cell 0 equals largestInt gets largestInt moved one step (up
            // when merge, down otherwise) written to its row and cell. Any other node returns
            // false, which ends the caller's loop.
            Node aFeedbackTypeAuxNode = Form.tvFeedbackTypes.Nodes[index];
            if (!aFeedbackTypeAuxNode.IsReserved())
            {
                if (int.Parse(aFeedbackTypeAuxNode.Cells[0].Text) == largestInt)
                {
                    if (merge)//on avance sinon on recule d'un cran dans les types de suivi
                        ++largestInt;
                    else
                        --largestInt;
                    ((NormeLin.Plm.Feedback.Feedback_Type.Feedback_Type_Row)aFeedbackTypeAuxNode.Tag).FDB_TYP_ORD = largestInt;
                    aFeedbackTypeAuxNode.Cells[0].Text = largestInt.ToString();

                }
                else
                    return false;
            }
            return true;
        }

        bool FnIsNewOrdCorrect(int aOrdMoved)
        {
            Node aPrevNode = null;
            Node aDefaultNode = null;
            //on va cherché la case par défaut juste sous celle de l'utilisateur
            for (int i = aOrdMoved; i < Form.tvFeedbackTypes.Nodes.Count; ++i)
            {
                if (((Feedback_Type_Row)Form.tvFeedbackTypes.Nodes[i].Tag).FDB_TYP_DFT.ToInt32(0) == 1)
                {
                    aDefaultNode = Form.tvFeedbackTypes.Nodes[i];
                    break;
                }
            }
            if (aDefaultNode != null)
            {
                for (int i = aOrdMoved; i >= 0; --i)
                {
                    if (((Feedback_Type_Row)Form.tvFeedbackTypes.Nodes[i].Tag).FDB_TYP_DFT.ToInt32(0) == 1)
                    {
                        aPrevNode = Form.tvFeedbackTypes.Nodes[i];
                        break;
                    }
                }

                int aNbCasesInt = 0;
                for (int i = aPrevNode.Index + 1; i < aDefaultNode.Index; ++i)
                {
                    if (Form.tvFeedbackTypes.Nodes[i] != null)
                        ++aNbCasesInt;
                }
                return ((Feedback_Type_Row)aDefaultNode.Tag).FDB_TYP_ORD.ToInt32(0) - ((Feedback_Type_Row)aPrevNode.Tag).FDB_TYP_ORD.ToInt32(0) - 1 == aNbCasesInt;
            }
            return false;
        }

        void FnMoveAfterFeedbackType(Feedback_Type_Row aFeedbackType)
        {
            if (aFeedbackType == null) throw new ArgumentNullException();

            // The dialog works on a binding source over the whole table, positioned on the
            // double-clicked row, so moving through it in the dialog changes which row is current.
            BindingSource aBindingSourceTvFeedbackTypes = new BindingSource();
            try
            {
                aBindingSourceTvFeedbackTypes.DataSource = FnFeedbackTypes;
                aBindingSourceTvFeedbackTypes.Position = aBindingSourceTvFeedbackTypes.IndexOf(aFeedbackType);
                aBindingSourceTvFeedbackTypes.CurrentItemChanged += FnBindingSourceCurrentItemChanged;

                if (FnFeedbackTypes != null)
                {
                    // The text box and colour handlers are detached while the dialog is open, so
                    // that setting those inputs from FnFeedbackTypesListChanged does not write
                    // back into the row.
                    Form.tbNom.TextChanged -= FnTitleTextChanged;
                    Form.cpbColor.SelectedColorChanged -= FnColorChanged;
                    // Detaching before attaching keeps ListChanged subscribed only once, even if a
                    // previous handler was left attached.
                    FnFeedbackTypes.ListChanged -= FnFeedbackTypesListChanged;
                    FnFeedbackTypes.ListChanged += FnFeedbackTypesListChanged;
                }

                using (FormFeedbackTypeEditManager aManager = new FormFeedbackTypeEditManager(aBindingSourceTvFeedbackTypes))
                {
                    aManager.Load();
                    aManager.ShowDialog();
                }
                // Once the dialog closes, the table stops driving the tree and the inputs again
                // write to the selected row.
                aBindingSourceTvFeedbackTypes.CurrentItemChanged -= FnBindingSourceCurrentItemChanged;
                if (FnFeedbackTypes != null)
                    FnFeedbackTypes.ListChanged -= FnFeedbackTypesListChanged;

                Form.tbNom.TextChanged += FnTitleTextChanged;
                Form.cpbColor.SelectedColorChanged += FnColorChanged;

            }
            finally
            {
                if (aBindingSourceTvFeedbackTypes != null)
                    aBindingSourceTvFeedbackTypes.Dispose();
            }
        }

        void FnNewType(object sender, System.EventArgs e)
        {
            if (!ValidateNewType())
                return;

            // New types go after the last node: with no nodes the order is 1, otherwise it is the
            // last node's order + 1 (last order 7 gives 8).
            int aOrd = 1;
            if (Form.tvFeedbackTypes.Nodes.Count > 0)
                aOrd = ((Feedback_Type_Row)Form.tvFeedbackTypes.Nodes[Form.tvFeedbackTypes.Nodes.Count - 1].Tag).FDB_TYP_ORD.ToInt32(0) + 1;

            Feedback_Type_Row rowFeedbackType = new Feedback_Type_Row(FnFeedbackTypes.GetTable());
            rowFeedbackType.FDB_TYP_ORD = aOrd;
            rowFeedbackType.FDB_TYP_NAM = Form.tbNom.Text.Trim();
            rowFeedbackType.FDB_TYP_COU = Form.cpbColor.SelectedColor.ToArgb();

            rowFeedbackType.FDB_TYP_DFT = 0;

            // In multi-company mode the company comes from the ecCle0 key (0 when it does not
            // convert); otherwise the current company id is used.
            rowFeedbackType.CPY_ID = CurrentCompany.Multi ? Form.ecCle0.ValeurCleInt.ToInt32(0) : CurrentCompany.ID;

            // The row is added to the table before the node is built, so the node's Tag is the
            // same row object that is kept in FnFeedbackTypes.
            FnFeedbackTypes.NewRow(rowFeedbackType);

            Node aNode = FnFeedbackTypeDataTypetoNode(rowFeedbackType);
            Form.tvFeedbackTypes.Nodes.Add(aNode);
            Form.tvFeedbackTypes.SelectedNode = null;

            // Clears the name, colour and selection, ready for the next new type.
            Initialize();
        }

        /// <summary>
        /// Relies on btnUp being enabled only when a previous node exists. After the move, the
        /// former previous node sits after the moved node, which is why true is passed to swap with
        /// NextNode.
        /// </summary>
        void FnBtnUpClick(object sender, System.EventArgs e)
        {
            FnOrdUpdate(Form.tvFeedbackTypes.SelectedNode.PrevNode.Index);
            FnUpdateOrdAfterDrag(true);
        }

        void FnBtnDownClick(object sender, System.EventArgs e)
        {
            // Example: in A, B, C with A selected, B's index 1 + 1 = 2 inserts the copy between B
            // and C; removing the original leaves B, A', C, and false then swaps orders with B.
            FnOrdUpdate(Form.tvFeedbackTypes.SelectedNode.NextNode.Index + 1);
            //car sinon il met avant le suivant et pas apres car il prend la case que l'on met en dessous désormais
            FnUpdateOrdAfterDrag(false);
        }

        void FnMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // A left click on empty space clears the selection first, then resets the inputs;
                // with no selection, the change handlers write nothing into any row.
                if (Form.tvFeedbackTypes.GetNodeAt(e.X, e.Y) == null)
                {
                    Form.tvFeedbackTypes.SelectedNode = null;

                    Form.tbNom.Text = string.Empty;
                    Form.cpbColor.SelectedColor = System.Drawing.Color.White;
                }
            }
        }

        void FnEcCle0Enter(object sender, System.EventArgs e)
        {
            //Permet de ne listet que les compagnie pour lequel l'utilisateur a les droits d'accès
            (Form).ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;

        }

        void FnDeleteType(object sender, System.EventArgs e)
        {
            if (Form.tvFeedbackTypes.SelectedNode == null) return;

            Node aSelectedNode = Form.tvFeedbackTypes.SelectedNode;
            Feedback_Type_Row rowFeedbackType;

            // Delete is enabled only for a non-reserved selection, so only user-created type rows
            // are removed here.
            rowFeedbackType = (Feedback_Type_Row)aSelectedNode.Tag;

            //On le supprime de la treeview
            Form.tvFeedbackTypes.Nodes.Remove(aSelectedNode);

            //On le supprime de la bdd
            FnFeedbackTypes.Remove(rowFeedbackType);
        }

        void FnNodeDoubleClick(object sender, DevComponents.AdvTree.TreeNodeMouseEventArgs e)
        {
            if (e.Node != null && e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                // Only left double-clicks on nodes whose Tag is a row open the edit dialog.
                if (e.Node.Tag is Feedback_Type_Row)
                {
                    FnMoveAfterFeedbackType((Feedback_Type_Row)e.Node.Tag);
                }
            }
        }

        void FnNodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            //Pas de Drag & Drop sur les noeuds réservés
            e.AllowDrop = !e.DragNode.IsReserved() && (e.InsertPosition >= 0);
        }

        void FnAfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // FnUpdateOrdAfterDrag reads SelectedNode, so the dropped node is used when nothing is
            // selected.
            if (Form.tvFeedbackTypes.SelectedNode == null)
            {
                Form.tvFeedbackTypes.SelectedNode = e.Node;
            }
            // Merge mode never swaps: the dropped node always takes the previous node's order + 1
            // and later collisions are pushed up; a node dropped in first position keeps its
            // order.
            FnUpdateOrdAfterDrag(false, true);
            // Recomputes the up, down, new and delete buttons for the node's new neighbours.
            FnNodeSelectedChanged();
        }
    }
}
