/*
 * Drives the stock-item edit form for one BindingSource. It tracks the current row in
 * _stockViewRow and switches the type list, the enabled fields and the visible tabs each time that
 * row changes. For "raboutage" rows it fills two trees: tvStock lists the candidate rows of the
 * same profile, and tvRaboutageElement lists the rows already assigned. Dragging from tvStock into
 * tvRaboutageElement inserts sub items and renumbers their order. Edge-gap values come from a
 * per-profile/material table that is fetched when the edge-gap tab opens and cached. StorageTable,
 * LocationTable and NesId must be set before Load and before the related fields are entered,
 * because the handlers read them directly.
 */
using ValvoNia.Base;
using NormeLin;
using NormeLin.Base.Location;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.NestDorrevikRab;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.StockView;
using Jalvavel.Forms.Data;
using DevComponents.AdvTree;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Module;
using ValvoNia.Base.TradCombos;
using ElnoRa.Data;
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base.Tools;
using System.Linq;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Gestionnaire de feuilles de pose
    /// </summary>
    public class FormNestDorrevikManager : FormEditBindingSourceManager<FormNestDorrevik>
    {
        /// <summary>
        /// Key of the raboutage table, saved by TvRaboutageElement_BeforeNodeDrop and put back by
        /// TvRaboutageElement_AfterNodeDrop, so the two handlers must run as a pair.
        /// </summary>
        private DataColumn[] primaryKey;
        /// <summary>
        /// Full type list, used as the combo source for rows that carry a LNK_ID greater than 0.
        /// </summary>
        private StockTypeCollection _listStockType;
        /// <summary>
        /// Default combo source for rows with no LNK_ID and a type other than 9; filled by the
        /// constructor either from GetForImbrication or from ChargeStockTypeWithLiaison.
        /// </summary>
        private StockTypeCollection stockTypeListWithLiaison;
        /// <summary>
        /// Combo source used only for rows whose NST_TYP is 9.
        /// </summary>
        private StockTypeCollection _listChuteFinishedProduct;
        /// <summary>
        /// Row currently shown; SetRowElement is the only place that replaces it and moves the
        /// PropertyChanged subscription to the new row.
        /// </summary>
        private StockViewRow _stockViewRow;
        private NestingType nestingtype;

        private int nestId;
        private Profile_Table profileTable;
        private Material_Table materialTable;
        private Treatment_Table treatmentTable;
        private bool _DistinctMaterial;
        private bool _DistinctTreatment;
        /// <summary>
        /// True from BeforeNodeDrop until AfterNodeDrop; BsBase_CurrentItemChanged reads it to keep
        /// the edited row selected during a drop.
        /// </summary>
        private bool dropOnLevel1Node;
        /// <summary>
        /// Set only through StorageTable: true when the assigned table has at least one row. It
        /// stays false if StorageTable is never set or is set to null, which makes Load show the
        /// free-text storage and location boxes.
        /// </summary>
        private bool boolStandardMode;
        private Storage_Table _storageTable;
        private Location_Table locationTable;
        /// <summary>
        /// Edge-gap rows for the profile/material pair held in prfIdWork and matIdWork; null until
        /// the edge-gap tab is first opened.
        /// </summary>
        private DataTable drwWork;
        private int? prfIdWork;
        private int? matIdWork;
        /// <summary>
        /// Values greater than 0 make AddNew set NST_TYP 0 and make the constructor take the
        /// liaison type list.
        /// </summary>
        private int lnkIdExport;
        /// <summary>
        /// When set, ChargeStockTypeWithLiaison moves this type to the head of the liaison list, so
        /// AddNew picks it as the first entry.
        /// </summary>
        private ValvoNia.Base.Enums.StockType? _defaultStockType;

        /// <summary>
        /// Type du nesting
        /// </summary>
        public NestingType Nestingtype
        {
            get { return nestingtype; }
            set
            {
                // Every branch rebuilds champobligatoire from empty, so a change of type never
                // keeps fields from the previous type.
                nestingtype = value;
                champobligatoire.Clear();
                if (nestingtype == NestingType.Bar)
                {
                    // Bar: profile and length are always in champobligatoire, material only when
                    // the parameter asks for distinct materials; width and edge-gap tab are
                    // hidden.
                    _DistinctMaterial = Param.MebDistinctMaterial;
                    if (Param.MebDistinctTreatment)
                        _DistinctTreatment = true;
                    else
                        _DistinctTreatment = false;

                    form.lblWidth.Visible = false;
                    form.tbmWidth.Visible = false;

                    champobligatoire.Add(form.dbstbProfile, form.tbmLength);
                    form.tiEdgeGap.Visible = false; //Bordures invisibles
                    if (_DistinctMaterial)
                        champobligatoire.Add(new Control[] { form.dbstbMaterial });
                    // Return early so the Plate/other branch below does not run for bars.
                    return;
                }

                if (nestingtype == NestingType.Plate)
                {
                    // Plate also requires width and shows the edge-gap tab; treatment is never
                    // distinct for plates.
                    _DistinctMaterial = Param.MetDistinctMaterial;
                    _DistinctTreatment = false;
                    form.lblWidth.Visible = true;
                    champobligatoire.Add(form.dbstbProfile, form.tbmLength, form.tbmWidth);
                    form.tbmWidth.Visible = true;
                    form.tiEdgeGap.Visible = true;
                    if (_DistinctMaterial)
                        champobligatoire.Add(new Control[] { form.dbstbMaterial });
                }
                else
                {
                    // Any other type clears both flags and adds nothing to champobligatoire.
                    _DistinctMaterial = false;
                    _DistinctTreatment = false;
                    form.tiEdgeGap.Visible = false;
                    form.lblWidth.Visible = false;
                    form.tbmWidth.Visible = false;
                }
            }
        }

        /// <summary>
        /// Id du nesting parent
        /// </summary>
        public int NesId
        {
            get { return nestId; }
            set { nestId = value; }
        }

        public DBSearchTextBox DbstbProfile
        {
            get { return form.dbstbProfile; }
        }

        public DBSearchTextBox DbstbMaterial
        {
            get { return form.dbstbMaterial; }
        }

        public DBSearchTextBox DbstbTreatment
        {
            get { return form.dbstbTreatment; }
        }

        public Storage_Table StorageTable
        {
            get { return _storageTable; }
            set
            {
                _storageTable = value;
                if (_storageTable != null)
                {
                    // A null table leaves boolStandardMode at its previous value.
                    boolStandardMode = _storageTable.Count > 0;
                }
            }
        }

        public Location_Table LocationTable
        {
            get { return locationTable; }
            set { locationTable = value; }
        }

        /// <summary>
        /// Constructeur du gestionnaire du formulaire [FormNestDorrevik]
        /// </summary>
        /// <param name="bs">BindingSource contenant la feuille de pose</param>
        public FormNestDorrevikManager(BindingSource bs, int lnkIDExport, ValvoNia.Base.Enums.StockType? defaultStockType = default(ValvoNia.Base.Enums.StockType?)): base(bs) {
            #region Parametrage Type StockItem
            // Stored before the branch below, which reads lnkIdExport.
            lnkIdExport = lnkIDExport;
            _defaultStockType = defaultStockType;

            // Liste des types pour les stocks de base
            _listStockType = StockTypeCollection.GetAll();

            // Liste des types pour les chutes
            _listChuteFinishedProduct = StockTypeCollection.GetChuteOption();

            // Only imbrication types are used when the stock neither comes from an export
            // (lnkIdExport 0 or less) nor falls under supplies management with company stock
            // management; in either of those two cases the liaison types are loaded instead.
            if (lnkIdExport <= 0 && !(ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement))
            {
                stockTypeListWithLiaison = StockTypeCollection.GetForImbrication();
            }
            else
            {
                // Les stocks viennent de l'export ou de la gestion des approvisionnements : types du liaison stock
                ChargeStockTypeWithLiaison();
            }

            // Translation is applied to the chosen list only; the combo starts on _listStockType
            // and SetRowElement switches it later.
            stockTypeListWithLiaison.DoTrad();

            // Initial combo source; SetRowElement replaces it with the list that matches the row.
            form.cbType.DataSource = _listStockType;
            #endregion

            // Récupère tous les profils/matériaux/traitements
            profileTable = Profile_Factory.GetAll();
            // These tables are handed to each AltTreeNode, which uses them to turn ids into names.
            materialTable = Material_Factory.GetAll();
            treatmentTable = Treatment_Factory.GetAll();

            // Affiche l’onglet général par défaut
            form.tsGeneral.SelectedTab = form.tiGeneral;

            // Type de nesting par défaut
            Nestingtype = default(NestingType);

            // Subscribed here rather than in HandleEvents, so UnhandleEvents never removes it.
            form.cbType.SelectedIndexChanged += CbType_SelectedIndexChanged;
        }

        protected override bool NewItem()
        {
            // Profile, material and type of the row that is current before the add, copied onto
            // the new row so it starts from the same values; for example a current PRF_ID of 12
            // gives the new row PRF_ID 12.
            object prfid = null;
            object matid = null;
            object typ = null;

            StockViewRow svr = bsBase.Current as StockViewRow;
            if (svr != null)
            {
                prfid = svr.PRF_ID;
                matid = svr.MAT_ID;
                typ = svr.NST_TYP;
            }

            // base.NewItem moves Current to the new row, which is why the values were read first.
            bool newItemResult = base.NewItem();
            if (newItemResult)
            {
                StockViewRow s = bsBase.Current as StockViewRow;
                if (s != null)
                {
                    // Null or DBNull values are skipped, so the new row keeps its own defaults for
                    // those fields.
                    if (!prfid.IsNullOrDbNull())
                        s.PRF_ID = prfid;
                    if (!matid.IsNullOrDbNull())
                        s.MAT_ID = matid;
                    if (!typ.IsNullOrDbNull())
                        s.NST_TYP = typ.ToInt32(0);
                }
            }

            // Focus goes to the profile box even when the add failed.
            form.dbstbProfile.Focus();
            return newItemResult;
        }

        protected override void AddNew()
        {
            base.AddNew();

            var toAdd = bsBase.Current as StockViewRow;

            // Stock issu d'un export
            if (lnkIdExport > 0)
            {
                if (toAdd != null)
                    toAdd.NST_TYP = 0;
            }
            else
            {
                // Under supplies management the first type in the combo source is taken; with the
                // default type moved first by ChargeStockTypeWithLiaison that is
                // _defaultStockType. An empty list leaves NST_TYP untouched.
                if (ModuleManager.Manager.HaveModule(Features.SuppliesManagement) && CurrentCompany.StockManagement)
                {
                    var toadd = bsBase.Current as StockViewRow;
                    if (toadd != null)
                    {
                        if (form.cbType.DataSource is StockTypeCollection types)
                        {
                            if (types.Any())
                                toadd.NST_TYP = types.First().Index;
                        }
                    }
                }
            }
            form.tsGeneral.Visible = true;
            // A plain add hides the raboutage tab; AddNewRaboutage shows it again through
            // SetFormContent(true).
            form.tiRaboutageElements.Visible = false;
        }

        public void AddNewRaboutage(List<StockItem> dorrevikList = null)
        {
            AddNew();
            // The cast assumes the row added by AddNew is a StockItem.
            StockItem dorrevikItemRow = (StockItem)bsBase.Current;

            // true forces the raboutage layout, because the new row's own Type is not read here.
            SetFormContent(true);

            // With no initial elements the user is taken to the raboutage tab to add them by drag
            // and drop; otherwise each element is inserted as a sub item and both trees are
            // rebuilt.
            if (dorrevikList == null || dorrevikList.Count <= 0)
                form.tsGeneral.SelectedTab = form.tiRaboutageElements;
            else
            {
                foreach (StockItem si in dorrevikList)
                {
                    dorrevikItemRow.InsertSubItem(si.NestDorrevikRow);
                }
                SetRowElementRaboutage();
            }
        }

        public override void Load()
        {
            base.Load();
            // Binds the form to the current row before the storage and unit setup below.
            SetRowElement(bsBase.Current as StockViewRow);

            // Emplacements gérés par les magasins ou saisis librement
            form.tbNstStr.Visible = !boolStandardMode;
            form.tbNstLoc.Visible = !boolStandardMode;
            form.dbstbStorage.Visible = boolStandardMode;
            form.dbstbLocation.Visible = boolStandardMode;
            if (boolStandardMode)
                form.dbstbStorage.Requete = Storage_Factory.RequestStorageForCompany(CurrentCompany.ID);
            form.dbstbCountry.ModeRequete = false;

            // Lie les unités
            form.tbmEdgeGapTop.SP_Unite = Param.Unite;
            form.tbmEdgeGapRight.SP_Unite = Param.Unite;
            form.tbmEdgeGapLeft.SP_Unite = Param.Unite;
            form.tbmEdgeGapBottom.SP_Unite = Param.Unite;

            // Drawing selection is shown only when drawing reservation is enabled.
            if (!Param.DrawingReservation)
            {
                form.lblDrawing.Visible = false;
                form.dbstbDrawing.Visible = false;
            }
        }

        /// <summary>
        /// Mise à jour des événements
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // Each handler added here is removed in UnhandleEvents; CbType_SelectedIndexChanged is
            // wired in the constructor instead.
            form.tvRaboutageElement.KeyDown += TvRaboutageElement_KeyDown;

            form.btnStandardEdgeGap.Click += btnStandardEdgeGap_Click;
            form.btnAllPrf.Click += btnAllPrf_Click;
            form.btnAllMat.Click += btnAllMat_Click;
            form.tvRaboutageElement.AfterNodeDrop += TvRaboutageElement_AfterNodeDrop;
            form.tvRaboutageElement.BeforeNodeDrop += TvRaboutageElement_BeforeNodeDrop;
            form.tvRaboutageElement.NodeDragFeedback += TvRaboutageElement_NodeDragFeedback;
            form.tvStock.NodeDragFeedback += TvStock_NodeDragFeedback;
            bsBase.CurrentItemChanged += BsBase_CurrentItemChanged;

            form.tsGeneral.SelectedTabChanging += TsGeneral_SelectedTabChanging;

            form.chbStandardEdgeGap.CheckedChanged += ChbStandardEdgeGap_CheckedChanged;

            form.Shown += FormNestDorrevikManager_Shown;

            form.dbstbProject.Enter += DbstbProject_Enter;
            form.dbstbDrawing.Enter += DbstbDrawing_Enter;
            form.dbstbLocation.Enter += DbstbLocation_Enter;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            form.tvRaboutageElement.KeyDown -= TvRaboutageElement_KeyDown;
            form.btnStandardEdgeGap.Click -= btnStandardEdgeGap_Click;
            form.btnAllPrf.Click -= btnAllPrf_Click;
            form.btnAllMat.Click -= btnAllMat_Click;
            form.tvRaboutageElement.NodeDragFeedback -= TvRaboutageElement_NodeDragFeedback;
            form.tvRaboutageElement.AfterNodeDrop -= TvRaboutageElement_AfterNodeDrop;
            form.tvRaboutageElement.BeforeNodeDrop -= TvRaboutageElement_BeforeNodeDrop;
            form.tvStock.NodeDragFeedback -= TvStock_NodeDragFeedback;
            bsBase.CurrentItemChanged -= BsBase_CurrentItemChanged;
            form.tsGeneral.SelectedTabChanging -= TsGeneral_SelectedTabChanging;
            form.chbStandardEdgeGap.CheckedChanged -= ChbStandardEdgeGap_CheckedChanged;
            form.Shown -= FormNestDorrevikManager_Shown;
            form.dbstbProject.Enter -= DbstbProject_Enter;
            form.dbstbDrawing.Enter -= DbstbDrawing_Enter;
            form.dbstbLocation.Enter -= DbstbLocation_Enter;
        }

        private void TvRaboutageElement_AfterNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            // Renumbers RAB_ORD from the node order after the drop; for nodes at indexes 0, 1 and
            // 2 the values are 1, 2 and 3. The sub items are then re-sorted to match.
            StockItem stockItem = _stockViewRow as StockItem;
            int idx = 0;
            while (idx < form.tvRaboutageElement.Nodes.Count)
            {
                ((form.tvRaboutageElement.Nodes[idx].DataKey as StockItemRab).NestDorrevikRabRow as NestDorrevikRab_Base_Row).RAB_ORD = form.tvRaboutageElement.Nodes[idx].Index + 1;
                idx++;
            }
            stockItem.NestDorrevikViewTable.SortSubItem(stockItem);

            // Rétablit la clé primaire retirée pendant le déplacement
            stockItem.NestDorrevikViewTable.NestDorrevikRabTable.GetTable().PrimaryKey = primaryKey;
            primaryKey = null;
            dropOnLevel1Node = false;
        }

        private void TvRaboutageElement_BeforeNodeDrop(object sender, TreeDragDropEventArgs e)
        {
            dropOnLevel1Node = true;
            StockItem stockItem = _stockViewRow as StockItem;
            // The key is detached for the duration of the drop and saved in primaryKey so
            // AfterNodeDrop can restore it.
            primaryKey = stockItem.NestDorrevikViewTable.NestDorrevikRabTable.GetTable().PrimaryKey;
            stockItem.NestDorrevikViewTable.NestDorrevikRabTable.GetTable().PrimaryKey = null;

            // A node from tvStock is copied, not moved. Its row becomes a new sub item and the
            // dragged node's DataKey is pointed at that sub item, because AfterNodeDrop reads
            // DataKey as a StockItemRab. A row with NST_QTY of 0 or less cancels the drop.
            if (e.Node.TreeControl == form.tvStock)
            {
                e.IsCopy = true;
                Neststk_Row nestDorrevikRow = ((AltTreeNode)e.Node).NestDorrevikRow;
                if (nestDorrevikRow != null && stockItem != null && Convert.ToInt32(nestDorrevikRow.NST_QTY) > 0)
                {
                    StockItemRab newItem = stockItem.InsertSubItem(nestDorrevikRow);
                    e.Node.DataKey = newItem;
                    return;
                }
                e.Cancel = true;
                return;
            }
            // Nodes already in tvRaboutageElement are moved to reorder them.
            e.IsCopy = false;
        }

        private void TvRaboutageElement_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            bool canDrop = false;
            try
            {
                //Montre que l'on ne drag pas sur les sous elements des raboutages
                if (e.ParentNode == null)
                {
                    if (e.DragNode.TreeControl != form.tvStock)
                    {
                        canDrop = true;
                    }
                    else
                    {
                        AltTreeNode dragged = e.DragNode as AltTreeNode;
                        if (dragged != null
                            && dragged.NestDorrevikRow != null
                            && (Convert.ToInt32(dragged.NestDorrevikRow.NST_QTY) - Convert.ToInt32(dragged.NestDorrevikRow.NST_USED_QTY)) > 0)// pouvoir drag & drop une feuille de pose qui a en +1
                        {
                            if (CheckOneNesting(dragged.NestDorrevikRow))
                                canDrop = true;
                        }
                    }
                }
            }
            catch
            {
                canDrop = false;
            }
            e.AllowDrop = canDrop;
        }

        private void TvRaboutageElement_KeyDown(object sender, KeyEventArgs e)
        {
            int indice;
            // Only the Delete key acts. Selected nodes are walked from last to first so the
            // remaining indexes stay valid as nodes leave the tree; a sub item whose
            // CanDeleteObject is false is left in place.
            if (e.KeyData == Keys.Delete)
            {
                if (form.tvRaboutageElement.SelectedNodes.Count > 0)
                {
                    StockItem st = (_stockViewRow as StockItem);
                    indice = form.tvRaboutageElement.SelectedNodes.Count - 1;
                    while (indice >= 0)
                    {
                        st = (_stockViewRow as StockItem);
                        StockItemRab rab = form.tvRaboutageElement.SelectedNodes[indice].DataKey as StockItemRab;

                        if (rab.CanDeleteObject())
                        {
                            st.NestDorrevikRabViewRowList.Remove(rab);
                            form.tvRaboutageElement.Nodes.Remove(form.tvRaboutageElement.SelectedNodes[indice]);
                        }
                        indice--;
                    }
                }
            }
        }

        private void TvStock_NodeDragFeedback(object sender, TreeDragFeedbackEventArgs e)
        {
            // tvStock never accepts drops, so elements can only be added to tvRaboutageElement.
            e.AllowDrop = false;
        }

        /// <summary>
        /// Appellé, lors du changement de feuille de pose
        /// </summary>
        private void BsBase_CurrentItemChanged(object sender, EventArgs e)
        {
            // During a drop the binding source may change Current; if the edited row is still in
            // the list the position is moved back to it, otherwise the form rebinds to whatever is
            // current.
            if (dropOnLevel1Node)
            {
                int idx = bsBase.IndexOf(_stockViewRow);
                if (idx != -1)
                {
                    bsBase.Position = idx;
                }
                else
                {
                    SetRowElement(bsBase.Current as StockViewRow);
                }
            }
            else
            {
                SetRowElement(bsBase.Current as StockViewRow);
            }
            // Reception date state is recomputed even when SetRowElement did nothing because the
            // row stayed the same.
            SetRowElementReception();
        }

        private void SetFormContent(bool nestRaboutage = false)
        {
            form.tsGeneral.Visible = true;
            if (_stockViewRow != null)
            {
                // A raboutage row, or a forced new raboutage, shows the elements tab and rebuilds
                // both trees.
                bool isRaboutage = nestRaboutage || _stockViewRow.Type == StockViewRowType.Raboutage;
                if (isRaboutage)
                {
                    form.tiRaboutageElements.Visible = true;
                    SetRowElementRaboutage();
                }
                else
                {
                    // The elements tab is left first if it is selected, so a hidden tab is never
                    // the selected one.
                    if (form.tsGeneral.SelectedTab == form.tiRaboutageElements)
                        form.tsGeneral.SelectedTab = form.tiGeneral;
                    form.tiRaboutageElements.Visible = false;
                }

                // The price label and box are shown only for plate nesting.
                form.lbNstPri.Visible = _stockViewRow.NestDorrevikViewTable.NestingType == NestingType.Plate;
                form.tbNstPri.Visible = _stockViewRow.NestDorrevikViewTable.NestingType == NestingType.Plate;
                form.lblLengthFactor.Visible = isRaboutage;
                form.tbmLengthFactor.Visible = isRaboutage;
                form.pbLengthFactor.Visible = isRaboutage;

                // Each editor is enabled only when its property is not read-only on the row and
                // the user has modification rights (or no function is set). Profile, material,
                // treatment, length, width and quantity are also locked for raboutage rows.
                form.dbstbMaterial.Enabled = !isRaboutage && !_stockViewRow.IsReadOnlyProperty("MAT_ID") && (function == null || function.bModification);
                form.dbstbTreatment.Enabled = !isRaboutage && !_stockViewRow.IsReadOnlyProperty("TRT_ID") && (function == null || function.bModification);
                form.dbstbProfile.Enabled = !isRaboutage && !_stockViewRow.IsReadOnlyProperty("PRF_ID") && (function == null || function.bModification);
                form.tbmLength.Enabled = !isRaboutage && !_stockViewRow.IsReadOnlyProperty("NST_LEN") && (function == null || function.bModification);
                form.tbmWidth.Enabled = !isRaboutage && !_stockViewRow.IsReadOnlyProperty("NST_WDT") && (function == null || function.bModification);
                form.iiQuantity.Enabled = !isRaboutage && !_stockViewRow.IsReadOnlyProperty("NST_QTY") && (function == null || function.bModification);
                // The type can be changed only on rows with no LNK_ID.
                form.cbType.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_TYP")) && (_stockViewRow.LNK_ID is DBNull) && (function == null || function.bModification);
                form.tbNstCst.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_CST") && (function == null || function.bModification));
                form.tbNstLoc.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_LOC") && (function == null || function.bModification));
                form.tbNstStr.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_STR") && (function == null || function.bModification));
                // The storage field uses the same read-only flag as the free-text storage field,
                // and the location field uses the same flag as free-text location, matching
                // tbNstStr and tbNstLoc above.
                form.dbstbStorage.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_STR") && (function == null || function.bModification));
                form.dbstbLocation.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_LOC") && (function == null || function.bModification));
                form.tbNstCmt1.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_CMT_1") && (function == null || function.bModification));
                form.tbNstCmt2.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_CMT_2") && (function == null || function.bModification));
                form.tbNstCmt3.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_CMT_3") && (function == null || function.bModification));
                // The unit picker also needs no display unit defined on the row and no default
                // unit in the parameters.
                form.upUnit.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_UNI") && !_stockViewRow.IsDisplayUnitDefined() && !Param.UniteDefaut && (function == null || function.bModification));
                // Edge gaps stay editable only while nothing of the row is used; for example
                // NST_USED_QTY 2 disables the checkbox, the button and the group.
                form.chbStandardEdgeGap.Enabled = (_stockViewRow.NST_USED_QTY.ToInt32(0) <= 0 && (function == null || function.bModification));
                form.btnStandardEdgeGap.Enabled = form.grpEdgeGap.Enabled = form.chbStandardEdgeGap.Enabled;
                form.tbOrder.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_ORD") && (function == null || function.bModification));
                form.tbSupplier.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_SGN") && (function == null || function.bModification));
                form.tbCertificate.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_MTC") && (function == null || function.bModification));
                form.tbExternalReference.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_REF") && (function == null || function.bModification));
                SetRowElementReception();
                form.dbstbCountry.Enabled = (!_stockViewRow.IsReadOnlyProperty("CNT_ID") && (function == null || function.bModification));
                form.tbmExternalLength.Enabled = (!_stockViewRow.IsReadOnlyProperty("NST_EXT_LEN") && (function == null || function.bModification));

                // Runs last so project and drawing enabling follows the current type.
                HandleNestingType();
            }
        }

        private void SetRowElementReception()
        {
            if (_stockViewRow != null)
            {
                // The reception date is editable only for types 2 and 5, on top of the usual
                // read-only and rights checks; a missing type counts as 0 and disables it.
                form.dtReceptionDate.Enabled = ((!_stockViewRow.IsReadOnlyProperty("NST_DAT") && (function == null || function.bModification)) && ((_stockViewRow.NST_TYP.ToInt32(0) == 2 || _stockViewRow.NST_TYP.ToInt32(0) == 5)));
            }
        }

        private void SetRowElement(StockViewRow stViewRow)
        {
            // Nothing happens when the same row is passed again, so the tab and subscriptions are
            // not reset needlessly.
            if (_stockViewRow != stViewRow)
            {
                if (_stockViewRow != null)
                {
                    _stockViewRow.PropertyChanged -= _stockViewRow_PropertyChanged;
                }
                var src = form.cbType.DataSource as StockTypeCollection;
                // Combo source rule: type 9 uses the chute list, a LNK_ID greater than 0 uses the
                // full list, anything else (including a null row) uses the liaison list.
                var bradavan = stockTypeListWithLiaison;
                if (stViewRow != null)
                {
                    if (stViewRow.NST_TYP.ToInt32(0) == 9)
                        bradavan = _listChuteFinishedProduct;
                    else if (stViewRow.LNK_ID.ToInt32(0) > 0)
                        bradavan = _listStockType;
                }
                // The source is replaced only when it differs, and ResetBindings pushes the row's
                // value back into the combo after the swap.
                if (src != bradavan)
                {
                    form.cbType.DataSource = bradavan;
                    form.bsFormEdit.ResetBindings(false);
                }
                _stockViewRow = stViewRow;
                if (_stockViewRow != null)
                {
                    // Subscribed after the field is set, because the handler reads _stockViewRow.
                    _stockViewRow.PropertyChanged += _stockViewRow_PropertyChanged;

                    if (Variables.IsModeDebugTech)
                        form.Text = string.Format("{0} {1}", Traduction.TradWord("Feuille de Pose"), _stockViewRow.NestDorrevikRow.NST_ID);
                }
                // false: the raboutage layout depends only on the row's own Type here.
                SetFormContent(false);
                form.tsGeneral.SelectedTab = form.tiGeneral;
            }
        }

        private void _stockViewRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // On an NST_LCK notification the location name is refreshed from LocationTable. If the
            // row has no storage yet, storage id and name are taken from that location; with no
            // location, the name is cleared. LocationTable must be set.
            if (e.PropertyName == "NST_LCK")
            {
                if (_stockViewRow.LOC_ID != DBNull.Value)
                {
                    Location_Row lr = locationTable.FindPrimaryKey(_stockViewRow.LOC_ID);
                    if (lr != null)
                    {
                        _stockViewRow.NestDorrevikRow.LOC_NAM = lr.LOC_NAM;
                        if (_stockViewRow.STR_ID == DBNull.Value)
                        {
                            _stockViewRow.STR_ID = lr.STR_ID;
                            _stockViewRow.NestDorrevikRow.STR_NAM = lr["STR_NAM"];
                        }
                    }
                }
                else
                {
                    _stockViewRow.NestDorrevikRow.LOC_NAM = DBNull.Value;
                }
            }
            else if (e.PropertyName == "CUSTOMER_ORDER_LIST")
            {
                if (_stockViewRow.STR_ID != DBNull.Value)
                {
                    Storage_Row str = _storageTable.FindPrimaryKey(_stockViewRow.STR_ID);
                    if (str != null)
                    {
                        _stockViewRow.NestDorrevikRow.STR_NAM = str.STR_NAM;
                    }
                }
                else
                {
                    _stockViewRow.NestDorrevikRow.STR_NAM = DBNull.Value;
                }
                if (_stockViewRow.LOC_ID != DBNull.Value)
                {
                    Location_Row lr = locationTable.FindPrimaryKey(_stockViewRow.LOC_ID);
                    if (lr != null)
                    {
                        if (_stockViewRow.STR_ID.ToInt32(0) != lr.STR_ID.ToInt32(0))
                        {
                            _stockViewRow.LOC_ID = DBNull.Value;
                        }
                    }
                    else
                    {
                        _stockViewRow.LOC_ID = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Génère la liste des feuilles de pose des raboutages
        /// </summary>
        private void SetRowElementRaboutage()
        {
            // Only StockItem rows have sub items; any other row leaves both trees unchanged.
            StockItem stockRow = _stockViewRow as StockItem;
            if (stockRow != null)
            {
                // Old nodes are removed and then disposed, which detaches each AltTreeNode from
                // its row's PropertyChanged.
                List<Node> oldNodes = form.tvRaboutageElement.Nodes.Cast<Node>().Concat(form.tvStock.Nodes.Cast<Node>()).ToList();
                form.tvRaboutageElement.Nodes.Clear();
                form.tvStock.Nodes.Clear();
                foreach (Node oldNode in oldNodes)
                    oldNode.Dispose();

                // Remplissage de la liste des feuilles de pose
                Neststk_Row nr = null;

                Neststk_Table neststktable = stockRow.NestDorrevikViewTable.NestDorrevikTable;
                int idx = 0;
                while (idx < neststktable.Count)
                {
                    nr = neststktable[idx];
                    // Candidates for tvStock: any other row of the table with NST_LCK below 2 (a
                    // missing value counts as 0), not yet referenced in the raboutage table, and
                    // with the same profile as the edited row.
                    if ((Convert.ToInt32(nr.NST_ID) != Convert.ToInt32(stockRow.NestDorrevikRow.NST_ID)) && (nr.NST_LCK.ToInt32(0) < 2))
                    {
                        // The filter is built from the row's NST_ID as text.
                        var drlist = stockRow.NestDorrevikViewTable.NestDorrevikRabTable.SelectDataRows("NST_ID=" + ((nr.NST_ID).ToString()));
                        if (drlist.Length == 0 && nr.PRF_ID.ToInt32(0) == stockRow.NestDorrevikRow.PRF_ID.ToInt32(0))
                        {
                            // Ajout le profile dans la list des profile disponible pour le raboutage
                            AltTreeNode node = new AltTreeNode(profileTable, materialTable, treatmentTable, nr);
                            form.tvStock.Nodes.Add(node);
                        }
                    }
                    idx++;
                }

                int idx2 = 0;
                while (idx2 < stockRow.ChildRows.Count)
                {
                    AltTreeNode node = new AltTreeNode(profileTable, materialTable, treatmentTable, stockRow.ChildRows[idx2]);
                    // The absolute SecondOrder is the target index. When it is past the end the
                    // node is appended; for example with 2 nodes present, SecondOrder -1 inserts
                    // at index 1 and SecondOrder 5 appends.
                    int i = System.Math.Abs(stockRow.ChildRows[idx2].SecondOrder);
                    if (i > form.tvRaboutageElement.Nodes.Count)
                    {
                        form.tvRaboutageElement.Nodes.Add(node);
                    }
                    else
                    {
                        form.tvRaboutageElement.Nodes.Insert(i, node);
                    }
                    idx2++;
                }
            }
        }

        private bool CheckOneNesting(Neststk_Row nestDorrevikRow)
        {
            return true;
        }

        private void ChbStandardEdgeGap_CheckedChanged(object sender, EventArgs e)
        {
            SetRowTitrageEdgeGap();
        }

        private void SetRowTitrageEdgeGap()
        {
            // Bindings are cleared first because adding a second binding to the same Text property
            // throws.
            form.tbmEdgeGapTop.DataBindings.Clear();
            form.tbmEdgeGapRight.DataBindings.Clear();
            form.tbmEdgeGapBottom.DataBindings.Clear();
            form.tbmEdgeGapLeft.DataBindings.Clear();
            // Unchecked: the four boxes are bound to the row's own NST_ETP/NST_ERH/NST_EBT/NST_ELF
            // values and are editable.
            if (!form.chbStandardEdgeGap.Checked)
            {
                form.tbmEdgeGapTop.DataBindings.Add("Text", form.bsFormEdit, "NST_ETP", true, DataSourceUpdateMode.OnPropertyChanged);
                form.tbmEdgeGapRight.DataBindings.Add("Text", form.bsFormEdit, "NST_ERH", true, DataSourceUpdateMode.OnPropertyChanged);
                form.tbmEdgeGapBottom.DataBindings.Add("Text", form.bsFormEdit, "NST_EBT", true, DataSourceUpdateMode.OnPropertyChanged);
                form.tbmEdgeGapLeft.DataBindings.Add("Text", form.bsFormEdit, "NST_ELF", true, DataSourceUpdateMode.OnPropertyChanged);
                form.tbmEdgeGapBottom.ReadOnly = false;
                form.tbmEdgeGapLeft.ReadOnly = false;
                form.tbmEdgeGapRight.ReadOnly = false;
                form.tbmEdgeGapTop.ReadOnly = false;
                form.tbmEdgeGapBottom.isNull = false;
                form.tbmEdgeGapLeft.isNull = false;
                form.tbmEdgeGapRight.isNull = false;
                form.tbmEdgeGapTop.isNull = false;
                form.btnStandardEdgeGap.Visible = false;
            }
            else if (drwWork != null && drwWork.Rows.Count > 1)
            {
                form.tbmEdgeGapBottom.ReadOnly = false;
                form.tbmEdgeGapTop.SP_Val = 0.0;
                form.tbmEdgeGapRight.SP_Val = 0.0;
                form.tbmEdgeGapBottom.SP_Val = 0.0;
                form.tbmEdgeGapLeft.SP_Val = 0.0;
                form.tbmEdgeGapTop.isNull = true;
                form.tbmEdgeGapRight.isNull = true;
                form.tbmEdgeGapBottom.isNull = true;
                form.tbmEdgeGapLeft.isNull = true;
                form.tbmEdgeGapTop.ReadOnly = false;
                form.tbmEdgeGapRight.ReadOnly = false;
                form.tbmEdgeGapLeft.ReadOnly = false;
                form.btnStandardEdgeGap.Visible = true;
            }
            else
            {
                // Checked with one or no rows: read-only boxes. One row shows its DWK_ values;
                // none shows zeros and hides the button. drwWork is still null until the edge-gap
                // tab has been opened, which also leads here.
                form.tbmEdgeGapTop.ReadOnly = true;
                form.tbmEdgeGapRight.ReadOnly = true;
                form.tbmEdgeGapBottom.ReadOnly = true;
                form.tbmEdgeGapLeft.ReadOnly = true;
                form.tbmEdgeGapTop.isNull = false;
                form.tbmEdgeGapRight.isNull = false;
                form.tbmEdgeGapBottom.isNull = false;
                form.tbmEdgeGapLeft.isNull = false;
                if (drwWork != null && drwWork.Rows.Count == 1)
                {
                    form.tbmEdgeGapTop.SP_Val = drwWork.Rows[0]["DWK_ETP"].ToDouble(0.0);
                    form.tbmEdgeGapBottom.SP_Val = drwWork.Rows[0]["DWK_EBT"].ToDouble(0.0);
                    form.tbmEdgeGapRight.SP_Val = drwWork.Rows[0]["DWK_ERH"].ToDouble(0.0);
                    form.tbmEdgeGapLeft.SP_Val = drwWork.Rows[0]["DWK_ELF"].ToDouble(0.0);
                    form.btnStandardEdgeGap.Visible = true;
                }
                else
                {
                    form.tbmEdgeGapTop.SP_Val = 0.0;
                    form.tbmEdgeGapRight.SP_Val = 0.0;
                    form.tbmEdgeGapBottom.SP_Val = 0.0;
                    form.tbmEdgeGapLeft.SP_Val = 0.0;
                    form.btnStandardEdgeGap.Visible = false;
                }
            }
        }

        /// <summary>
        /// Charge les types du liaison stock, le type par défaut en tête de liste
        /// </summary>
        private void ChargeStockTypeWithLiaison()
        {
            // Liste des type pour les stocks
            stockTypeListWithLiaison = StockTypeCollection.GetForLiaisonStock();
            // Rebuilt only when a default type is set and the list does not already start with it.
            // A second copy is fetched because the first is cleared; for example types 2, 5, 7
            // with default 5 become 5, 2, 7. A default absent from the list leaves the order
            // unchanged.
            if (stockTypeListWithLiaison?.Any() == true && _defaultStockType != null && stockTypeListWithLiaison.First().Index != (int)_defaultStockType)
            {
                var listResult = StockTypeCollection.GetForLiaisonStock();
                stockTypeListWithLiaison.Clear();
                foreach (var item in listResult)
                {
                    if (item.Index == (int)_defaultStockType)
                    {
                        stockTypeListWithLiaison.Add(item);
                        break;
                    }
                }

                foreach (var item in listResult)
                {
                    if (item.Index != (int)_defaultStockType)
                    {
                        stockTypeListWithLiaison.Add(item);
                    }
                }
            }
        }

        private void btnAllPrf_Click(object sender, EventArgs e)
        {
            if (_stockViewRow != null)
            {
                // The profile filter is required when the button is not checked; the material
                // button below works the same way.
                _stockViewRow.ProfileFilterRequired = !((DevComponents.DotNetBar.ButtonX)sender).Checked;
            }
        }

        private void btnAllMat_Click(object sender, EventArgs e)
        {
            if (_stockViewRow != null)
            {
                _stockViewRow.MaterialFilterRequired = !((DevComponents.DotNetBar.ButtonX)sender).Checked;
            }
        }

        private void TsGeneral_SelectedTabChanging(object sender, DevComponents.DotNetBar.TabStripTabChangingEventArgs e)
        {
            int? prfid = null;
            int? matid = null;
            // Only the move to the edge-gap tab loads data. Edge gaps are fetched only when none
            // are cached or the profile or material id changed; for example reopening the tab with
            // the same PRF 12 and MAT 3 reuses drwWork. A null id is passed as null.
            if (e.NewTab == form.tiEdgeGap)
            {
                if (!_stockViewRow.NestDorrevikRow.PRF_ID.IsNullOrDbNull())
                {
                    prfid = _stockViewRow.NestDorrevikRow.PRF_ID.ToInt32(-1);
                }
                if (!_stockViewRow.NestDorrevikRow.MAT_ID.IsNullOrDbNull())
                {
                    matid = _stockViewRow.NestDorrevikRow.MAT_ID.ToInt32(-1);
                }
                if ((drwWork == null) || (prfIdWork != prfid) || (matIdWork != matid))
                {
                    drwWork = Neststk_Factory.GetEdgeGapForNestDorrevik(prfid, matid);
                    prfIdWork = prfid;
                    matIdWork = matid;
                }
                SetRowTitrageEdgeGap();
            }
        }

        private void FormNestDorrevikManager_Shown(object sender, EventArgs e)
        {
            form.dbstbProfile.Focus();
        }

        private void DbstbProject_Enter(object sender, EventArgs e)
        {
            // The query is rebuilt on each entry from nestId, so NesId must be set first.
            form.dbstbProject.Requete = Project_Factory.RequestGetByNesId(nestId);
        }

        private void DbstbDrawing_Enter(object sender, EventArgs e)
        {
            // A non-numeric COM_ID is passed as -1.
            form.dbstbDrawing.Requete = Drawing_Factory.RequestDrawingForNesting(nestId, _stockViewRow.COM_ID.ToInt32(-1));
        }

        private void DbstbLocation_Enter(object sender, EventArgs e)
        {
            // Without a storage, every location of the company is offered; otherwise only that
            // storage's locations.
            if (_stockViewRow.STR_ID == DBNull.Value)
                form.dbstbLocation.Requete = Location_Factory.GetRequestLocationWithStorageForCompany(CurrentCompany.ID);
            else
            {
                form.dbstbLocation.Requete = Location_Factory.GetRequestLocationForStorage(_stockViewRow.STR_ID.ToInt32(0));
            }
        }

        private void HandleNestingType()
        {
            if (_stockViewRow != null)
            {
                // Types 4, 5 and 6 count as material; types 10, 11 and 12 count as chute and as
                // material too. COM_ID is cleared for non-material types and DWG_ID for non-chute
                // types. For example type 11 keeps both and enables both boxes, type 5 clears
                // DWG_ID, and type 2 clears both and disables both.
                int typNst = Convert.ToInt32(_stockViewRow.NST_TYP.ToString());
                bool typIsMatiere = typNst == 4 || typNst == 5 || typNst == 6;
                bool typIsChute = typNst == 10 || typNst == 11 || typNst == 12;
                if (typIsChute)
                {
                    typIsMatiere = true;
                }
                if (!typIsMatiere)
                {
                    _stockViewRow.COM_ID = DBNull.Value;
                }
                if (!typIsChute)
                {
                    _stockViewRow.DWG_ID = DBNull.Value;
                }
                form.dbstbProject.Enabled = typIsMatiere;
                form.dbstbDrawing.Enabled = typIsChute;
            }
        }

        private void CbType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            HandleNestingType();
        }

        private void btnStandardEdgeGap_Click(object sender, EventArgs e)
        {
            // Shows the cached edge-gap rows in a dialog; using disposes the dialog after it
            // closes.
            using (var edit = new FormWorkstationEdgeGapForStockManager(drwWork))
            {
                edit.Load();
                edit.ShowDialog();
            }
        }

        /// <summary>
        /// Noeud d'arbre affichant une feuille de pose (profil, matière, traitement, longueur, quantité disponible)
        /// </summary>
        private class AltTreeNode : Node
        {
            /// <summary>
            /// Node Text shows the profile and the four cells show material, treatment, length and
            /// free quantity in that order. The cached ids, length and quantities let each setter
            /// skip lookups when a value has not changed.
            /// </summary>
            private UnitConverter unitConverter;
            private StockViewRow stockViewRow;
            private Neststk_Row nestDorrevikRow;
            private Cell cellMaterial;
            private Cell cellTreatment;
            private Cell cellLength;
            private Cell cellQuantity;
            private Profile_Table profileTable;
            private Material_Table materialTable;
            private Treatment_Table treatmentTable;
            private Profile_Row profileRow;
            private Material_Row materialRow;
            private Treatment_Row treatmentRow;
            private double length;
            /// <summary>
            /// The -1 starting values differ from any real count, so the first SetQuantity always
            /// writes the cell; a node whose quantity is null shows -1.
            /// </summary>
            private int quantity = -1;
            private int usedQuantity = -1;
            /// <summary>
            /// Because the ids start at -1, which is also the value a null id maps to, a null
            /// profile, material or treatment on a new node leaves that text empty instead of
            /// writing the unknown label.
            /// </summary>
            private int profileId = -1;
            private int materialId = -1;
            private int treatmentId = -1;

            public Neststk_Row NestDorrevikRow
            {
                get { return nestDorrevikRow; }
            }

            /// <summary>
            /// The view-row form keys the node by its StockViewRow, while the row form below keys
            /// it by the Neststk_Row.
            /// </summary>
            public AltTreeNode(Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable, StockViewRow nestDorrevikViewRow)
                : this(profileTable, materialTable, treatmentTable, null, nestDorrevikViewRow)
            {
            }

            public AltTreeNode(Profile_Table profileTable, Material_Table materialTable, Treatment_Table treatmentTable, Neststk_Row nestDorrevikRow)
                : this(profileTable, materialTable, treatmentTable, nestDorrevikRow, null)
            {
            }

            private AltTreeNode(Profile_Table profiles, Material_Table materials, Treatment_Table treatments, Neststk_Row row, StockViewRow viewRow)
            {
                // Lengths are formatted in the unit set in the parameters.
                unitConverter = new UnitConverter();
                unitConverter.SP_Unite = Param.Unite;
                unitConverter.SP_Type = default(MeasurementType);
                profileTable = profiles;
                materialTable = materials;
                treatmentTable = treatments;

                cellMaterial = new Cell();
                cellMaterial.Name = "cellMaterial";
                Cells.Add(cellMaterial);
                cellTreatment = new Cell();
                cellTreatment.Name = "cellTreatment";
                Cells.Add(cellTreatment);
                cellLength = new Cell();
                cellLength.Name = "cellLength";
                Cells.Add(cellLength);
                cellQuantity = new Cell();
                cellQuantity.Name = "cellQuantity";
                Cells.Add(cellQuantity);

                if (viewRow != null)
                {
                    stockViewRow = viewRow;
                    // Both paths subscribe to the underlying Neststk_Row, so the cells follow
                    // later edits of that row.
                    SetNestDorrevikRow(stockViewRow.NestDorrevikRow);
                    DataKey = stockViewRow;
                }
                else
                {
                    SetNestDorrevikRow(row);
                    DataKey = nestDorrevikRow;
                }
            }

            private void SetNestDorrevikRow(Neststk_Row row)
            {
                // Switching rows moves the PropertyChanged subscription; a null row resets the
                // key, the name and every cell.
                if (nestDorrevikRow != row)
                {
                    if (nestDorrevikRow != null)
                    {
                        nestDorrevikRow.PropertyChanged -= NestDorrevikRow_PropertyChanged;
                    }
                    nestDorrevikRow = row;
                    if (nestDorrevikRow != null)
                    {
                        nestDorrevikRow.PropertyChanged += NestDorrevikRow_PropertyChanged;
                        Name = nestDorrevikRow.NST_ID.ToString();
                        SetProfile(nestDorrevikRow.PRF_ID);
                        SetMaterial(nestDorrevikRow.MAT_ID);
                        SetTreatment(nestDorrevikRow.TRT_ID);
                        SetLength(nestDorrevikRow.NST_LEN);
                        SetQuantity(nestDorrevikRow.NST_QTY, nestDorrevikRow.NST_USED_QTY);
                    }
                    else
                    {
                        DataKey = null;
                        Name = null;
                        SetProfile(DBNull.Value);
                        SetMaterial(DBNull.Value);
                        SetTreatment(DBNull.Value);
                        SetLength(DBNull.Value);
                        SetQuantity(DBNull.Value, DBNull.Value);
                    }
                }
            }

            private void NestDorrevikRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Only the changed value is refreshed; NST_QTY and NST_USED_QTY both refresh the
                // quantity cell.
                if (e.PropertyName == "PRF_ID")
                {
                    SetProfile(nestDorrevikRow.PRF_ID);
                    return;
                }
                if (e.PropertyName == "MAT_ID")
                {
                    SetMaterial(nestDorrevikRow.MAT_ID);
                    return;
                }
                if (e.PropertyName == "TRT_ID")
                {
                    SetTreatment(nestDorrevikRow.TRT_ID);
                    return;
                }
                if (e.PropertyName == "NST_LEN")
                {
                    SetLength(nestDorrevikRow.NST_LEN);
                    return;
                }
                if (e.PropertyName == "NST_QTY" || e.PropertyName == "NST_USED_QTY")
                {
                    SetQuantity(nestDorrevikRow.NST_QTY, nestDorrevikRow.NST_USED_QTY);
                }
            }

            private void SetProfile(object value)
            {
                int id = -1;
                if (value != DBNull.Value && value != null)
                    id = Convert.ToInt32(value);
                // An id not found in the table shows the translated unknown label and resets the
                // cached id to -1.
                if (profileId != id)
                {
                    profileRow = profileTable.FindPrimaryKey(id);
                    if (profileRow != null)
                    {
                        Text = profileRow.PRF_NAM.ToString().Trim();
                        profileId = id;
                    }
                    else
                    {
                        Text = Traduction.TradWord("Profil inconnu");
                        profileId = -1;
                    }
                }
            }

            private void SetMaterial(object value)
            {
                int id = -1;
                if (value != DBNull.Value && value != null)
                    id = Convert.ToInt32(value);
                if (materialId != id)
                {
                    materialRow = materialTable.FindPrimaryKey(id);
                    if (materialRow != null)
                    {
                        cellMaterial.Text = materialRow.MAT_NAM.ToString().Trim();
                        materialId = id;
                    }
                    else
                    {
                        cellMaterial.Text = Traduction.TradWord("Matière inconnue");
                        materialId = -1;
                    }
                }
            }

            private void SetTreatment(object value)
            {
                int id = -1;
                if (value != DBNull.Value && value != null)
                    id = Convert.ToInt32(value);
                if (treatmentId != id)
                {
                    treatmentRow = treatmentTable.FindPrimaryKey(id);
                    if (treatmentRow != null)
                    {
                        cellTreatment.Text = treatmentRow.TRT_NOM.ToString().Trim();
                        treatmentId = id;
                    }
                    else
                    {
                        cellTreatment.Text = Traduction.TradWord("Traitement inconnu");
                        treatmentId = -1;
                    }
                }
            }

            private void SetQuantity(object qty, object usedQty)
            {
                int newQuantity = -1;
                int newUsedQuantity = 0;
                // A missing quantity becomes -1 and a missing used quantity 0; for example 5 and 2
                // show 3.
                if (qty != DBNull.Value && qty != null)
                    newQuantity = Convert.ToInt32(qty);
                if (usedQty != DBNull.Value && usedQty != null)
                    newUsedQuantity = Convert.ToInt32(usedQty);
                if (quantity != newQuantity || usedQuantity != newUsedQuantity)
                {
                    usedQuantity = newUsedQuantity;
                    quantity = newQuantity;
                    // Shows the free count, quantity minus used. A missing used value counts as 0, so
                    // for example a quantity of 5 with no used value shows 5.
                    cellQuantity.Text = (quantity - usedQuantity).ToString();
                }
            }

            private void SetLength(object value)
            {
                // A missing length becomes 0, which matches the initial cache and so leaves the
                // cell as it is; 2500 is formatted through the unit converter.
                double newLength = 0d;
                if (value != DBNull.Value && value != null)
                    newLength = Convert.ToDouble(value);
                if (length != newLength)
                {
                    length = newLength;
                    cellLength.Text = unitConverter.SetVal(length);
                }
            }

            protected override void Dispose(bool disposing)
            {
                // Detaches from the row so that the row does not keep the disposed node alive;
                // nestDorrevikRow must not be null here.
                nestDorrevikRow.PropertyChanged -= NestDorrevikRow_PropertyChanged;
                base.Dispose(disposing);
            }
        }
    }
}
