/*
 * Drives a multi-part edit form: it reads the selected part rows, shows in each control the value
 * all of them share (blank when they differ), and writes any later control change back into every
 * selected part row through SetParamValue. A machining table built from the same selection is
 * edited in a second grid. On save, BeforeSave deletes zero-quantity tools from the end of that
 * table, queues CAM status updates for tools whose quantity changed, and applies the added and
 * removed tool ids and the drilling references to each part. AfterOpenAndNew loads the hole
 * references, fills the controls and locks every selected PCE_ID, and FormVisible builds the tool
 * table and records its TOL_IDs in _TolIdsTempo. Save and Cancel compare against that snapshot and
 * then refresh it. The _DataLoading flag keeps control fills done by code from being written back
 * as edits.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Profile;
using NormeLin.Base.Supplier;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.PartView;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Manager of FormPartMultiModif; the base class calls the protected overrides below during the
    /// form's life cycle, and the event handlers turn control edits into row writes.
    /// </summary>
    public class FormPartMultiModifManager : FormStandardManager<FormPartMultiModif>
    {
        #region Attributs

        // Boolean.
        List<string> _ModifProperties = new List<string>();
        /// <summary>
        /// Bold font used for modified grid cells. It is built the first time one is formatted,
        /// from that cell's font, and reused for every later modified cell.
        /// </summary>
        Font _ModifFont = null;
        /// <summary>
        /// True while the controls are filled by code. The text handlers then skip SetParamValue,
        /// and SetParamValue writes no rows; RefreshDgvPart and the clear buttons set it around
        /// their own control changes.
        /// </summary>
        bool _DataLoading;
        /// <summary>
        /// Set by any ListChanged on partToolTable. It gates the tool diff in BeforeSave and is
        /// reset by AfterSave and Cancel.
        /// </summary>
        bool _PartToolChanged;
        /// <summary>
        /// Set whenever one of the four drilling panels changes its RadioButtonValue. It gates the
        /// drilling-reference pass in BeforeSave; AfterSave and Cancel reset it.
        /// </summary>
        bool _AssemblyShapeChange;
        /// <summary>
        /// True when at least one selected part has a web hole. RefreshDgvPart recomputes it; it
        /// enables the matching panel and, with the three flags below, gates the drilling pass in
        /// BeforeSave.
        /// </summary>
        bool _HasWebHole;
        /// <summary>
        /// Same rule as _HasWebHole, for the top flange face.
        /// </summary>
        bool _HasTopFlangeHole;
        /// <summary>
        /// Same rule as _HasWebHole, for the bottom flange face.
        /// </summary>
        bool _HasBottomFlangeHole;
        /// <summary>
        /// Same rule as _HasWebHole, for the back web face.
        /// </summary>
        bool _HasBackWebHole;

        // Entier.
        List<int> _TolIdsTempo = new List<int>();
        /// <summary>
        /// Distinct PCE_IDs of the selection, filled in AfterOpenAndNew and used as the lock keys.
        /// </summary>
        private HashSet<int> _partIds;
        /// <summary>
        /// Kept so SetParamValue can redraw this column after a TYP_ID change; BuildColumns must
        /// have run before that.
        /// </summary>
        private DataGridViewComboBoxExColumn _ColumnTypePiec;
        /// <summary>
        /// Kept so SetParamValue can redraw this column after a SUP_ID change.
        /// </summary>
        private DbSearchTextBoxColumn _ColumnSupplierCode;
        /// <summary>
        /// Set by SetParamValue when a templated-part property is written and at least one selected
        /// row is a template part. Cancel clears it; AfterSave leaves it as it is.
        /// </summary>
        private bool _TemplatedPartChanged;
        /// <summary>
        /// Read-only view of _TemplatedPartChanged for the code that opened the form.
        /// </summary>
        public bool TemplatedPartChanged => _TemplatedPartChanged;

        // Auto-complétion.
        private AutoCompleteStringCollection _ModCmt1Collection;
        /// <summary>
        /// Suggestion lists for the comment, description and supply text boxes. RefreshDgvPart
        /// clears them and adds each distinct trimmed value of the selection, the empty string
        /// included.
        /// </summary>
        private AutoCompleteStringCollection _ModCmt2Collection;
        private AutoCompleteStringCollection _ModCmt3Collection;
        private AutoCompleteStringCollection _ModCmt4Collection;
        /// <summary>
        /// Feeds tbApprovisionement (column PCE_APP), not the supplier search box.
        /// </summary>
        private AutoCompleteStringCollection _ModSupplierCollection;

        // Liste - ListeGérée.
        private SortableBindingList<PartView_Row> _partViewRowList;
        /// <summary>
        /// The selected rows. Nearly every method here iterates this list, so it must be set before
        /// the form's overrides run.
        /// </summary>
        public SortableBindingList<PartView_Row> PartViewRowList
        {
            get { return _partViewRowList; }
            set { _partViewRowList = value; }
        }

        private PartView_Table _partViewTable;
        /// <summary>
        /// Source of ComNbRev and of the column key names passed by the handlers. FormVisible adds
        /// it to SpDatabase and BeforeClose removes it.
        /// </summary>
        public PartView_Table PartViewTable
        {
            get { return _partViewTable; }
            set { _partViewTable = value; }
        }

        // Table.
        private PartTool_Table partToolTable;
        /// <summary>
        /// Lock over all selected PCE_IDs, taken in AfterOpenAndNew and deleted in BeforeClose if
        /// it is set.
        /// </summary>
        private LockRequete _lock;
        /// <summary>
        /// Tooling of the current company. BeforeSave loads it the first time it needs a tool
        /// lookup and keeps it for later saves.
        /// </summary>
        private Tooling_Table _toolingTable;
        /// <summary>
        /// Hole-reference rows for the selected parts whose PRF_CAT is not "100", "110" or "120".
        /// It is loaded once in AfterOpenAndNew, and RefreshDgvPart filters it per PCE_ID.
        /// </summary>
        private DataTable _templatedPartHoleRefs;
        /// <summary>
        /// Hole reference for each PCE_ID, rebuilt by every RefreshDgvPart. BeforeSave indexes it
        /// by each row's id, so the list must not change between the two; a repeated PCE_ID makes
        /// Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, PartHoleRef> _partHoleRefs;

        // Form.
        private bool _fromArchive;

        public bool FromArchive
        {
            get { return _fromArchive; }
            set { _fromArchive = value; }
        }

        #endregion Attributs

        /// <summary>
        /// Profile category shared by the whole selection. It is Null when the categories differ or
        /// the list is empty, and BeforeSave asks for confirmation of a profile change only in that
        /// Null case.
        /// </summary>
        private ValvoNia.Base.Enums.Profile_Category prfCat = ValvoNia.Base.Enums.Profile_Category.Null;

        #region Constructeur

        //Intialise les combobox.
        public FormPartMultiModifManager()
        {
            _ModifProperties = new List<string>();
            _ModCmt1Collection = new AutoCompleteStringCollection();
            _ModCmt2Collection = new AutoCompleteStringCollection();
            _ModCmt3Collection = new AutoCompleteStringCollection();
            _ModCmt4Collection = new AutoCompleteStringCollection();
            _ModSupplierCollection = new AutoCompleteStringCollection();

            // Comportements.
            Form.dgvPart.AllowUserToAddRows = false;
            // The part grid is display only: rows cannot be added, deleted or edited there, and
            // every change goes through the controls above it.
            Form.dgvPart.AllowUserToDeleteRows = false;
            Form.dgvPart.CanEditGrid = false;

            // Initialisation des controles.
            DisableBtnDelete = true;
            // New, delete and print are disabled on this manager, so it only edits the rows it was
            // given.
            DisableBtnNew = true;
            DisableBtnPrint = true;
            // Columns are built here, before any handler runs, because SetParamValue uses
            // _ColumnTypePiec and _ColumnSupplierCode.
            BuildColumns();
            _TolIdsTempo = new List<int>();
            // The combo box shows the translated text and returns the item value, which is what
            // SetParamValue later receives as "Keyass_Id".
            Form.cbKeyassType.DisplayMember = TradComboListItem.TradTextConstant;
            Form.cbKeyassType.ValueMember = TradComboListItem.ValueConstant;
            TradComboList<TradComboListItem> keyassPartTypeList = TradComboListHelper.GetAll(new KeyassPartType[] { });
            // When subcontracting is off, the list is built with InStock (the bought kind) passed in. Otherwise it
            // is built with no part types passed.
            if (Param.SubContracting == false)
                keyassPartTypeList = TradComboListHelper.GetAll(KeyassPartType.InStock);
            // Texts are translated before the list is bound.
            keyassPartTypeList.DoTrad();
            Form.cbKeyassType.DataSource = keyassPartTypeList;
            // Called after the data source is bound, so supplier visibility matches the first
            // selected value.
            ShowSupplierCombobox();
        }

        #endregion Constructeur

        #region Méthodes protegées par contrat

        /// <summary>
        /// Drops pending edits. RefreshDgvPart refills every control from the rows and rebuilds
        /// _partHoleRefs, and the tool grid reverts its own changes.
        /// </summary>
        protected override void Cancel()
        {
            RefreshDgvPart();
            Form.dgvPartTool.AfterCancel();
            _ModifProperties.Clear();
            // Taken after AfterCancel so the next save diffs against the reverted tool table, not
            // the edited one.
            RefreshTolIdsTempo();
            _AssemblyShapeChange = false;
            _PartToolChanged = false;
            _TemplatedPartChanged = false;
        }

        /// <summary>
        /// Builds the shared machining table from the selected rows. Because RefreshTolIdsTempo
        /// reads partToolTable, it cannot run before this method.
        /// </summary>
        protected override void FormVisible()
        {
            // Table(s), TableView(s).
            partToolTable = PartTool_Factory.GetByPartViewTable(_partViewRowList);
            // The revision handlers are attached only with GestionRevision, and BeforeClose
            // detaches them under the same condition.
            if (Param.GestionRevision)
            {
                partToolTable.OnBeforeDeleteRow += DnaPart_OnBeforeDeleteRow;
                partToolTable.RowDataColumnChange += DnaPart_RowDataColumnChange;
            }

            Form.dgvPartTool.SetTable(partToolTable);
            // Both tables are registered with SpDatabase; BeforeClose removes the part view table
            // again.
            SpDatabase.Add(partToolTable);
            PartViewTable.AddToDatabase(SpDatabase);
            Form.dgvPart.DataSource = PartViewRowList;
            // The TOL_ID snapshot is taken as soon as the table is loaded, so it holds the tools
            // present before any user edit.
            RefreshTolIdsTempo();
            // Focus starts on the description field of the general tab.
            Form.ActiveControl = Form.tbDescription;
            Form.tbDescription.Focus();
            Form.Refresh();
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
            // ListChanged is hooked last, so changes raised while the table is bound and
            // registered above do not set _PartToolChanged.
            partToolTable.ListChanged += _DnaPartRowList_ListChanged;
        }

        protected override void BeforeSave(CancelEventArgs e)
        {
            // Demande de confirmation lors d'un changement de profil
            if (prfCat == Profile_Category.Null)
            {
                // The warning appears only when the selection mixes categories (or is empty) and
                // "PRF_CAT" is among the keys SetParamValue recorded.
                if (_ModifProperties.Contains("PRF_CAT"))
                {
                    // The message warns that a profile change destroys the sub-element
                    // configuration and resets the drilling data; OK continues the save.
                    if (MessageBox.Show(Traduction.TradWord("Attention en changeant le profil d'une partie pièce vous détruiser les configurations de ses sous éléments") + Environment.NewLine +
                        Traduction.TradWord("Les informations de perçages seront réinitialiser") + "." + Environment.NewLine, Traduction.TradWord("Modification multiple"), SP_Message_Image.Question, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        // Cancelling the dialog sets e.Cancel and skips the steps below.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Suppression des usinages de quantité nulle en fin de liste
            List<UsiNeedUpdate> usiNeedUpdateList = null;
            // Walks back from the last tool row. Rows whose quantity is exactly 0 are deleted,
            // rows with a null, DBNull or non-zero quantity are kept, and the walk stops at the
            // first row that CanDeleteObject refuses.
            if (_PartToolChanged)
            {
                if (partToolTable != null)
                {
                    var present = partToolTable.GetLast();
                    while (present != null && present.CanDeleteObject())
                    {
                        if (CompareFunctions.NullOrDbNull(present.PTO_QTY) == false)
                        {
                            if (((int)present.PTO_QTY) == 0)
                            {
                                partToolTable.DeleteRowCourant();
                            }
                        }
                        present = partToolTable.GetPrevious();
                    }
                }

                // The list is created only when tools changed; later reads of it sit inside
                // _PartToolChanged checks, so it is never read while null.
                usiNeedUpdateList = new List<UsiNeedUpdate>();
                if (partToolTable != null)
                {
                    // Only rows in the Modified state are read. Added and deleted rows are outside
                    // ModifiedCurrent, so a new tool never queues a CAM update here.
                    var rows = partToolTable.SelectDataRows(string.Empty, string.Empty, DataViewRowState.ModifiedCurrent);
                    if (rows.Length > 0)
                    {
                        foreach (var row in rows)
                        {
                            var partToolRow = row.ToSpRow<PartTool_Row>();
                            if (partToolRow != null)
                            {
                                // A modified row queues CAM updates only if its PTO_QTY field
                                // itself was updated.
                                if (partToolRow.IsFieldUpdate(PartTool_Factory.sPTO_QTY))
                                {

                                    // Loaded on first need for the current company, then reused.
                                    if (_toolingTable == null) _toolingTable = Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);
                                    var tooling = _toolingTable.FindPrimaryKey(partToolRow.TOL_ID);
                                    if (tooling != null)
                                    {
                                        // TOL_COR is read as an integer (0 when missing) and
                                        // parsed into Usinage. Enum.Parse accepts any numeric
                                        // string, even one with no named member.
                                        ValvoNia.Base.Enums.Usinage usinage = (ValvoNia.Base.Enums.Usinage)System.Enum.Parse(typeof(ValvoNia.Base.Enums.Usinage), tooling.TOL_COR.ToInt32(0).ToString());
                                        // Looks up the master machining whose correspondence
                                        // matches this tool's machining; nothing is queued when
                                        // none is found or its Correspondance is not above 0.
                                        var usinageMaitre = ValvoNia.Base.Usinage.GetUsinageMaitreByCorrespondance((int)usinage);

                                        if (usinageMaitre != null)
                                        {
                                            if (usinageMaitre.Correspondance > 0)
                                            {
                                                // When the tool's machining is the master itself,
                                                // every sub-machining not yet defined for that
                                                // master in the tooling table is queued; otherwise
                                                // only the tool's own machining is queued. Each
                                                // entry carries TOL_ID and PTO_USI, with 0 for
                                                // missing values.
                                                if (usinageMaitre.Correspondance == (int)usinage)
                                                {
                                                    foreach (var usinageToSave in _toolingTable.GetSousUsinageNotDefinedForUsinageMaitre((Usinage_Maitre)usinageMaitre.Correspondance))
                                                    {
                                                        usiNeedUpdateList.Add(new UsiNeedUpdate(usinageToSave, usinageMaitre, ((PartTool_Row)partToolRow).TOL_ID.ToInt32(0), ((PartTool_Row)partToolRow).PTO_USI.ToInt32(0)));
                                                    }
                                                }
                                                else
                                                {
                                                    usiNeedUpdateList.Add(new UsiNeedUpdate(usinage, usinageMaitre, ((PartTool_Row)partToolRow).TOL_ID.ToInt32(0), ((PartTool_Row)partToolRow).PTO_USI.ToInt32(0)));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // boucle pour update les pièces
            if ((_PartToolChanged) || (_AssemblyShapeChange))
            {
                // Each selected part receives the drilling and tool changes in turn.
                foreach (PartView_Row ScePartViewRow in _partViewRowList)
                {
                    if (_AssemblyShapeChange)
                    {
                        // The drilling pass runs only if at least one selected part has a hole on
                        // some face.
                        if (_HasWebHole || _HasTopFlangeHole || _HasBottomFlangeHole || _HasBackWebHole)
                        {
                            // Parts with PRF_CAT "100", "110" or "120" are skipped; RefreshDgvPart
                            // gave those an empty PartHoleRef.
                            if (ScePartViewRow.PRF_CAT.ToString() != "100")
                            {
                                if (ScePartViewRow.PRF_CAT.ToString() != "110")
                                {
                                    if (ScePartViewRow.PRF_CAT.ToString() != "120")
                                    {
                                        // The current panel values are read as references; a panel
                                        // showing 0 gives EmptyWeb.
                                        PercageRef webRef = ConvertPercageRef(Form.rbpPercageAme);
                                        PercageRef topFlangeRef = ConvertPercageRef(Form.rbpPercageAileSup);
                                        PercageRef bottomFlangeRef = ConvertPercageRef(Form.rbpPercageAileInf);
                                        PercageRef backWebRef = ConvertPercageRef(Form.rbpPercageAmeArriere);
                                        // Throws KeyNotFoundException if this PCE_ID was not in
                                        // the list when RefreshDgvPart last ran.
                                        var holeRef = _partHoleRefs[ScePartViewRow.PCE_ID.ToInt32(0)];
                                        // A face counts as changed only if the part has a hole on
                                        // it and its stored reference differs from the panel. If
                                        // any face changed, all four references are written
                                        // together. For example, a panel web value of 1 gives
                                        // WebOnMainFace, so a part whose web hole is already
                                        // WebOnMainFace and whose other faces match is left alone.
                                        bool newWebRef = holeRef.HaveWebHole && holeRef.WebRef != webRef;
                                        bool newTopFlangeRef = holeRef.HaveTopFlangeHole && holeRef.TopFlangeRef != topFlangeRef;
                                        bool newBottomFlangeRef = holeRef.HaveBottomFlangeHole && holeRef.BottomFlangeRef != bottomFlangeRef;
                                        bool newBackWebRef = holeRef.HaveBackWebHole && holeRef.BackWebRef != backWebRef;
                                        if (newWebRef || newTopFlangeRef || newBottomFlangeRef || newBackWebRef)
                                            ScePartViewRow.GetPartRow().SetPercageReference(webRef, topFlangeRef, bottomFlangeRef, backWebRef);
                                    }
                                }
                            }
                        }
                    }

                    if (_PartToolChanged)
                    {
                        // Read once per part and used after the tool diff.
                        bool DisplayToolingCod = Param.DisplayToolingCod;

                        // BradavanUsi is reloaded for each part before the diff, so the add and remove
                        // steps work on that part's current list.
                        ScePartViewRow.GetPartRow().LoadBradavanUsi();

                        // Tool ids that were in the snapshot but are no longer in the table are
                        // removed from the part.
                        foreach (var usiToRemove in _TolIdsTempo)
                        {
                            if (partToolTable.FindByTolId(usiToRemove) == null)
                            {
                                ScePartViewRow.GetPartRow().BradavanUsi.Remove(usiToRemove);
                            }
                        }

                        // Tool ids in the table that were not in the snapshot are added. For
                        // example, snapshot {5, 8} and table {8, 9} remove 5, add 9 and leave 8 as
                        // it is.
                        foreach (PartTool_Row row in partToolTable)
                        {
                            var usiToAdd = Convert.ToInt32(row.TOL_ID);
                            if (_TolIdsTempo.Contains(usiToAdd) == false)
                            {
                                ScePartViewRow.GetPartRow().BradavanUsi.Add(usiToAdd);
                            }
                        }

                        // CAM status is updated only for the queued entries whose TolId the part
                        // now holds; see UpdatePartCam.
                        if (usiNeedUpdateList.Count > 0)
                            UpdatePartCam(ScePartViewRow, usiNeedUpdateList);

                        // With DisplayToolingCod, the part's tool name list is rebuilt and
                        // TOL_NAM_LIST is announced as changed so bound views refresh.
                        if (DisplayToolingCod)
                        {
                            ScePartViewRow.GetPartRow().UpdateTolCodList();
                            ScePartViewRow.GetPartRow().NotifyDataColumnChanged("TOL_NAM_LIST", ScePartViewRow.GetPartRow().TOL_NAM_LIST);
                        }
                    }

                }
            }
        }


        protected override void BeforeClose()
        {
            // An enabled cancel button means unsaved edits exist; they are cancelled before the
            // lock and tables are released.
            if (Form.tsBtnCancel.Enabled == true)
                Action_Cancel();
            // The lock is deleted only if AfterOpenAndNew managed to set it.
            if (_lock.IsSet) _lock.Delete();
            if (_partViewTable != null)
                _partViewTable.RemoveFromDataBase();
            if (Param.GestionRevision)
            {
                if (partToolTable != null)
                {
                    partToolTable.OnBeforeDeleteRow -= DnaPart_OnBeforeDeleteRow;
                    partToolTable.RowDataColumnChange -= DnaPart_RowDataColumnChange;
                }
            }

            // Detaches the handler FormVisible attached last.
            partToolTable.ListChanged -= _DnaPartRowList_ListChanged;
            // Base cleanup runs after this class has released its own resources.
            base.BeforeClose();
        }

        /// <summary>
        /// After a save, the markers are cleared and the snapshot is retaken, so the next save
        /// diffs against the saved tool table.
        /// </summary>
        protected override void AfterSave()
        {
            _ModifProperties.Clear();
            RefreshTolIdsTempo();
            _AssemblyShapeChange = false;
            _PartToolChanged = false;
        }

        /// <summary>
        /// Runs when the form opens: it collects the ids, loads the hole references, fills the
        /// controls and takes the lock, in that order.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Déclarations
            _partIds = new HashSet<int>();
            HashSet<int> animationPartPieceIds = new HashSet<int>();

            // Every id goes into _partIds for the lock; only ids outside categories "100", "110"
            // and "120" go into the hole-reference query.
            foreach (PartView_Row ScePartViewRow in _partViewRowList)
            {
                var pceID = ScePartViewRow.PCE_ID.ToInt32(0);
                if (_partIds.Contains(pceID) == false)
                {
                    _partIds.Add(pceID);
                }

                if (ScePartViewRow.PRF_CAT.ToString() != "100")
                {
                    if (ScePartViewRow.PRF_CAT.ToString() != "110")
                    {
                        if (ScePartViewRow.PRF_CAT.ToString() != "120")
                        {
                            if (animationPartPieceIds.Contains(pceID) == false)
                            {
                                animationPartPieceIds.Add(pceID);
                            }
                        }
                    }
                }
            }

            // Loaded before RefreshDgvPart, which filters this table per part.
            _templatedPartHoleRefs = Part_Factory.GetHoleRefForParts(animationPartPieceIds, true);
            RefreshDgvPart();

            // Création du verrou et vérification
            _lock = new LockRequete("PCE_ID", _partIds, Name);
            // The lock covers every selected PCE_ID at once. If it cannot be taken, Verrou is set
            // to BloqueEnEcriture (view only) for the whole form.
            if (_lock.Add(true))
            {
                this.Verrou = Verrou.Modifiable;
            }
            else
            {
                this.Verrou = Verrou.BloqueEnEcriture;
            }
        }

        protected override void HandleEvents()
        {
            // Référencement des handlers.
            base.HandleEvents();
            Form.tbApprovisionement.TextChanged += tbApprovisionement_TextChanged;
            Form.dbstbFinition.PropertyChanged += DbstbFinition_PropertyChanged;
            Form.dbstbGroup.PropertyChanged += DbstbGroup_PropertyChanged;
            Form.rbpPercageAmeArriere.PropertyChanged += RbpPercageAmeArriere_PropertyChanged;
            Form.tbCom3.TextChanged += tbCom3_TextChanged;
            Form.dbstbNuance.PropertyChanged += DbstbNuance_PropertyChanged;
            Form.btnClearApprovisionement.Click += BtnClearApprovisionement_Click;
            Form.btnClearDescription.Click += BtnClearDescription_Click;
            Form.dbstbTraitement.PropertyChanged += DbstbTraitement_PropertyChanged;
            Form.btnClearGroup.Click += BtnClearGroup_Click;
            Form.btnClearType.Click += BtnClearType_Click;
            Form.tbCom2.TextChanged += TbComm2_TextChanged;
            Form.rbpPercageAileInf.PropertyChanged += RbpPercageAileInf_PropertyChanged;
            Form.rbpPercageAileSup.PropertyChanged += RbpPercageAileSup_PropertyChanged;
            Form.btnClearCmt3.Click += BtnClearCmt3_Click;
            Form.btnClearCmt2.Click += BtnClearCmt2_Click;
            Form.dbstbGroup.Load += DbstbGroup_Load;
            Form.dbstbSupplier.Load += DbstbSupplier_Load;
            Form.btnClearSupplier.Click += BtnClearSupplier_Click;
            Form.dbstbProfile.PropertyChanged += DbstbProfile_PropertyChanged;
            Form.dbstbSupplier.PropertyChanged += DbstbSupplier_PropertyChanged;
            Form.tbDescription.TextChanged += TbDescription_TextChanged;
            Form.btnClearPainting.Click += BtnClearPainting_Click;
            Form.btnClearTreatment.Click += BtnClearTreatment_Click;
            Form.rbpPercageAme.PropertyChanged += RbpPercageAme_PropertyChanged;
            Form.dgvPart.CellFormatting += DgvPart_CellFormatting;
            Form.btnClearCmt1.Click += BtnClearCmt1_Click;
            Form.tbCom1.TextChanged += TbCom1_TextChanged;
            Form.dbstbType.PropertyChanged += Type_PropertyChanged;
            Form.cbKeyassType.SelectedValueChanged += CbKeyassType_SelectedValueChanged;
        }

        protected override void UnhandleEvents()
        {
            // Déréférencement des handlers.
            base.UnhandleEvents();
            Form.tbApprovisionement.TextChanged -= tbApprovisionement_TextChanged;
            Form.rbpPercageAmeArriere.PropertyChanged -= RbpPercageAmeArriere_PropertyChanged;
            Form.tbCom3.TextChanged -= tbCom3_TextChanged;
            Form.btnClearApprovisionement.Click -= BtnClearApprovisionement_Click;
            Form.btnClearDescription.Click -= BtnClearDescription_Click;
            Form.tbCom2.TextChanged -= TbComm2_TextChanged;
            Form.rbpPercageAileInf.PropertyChanged -= RbpPercageAileInf_PropertyChanged;
            Form.rbpPercageAileSup.PropertyChanged -= RbpPercageAileSup_PropertyChanged;
            Form.btnClearCmt3.Click -= BtnClearCmt3_Click;
            Form.btnClearCmt2.Click -= BtnClearCmt2_Click;
            Form.btnClearSupplier.Click -= BtnClearSupplier_Click;
            Form.dbstbNuance.PropertyChanged -= DbstbNuance_PropertyChanged;
            Form.dbstbGroup.Load -= DbstbGroup_Load;
            Form.dbstbSupplier.Load -= DbstbSupplier_Load;
            Form.cbKeyassType.SelectedValueChanged -= CbKeyassType_SelectedValueChanged;
            Form.btnClearPainting.Click -= BtnClearPainting_Click;
            Form.btnClearTreatment.Click -= BtnClearTreatment_Click;
            Form.btnClearCmt1.Click -= BtnClearCmt1_Click;
            Form.tbCom1.TextChanged -= TbCom1_TextChanged;
            Form.dbstbType.PropertyChanged -= Type_PropertyChanged;
            Form.dbstbFinition.PropertyChanged -= DbstbFinition_PropertyChanged;
            Form.dbstbGroup.PropertyChanged -= DbstbGroup_PropertyChanged;
            Form.rbpPercageAme.PropertyChanged -= RbpPercageAme_PropertyChanged;
            Form.dbstbProfile.PropertyChanged -= DbstbProfile_PropertyChanged;
            Form.dbstbSupplier.PropertyChanged -= DbstbSupplier_PropertyChanged;
            Form.tbDescription.TextChanged -= TbDescription_TextChanged;
            Form.btnClearGroup.Click -= BtnClearGroup_Click;
            Form.btnClearType.Click -= BtnClearType_Click;
            Form.dgvPart.CellFormatting -= DgvPart_CellFormatting;
            Form.dbstbTraitement.PropertyChanged -= DbstbTraitement_PropertyChanged;
        }

        private void _DnaPartRowList_ListChanged(object sender, ListChangedEventArgs e)
        {
            _PartToolChanged = true;
            if (Param.GestionRevision)
            {
                if (e.ListChangedType == ListChangedType.ItemChanged)
                {
                    partToolTable[e.NewIndex][PartTool_Row.COM_NB_REV] = PartViewTable.ComNbRev;
                }
            }
        }

        private void DnaPart_RowDataColumnChange(object sender, DataColumnChangeEventArgs e)
        {
            foreach (PartView_Row ScePartViewRow in _partViewRowList)
            {
                if (((Row)ScePartViewRow.GetPartRow()).ContainProperty(Part_Pce_Factory.sPCE_COD))
                {
                    ((Row)ScePartViewRow.GetPartRow())[Part_Pce_Factory.sPCE_COD] =
                        ScePartViewRow.PartViewTable.ComNbRev;
                }
            }
        }

        private void DnaPart_OnBeforeDeleteRow(object sender, SPDeleteRowEventArgs e)
        {
            foreach (PartView_Row ScePartViewRow in _partViewRowList)
            {
                if (((Row)ScePartViewRow.GetPartRow()).ContainProperty(Part_Pce_Factory.sPCE_COD))
                {
                    ((Row)ScePartViewRow.GetPartRow())[Part_Pce_Factory.sPCE_COD] =
                        ScePartViewRow.PartViewTable.ComNbRev;
                }
            }
        }

        /// <summary>
        /// Mémorise les usinages présents dans la liste
        /// </summary>
        private void RefreshTolIdsTempo()
        {
            _TolIdsTempo.Clear();
            foreach (PartTool_Row row in partToolTable)
            {
                _TolIdsTempo.Add(System.Convert.ToInt32(row.TOL_ID));
            }
        }

        /// <summary>
        /// Initialise les controles depuis les valeurs communes des pièces
        /// </summary>
        private void RefreshDgvPart()
        {
            // Merges the selection into one set of control values. The first row seeds each value,
            // and any later row that differs resets it to "" for text or -1 for ids. For example,
            // CMT1 values "A", "A", "B" leave tbCom1 empty with suggestions "A" and "B". A value
            // once reset stays reset, so "A", "B", "A" also ends empty.
            bool isFirst = true;
            _partHoleRefs = new Dictionary<int, PartHoleRef>();

            // Evite de prendre en compte les modifs lors de l'initialisation des champs
            _DataLoading = true;
            // The hole flags are cleared first so they describe only the current selection.
            _HasWebHole = false;
            _HasTopFlangeHole = false;
            _HasBottomFlangeHole = false;
            _HasBackWebHole = false;

            // EmptyWeb is the starting and the reset value for all four drilling references.
            PercageRef webPercage = PercageRef.EmptyWeb, topFlangePercage = PercageRef.EmptyWeb, bottomFlangePercage = PercageRef.EmptyWeb, backWebPercage = PercageRef.EmptyWeb;
            string commRef1 = string.Empty, commRef2 = string.Empty, commRef3 = string.Empty, description = string.Empty, supplier = string.Empty;
            // -1 means either no value on the row or no common value across the rows; both show as
            // an empty control.
            int profileId = -1, refTransformationId = -1, materialId = -1, finitionId = -1, groupId = -1, typeId = -1, kpceType = -1, supplierid = -1;
            // Null after the loop means the selection mixes the three categories below with other
            // ones.
            bool? basicProfile = null;
            ValvoNia.Base.Enums.Profile_Category profCat = ValvoNia.Base.Enums.Profile_Category.Null;

            _ModCmt1Collection.Clear();
            _ModCmt2Collection.Clear();
            _ModCmt3Collection.Clear();
            _ModCmt4Collection.Clear();
            _ModSupplierCollection.Clear();

            // With an empty list, no control is touched and prfCat becomes Null.
            if (_partViewRowList.Count > 0)
            {
                // Each row is reduced to plain values first: null or DBNull columns stay "" or -1,
                // and text columns are trimmed.
                foreach (PartView_Row pvr in _partViewRowList)
                {
                    string rowCommRef1 = string.Empty, rowCommRef2 = string.Empty, rowCommRef3 = string.Empty, rowDescription = string.Empty, rowSupplier = string.Empty;
                    int rowProfileId = -1, rowRefTransformationId = -1, rowMaterialId = -1, rowFinitionId = -1, rowGroupId = -1, rowTypeId = -1, rowKpceType = -1, rowSupplierid = -1;
                    PartHoleRef holeRef = null;
                    var pceId = System.Convert.ToInt32(pvr.PCE_ID);

                    // Parts outside categories "100", "110" and "120" take their hole reference
                    // from their own rows in _templatedPartHoleRefs; the others get a default
                    // PartHoleRef.
                    if (pvr.PRF_CAT.ToString() != "100" && pvr.PRF_CAT.ToString() != "110" && pvr.PRF_CAT.ToString() != "120")
                    {
                        holeRef = PartHoleRef.GetPerRefResult(_templatedPartHoleRefs.Select(string.Format("PCE_ID = {0}", pvr.PCE_ID), "PCE_ID asc"));
                    }
                    else
                    {
                        holeRef = new PartHoleRef();
                    }

                    // Dictionary.Add throws if the same PCE_ID appears twice in the list.
                    _partHoleRefs.Add(pvr.PCE_ID.ToInt32(0), holeRef);

                    // One part with a hole on a face is enough to enable that face's panel.
                    if (holeRef.HaveWebHole)
                        _HasWebHole = true;

                    if (holeRef.HaveTopFlangeHole)
                        _HasTopFlangeHole = true;

                    if (holeRef.HaveBottomFlangeHole)
                        _HasBottomFlangeHole = true;

                    if (holeRef.HaveBackWebHole)
                        _HasBackWebHole = true;

                    // True for the same three categories that get a default hole reference.
                    bool rowBasicProfile = pvr.PRF_CAT.ToString() == "100" || pvr.PRF_CAT.ToString() == "110" || pvr.PRF_CAT.ToString() == "120";

                    // A category that cannot be converted reads as Null.
                    var rowProfCat = pvr.PRF_CAT.ToProfileCategory(ValvoNia.Base.Enums.Profile_Category.Null);

                    // Null and DBNull are both checked, since either can stand for a missing value
                    // in these rows.
                    if (pvr.PCE_CMT1 != null)
                    {
                        if (pvr.PCE_CMT1 != DBNull.Value)
                        {
                            rowCommRef1 = pvr.PCE_CMT1.ToString().Trim();
                        }
                    }

                    if (pvr.PCE_CMT2 != null)
                    {
                        if (pvr.PCE_CMT2 != DBNull.Value)
                        {
                            rowCommRef2 = pvr.PCE_CMT2.ToString().Trim();
                        }
                    }

                    if (pvr.PCE_CMT3 != null)
                    {
                        if (pvr.PCE_CMT3 != DBNull.Value)
                        {
                            rowCommRef3 = pvr.PCE_CMT3.ToString().Trim();
                        }
                    }

                    if (pvr.PCE_DES != null)
                    {
                        if (pvr.PCE_DES != DBNull.Value)
                        {
                            rowDescription = pvr.PCE_DES.ToString().Trim();
                        }
                    }

                    if (pvr.PCE_APP != null)
                    {
                        if (pvr.PCE_APP != DBNull.Value)
                        {
                            rowSupplier = pvr.PCE_APP.ToString().Trim();
                        }
                    }

                    if (pvr.TRT_ID != null)
                    {
                        if (pvr.TRT_ID != DBNull.Value)
                        {
                            // Convert.ToInt32 requires the non-null id columns to hold a numeric
                            // value.
                            rowRefTransformationId = Convert.ToInt32(pvr.TRT_ID);
                        }
                    }

                    if (pvr.PRF_ID != null)
                    {
                        if (pvr.PRF_ID != DBNull.Value)
                        {
                            rowProfileId = Convert.ToInt32(pvr.PRF_ID);
                        }
                    }

                    if (pvr.MAT_ID != null)
                    {
                        if (pvr.MAT_ID != DBNull.Value)
                        {
                            rowMaterialId = Convert.ToInt32(pvr.MAT_ID);
                        }
                    }

                    if (pvr.PNT_ID != null)
                    {
                        if (pvr.PNT_ID != DBNull.Value)
                        {
                            rowFinitionId = Convert.ToInt32(pvr.PNT_ID);
                        }
                    }

                    if (pvr.GRP_ID != null)
                    {
                        if (pvr.GRP_ID != DBNull.Value)
                        {
                            rowGroupId = Convert.ToInt32(pvr.GRP_ID);
                        }
                    }

                    if (pvr.PCE_TYP_ID != null)
                    {
                        if (pvr.PCE_TYP_ID != DBNull.Value)
                        {
                            rowTypeId = Convert.ToInt32(pvr.PCE_TYP_ID);
                        }
                    }

                    if (pvr.KPCE_TYP != null)
                    {
                        if (pvr.KPCE_TYP != DBNull.Value)
                        {
                            rowKpceType = Convert.ToInt32(pvr.KPCE_TYP);
                        }
                    }

                    if (pvr.SUP_ID != null)
                    {
                        if (pvr.SUP_ID != DBNull.Value)
                        {
                            rowSupplierid = Convert.ToInt32(pvr.SUP_ID);
                        }
                    }

                    // Every distinct value, the empty string included, becomes an autocomplete
                    // suggestion.
                    if (_ModCmt1Collection.Contains(rowCommRef1) == false)
                        _ModCmt1Collection.Add(rowCommRef1);
                    if (_ModCmt2Collection.Contains(rowCommRef2) == false)
                        _ModCmt2Collection.Add(rowCommRef2);
                    if (_ModCmt3Collection.Contains(rowCommRef3) == false)
                        _ModCmt3Collection.Add(rowCommRef3);
                    if (_ModCmt4Collection.Contains(rowDescription) == false)
                        _ModCmt4Collection.Add(rowDescription);
                    if (_ModSupplierCollection.Contains(rowSupplier) == false)
                        _ModSupplierCollection.Add(rowSupplier);

                    // The first row seeds all common values, including the four drilling
                    // references, whether or not that part has the hole.
                    if (isFirst)
                    {
                        isFirst = false;
                        commRef1 = rowCommRef1;
                        commRef2 = rowCommRef2;
                        commRef3 = rowCommRef3;
                        description = rowDescription;
                        supplier = rowSupplier;
                        profileId = rowProfileId;
                        refTransformationId = rowRefTransformationId;
                        materialId = rowMaterialId;
                        finitionId = rowFinitionId;
                        groupId = rowGroupId;
                        typeId = rowTypeId;
                        kpceType = rowKpceType;
                        supplierid = rowSupplierid;
                        webPercage = holeRef.WebRef;
                        topFlangePercage = holeRef.TopFlangeRef;
                        bottomFlangePercage = holeRef.BottomFlangeRef;
                        backWebPercage = holeRef.BackWebRef;
                        basicProfile = rowBasicProfile;
                        profCat = rowProfCat;
                    }

                    // profCat stays set only if every part has the same category. A mixed
                    // selection ends as Null, which BeforeSave uses to decide on the
                    // confirmation.
                    if (profCat != rowProfCat)
                    {
                        profCat = Profile_Category.Null;
                    }

                    // Any row that differs from the first one in basic-ness makes it null.
                    if (basicProfile != rowBasicProfile)
                    {
                        basicProfile = null;
                    }

                    // Text values that differ reset to an empty string.
                    if (rowCommRef1 != commRef1)
                    {
                        commRef1 = string.Empty;
                    }

                    if (rowCommRef2 != commRef2)
                    {
                        commRef2 = string.Empty;
                    }

                    if (rowCommRef3 != commRef3)
                    {
                        commRef3 = string.Empty;
                    }

                    if (rowDescription != description)
                    {
                        description = string.Empty;
                    }

                    if (rowSupplier != supplier)
                    {
                        supplier = string.Empty;
                    }

                    // Id values that differ reset to -1.
                    if (rowFinitionId != finitionId)
                    {
                        finitionId = -1;
                    }

                    if (rowRefTransformationId != refTransformationId)
                    {
                        refTransformationId = -1;
                    }

                    if (rowProfileId != profileId)
                    {
                        profileId = -1;
                    }

                    if (rowMaterialId != materialId)
                    {
                        materialId = -1;
                    }

                    if (rowGroupId != groupId)
                    {
                        groupId = -1;
                    }

                    if (rowTypeId != typeId)
                    {
                        typeId = -1;
                    }

                    if (rowKpceType != kpceType)
                    {
                        kpceType = -1;
                    }

                    if (rowSupplierid != supplierid)
                    {
                        supplierid = -1;
                    }

                    // Only parts with a hole on a face can reset that face's common reference. For
                    // example, if the first part has a web hole set to WebOnMainFace and a second
                    // part has no web hole, the panel still shows WebOnMainFace.
                    if (holeRef.HaveWebHole && webPercage != holeRef.WebRef)
                        webPercage = PercageRef.EmptyWeb;

                    if (holeRef.HaveTopFlangeHole && topFlangePercage != holeRef.TopFlangeRef)
                        topFlangePercage = PercageRef.EmptyWeb;

                    if (holeRef.HaveBottomFlangeHole && bottomFlangePercage != holeRef.BottomFlangeRef)
                        bottomFlangePercage = PercageRef.EmptyWeb;

                    if (holeRef.HaveBackWebHole && backWebPercage != holeRef.BackWebRef)
                        backWebPercage = PercageRef.EmptyWeb;
                }

                // _DataLoading is still true here, so the text handlers fired by these assignments
                // skip SetParamValue, and SetParamValue writes no rows.
                SetPercageReference(Form.rbpPercageAme, webPercage);
                SetPercageReference(Form.rbpPercageAileSup, topFlangePercage);
                SetPercageReference(Form.rbpPercageAileInf, bottomFlangePercage);
                SetPercageReference(Form.rbpPercageAmeArriere, backWebPercage);
                Form.tbCom1.Text = commRef1;
                Form.tbCom1.AutoCompleteCustomSource = _ModCmt1Collection;
                Form.tbCom2.Text = commRef2;
                Form.tbCom2.AutoCompleteCustomSource = _ModCmt2Collection;
                Form.tbCom3.Text = commRef3;
                Form.tbCom3.AutoCompleteCustomSource = _ModCmt3Collection;
                Form.tbDescription.Text = description;
                Form.tbDescription.AutoCompleteCustomSource = _ModCmt4Collection;
                Form.tbApprovisionement.Text = supplier;
                Form.tbApprovisionement.AutoCompleteCustomSource = _ModSupplierCollection;
                // The panels of faces that no selected part has are disabled.
                Form.rbpPercageAme.Enabled = _HasWebHole;
                Form.rbpPercageAileSup.Enabled = _HasTopFlangeHole;
                Form.rbpPercageAileInf.Enabled = _HasBottomFlangeHole;
                Form.rbpPercageAmeArriere.Enabled = _HasBackWebHole;
                if (finitionId == -1)
                    Form.dbstbFinition.ValeurCleInt = null;
                else
                    Form.dbstbFinition.ValeurCleInt = finitionId;
                if (profileId == -1)
                    Form.dbstbProfile.ValeurCleInt = null;
                else
                    Form.dbstbProfile.ValeurCleInt = profileId;
                // The profile search is usable only when all parts agree on basic-ness, and its
                // query then lists either the "100" or the "1xx" visible profiles.
                Form.dbstbProfile.Enabled = basicProfile != null;
                if (basicProfile != null)
                {
                    Form.dbstbProfile.ModeRequete = true;
                    Form.dbstbProfile.Requete = Profile_Factory.sRequeteProfilVisible((Boolean)basicProfile ? "100" : "1xx");
                }

                if (materialId == -1)
                    Form.dbstbNuance.ValeurCleInt = null;
                else
                    Form.dbstbNuance.ValeurCleInt = materialId;
                if (refTransformationId == -1)
                    Form.dbstbTraitement.ValeurCleInt = null;
                else
                    Form.dbstbTraitement.ValeurCleInt = refTransformationId;
                if (groupId == -1)
                    Form.dbstbGroup.ValeurCleInt = null;
                else
                    Form.dbstbGroup.ValeurCleInt = groupId;
                if (typeId == -1)
                    Form.dbstbType.ValeurCleInt = null;
                else
                    Form.dbstbType.ValeurCleInt = typeId;
                // With no common key type, the combo box is set to value 0.
                if (kpceType == -1)
                    Form.cbKeyassType.SelectedValue = 0;
                else
                    Form.cbKeyassType.SelectedValue = (int)kpceType;
                if (supplierid == -1)
                    Form.dbstbSupplier.ValeurCleInt = null;
                else
                    Form.dbstbSupplier.ValeurCleInt = supplierid;
            }

            // Set even for an empty list, where it stays Null; the loading flag is cleared last.
            prfCat = profCat;
            _DataLoading = false;
        }

        /// <summary>
        /// Set la valeur applicative
        /// </summary>
        private void SetParamValue(string tableKey, object value, string requestKeyColumnName = null, string replacementValue = null)
        {
            // Records which column is edited, using the request column when given and tableKey
            // otherwise. DgvPart_CellFormatting matches grid DataPropertyName values against these
            // keys, and repeats do no harm to the Contains check.
            if (requestKeyColumnName == null)
                _ModifProperties.Add(tableKey);
            else
                _ModifProperties.Add(requestKeyColumnName);

            // Null, an empty string and an int of 0 or less all become DBNull. For example, a
            // group key of 0 is written as DBNull.
            if (value == null)
                 value = System.DBNull.Value;

            if ((value != System.DBNull.Value) && (value is string))
            {
                if (string.IsNullOrEmpty(value.ToString()))
                    value = System.DBNull.Value;
            }
            else if ((value != System.DBNull.Value) && (value is int))
            {
                if ((int)value <= 0)
                    value = System.DBNull.Value;
            }

            // Only changes made by the user reach the rows; during loading, the key is recorded
            // and nothing else happens.
            if (_DataLoading == false)
            {
                foreach (PartView_Row ScePartViewRow in _partViewRowList)
                {
                    // For the profile name column, the else branch below is skipped, so this
                    // method sets only PRF_NAM from replacementValue on each row, and only for a
                    // non-empty value.
                    if (requestKeyColumnName == PartView_Factory.sPRF_NOM)
                    {
                        if (value.ToStringValue() != null)
                        {
                            if (value.ToStringValue().Length > 0)
                                ScePartViewRow.PRF_NAM = replacementValue;
                        }

                    }
                    else
                    {
                        ((Row)ScePartViewRow.GetPartRow())[tableKey] = value;
                        if (tableKey == PartViewTable.PCE_MAN)
                        {
                            ScePartViewRow.GetPartRow().PCE_MAN = 1;
                        }
                    }

                    // TYP_ID is copied to the keyass row too, where DBNull is stored as 0.
                    if (tableKey == PartView_Factory.sTYP_ID)
                    {
                        if (value == DBNull.Value)
                            ScePartViewRow.GetKeyAssRow()[tableKey] = 0;
                        else
                            ScePartViewRow.GetKeyAssRow()[tableKey] = value;
                    }

                    // The supplier display name is set from replacementValue; the clear button
                    // passes none, so it becomes null.
                    if (requestKeyColumnName == PartView_Factory.sSUP_NOM)
                    {
                        ScePartViewRow.SUP_NAM = replacementValue;
                    }

                    // The column is invalidated so the grid redraws it with the new value.
                    if (tableKey == PartView_Factory.sTYP_ID)
                    {
                        Form.dgvPart.InvalidateColumn(_ColumnTypePiec.Index);
                    }

                    if (tableKey == PartViewTable.SUP_ID)
                    {
                        Form.dgvPart.InvalidateColumn(_ColumnSupplierCode.Index);
                    }

                    // Recomputed on each write of a templated property: true when any selected row
                    // is a template part.
                    if (PartView_Row.TemplatedPartProperties.Contains(tableKey))
                    {
                        _TemplatedPartChanged = _partViewRowList.Any(pvr => pvr.IsTemplatePart());
                    }
                }
            }
        }

        /// <summary>
        /// Adds the part grid columns in display order. The code, profile, material, painting,
        /// treatment and group columns are search columns, and the description, comment and supply
        /// columns are plain text.
        /// </summary>
        public void BuildColumns()
        {
            // Construction group partie pièce
            Form.dgvPart.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PartView_Factory.sPCE_COD, TableFactory.ToTradKey(PartView_Factory.sPCE_COD), true));
            Form.dgvPart.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PartView_Factory.sPRF_NOM, TableFactory.ToTradKey(PartView_Factory.sPRF_NOM), false));
            Form.dgvPart.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PartView_Factory.sMAT_NOM, TableFactory.ToTradKey(PartView_Factory.sMAT_NOM), false));
            Form.dgvPart.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PartView_Factory.sPNT_NOM, TableFactory.ToTradKey(PartView_Factory.sPNT_NOM), false));
            Form.dgvPart.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PartView_Factory.sTRT_NOM, TableFactory.ToTradKey(PartView_Factory.sTRT_NOM), false));
            Form.dgvPart.Columns.Add(ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PartView_Factory.sGRP_NOM, TableFactory.ToTradKey(PartView_Factory.sGRP_NOM), false));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PartView_Factory.sPCE_DES, TableFactory.ToTradKey(PartView_Factory.sPCE_DES)));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PartView_Factory.sPCE_CMT1, TableFactory.ToTradKey(PartView_Factory.sPCE_CMT1)));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PartView_Factory.sPCE_CMT2, TableFactory.ToTradKey(PartView_Factory.sPCE_CMT2)));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PartView_Factory.sPCE_CMT3, TableFactory.ToTradKey(PartView_Factory.sPCE_CMT3)));
            Form.dgvPart.Columns.Add(ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(PartView_Factory.sPCE_APP, TableFactory.ToTradKey(PartView_Factory.sPCE_APP)));

            var dbSearch = new DbSearchTextBoxColumn();
            dbSearch = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(Keyass_Factory.sKPCE_POS, Keyass_Factory.sKPCE_VAR, false);
            dbSearch.HeaderText = PartView_Factory.sPRF_CAT;
            Form.dgvPart.Columns.Add(dbSearch);

            // Read-only combo column bound to TYP_BRH, which lists all KeyassPartType items with
            // translated texts.
            _ColumnTypePiec = new DataGridViewComboBoxExColumn();
            _ColumnTypePiec.HeaderText = Traduction.TradWord(BRH_Factory.sBRH_NAM);
            _ColumnTypePiec.DataPropertyName = "TYP_BRH";
            _ColumnTypePiec.Name = "TYP_BRH";
            _ColumnTypePiec.ReadOnly = true;
            _ColumnTypePiec.SortMode = DataGridViewColumnSortMode.NotSortable;
            _ColumnTypePiec.MinimumWidth = 90;
            _ColumnTypePiec.DisplayMember = TradComboListItem.TradTextConstant;
            _ColumnTypePiec.ValueMember = BRH_Factory.sBRH_ID;
            _ColumnTypePiec.DropDownStyle = ComboBoxStyle.DropDownList;

            TradComboList<TradComboListItem> typePiec = null;
            typePiec = TradComboListHelper.GetAll(new KeyassPartType[] { });
            typePiec.DoTrad();
            _ColumnTypePiec.DataSource = typePiec;

            Form.dgvPart.Columns.Add(_ColumnTypePiec);
            // Supplier name column, kept in a field for invalidation by SetParamValue.
            _ColumnSupplierCode = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(PartView_Factory.sSUP_NOM, TableFactory.ToTradKey(PartView_Factory.sSUP_NOM), false);
            Form.dgvPart.Columns.Add(_ColumnSupplierCode);
        }

        /// <summary>
        /// Applique le commentaire 1 aux pièces
        /// </summary>
        private void TbCom1_TextChanged(object sender, EventArgs e)
        {
            // Trimmed text goes to every part; an empty box is written as DBNull by SetParamValue.
            if (_DataLoading == false)
                SetParamValue(PartViewTable.PCE_CMT1, Form.tbCom1.Text.Trim());
        }

        /// <summary>
        /// Applique le commentaire 2 aux pièces
        /// </summary>
        private void TbComm2_TextChanged(object sender, EventArgs e)
        {
            // Same rule as TbCom1_TextChanged, for comment 2.
            if (_DataLoading == false)
                SetParamValue(PartViewTable.PCE_CMT2, Form.tbCom2.Text.Trim());
        }

        /// <summary>
        /// Applique le commentaire 3 aux pièces
        /// </summary>
        private void tbCom3_TextChanged(object sender, EventArgs e)
        {
            // Same rule as TbCom1_TextChanged, for comment 3.
            if (_DataLoading == false)
                SetParamValue(PartViewTable.PCE_CMT3, Form.tbCom3.Text.Trim());
        }

        /// <summary>
        /// Applique l'approvisionnement aux pièces
        /// </summary>
        private void tbApprovisionement_TextChanged(object sender, EventArgs e)
        {
            // Same rule as TbCom1_TextChanged, for the PCE_APP column.
            if (_DataLoading == false)
                SetParamValue(PartViewTable.PCE_APP, Form.tbApprovisionement.Text.Trim());
        }

        /// <summary>
        /// Applique la finition aux pièces
        /// </summary>
        private void DbstbFinition_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts only to ValeurCleInt changes. It passes ChampCle as the column written on
            // each part row and Champ as the key recorded for highlighting.
            var requestControl = sender as DBSearchTextBox;
            if (requestControl != null)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    SetParamValue(requestControl.ChampCle, requestControl.ValeurCle, requestControl.Champ);
                }
            }
        }

        /// <summary>
        /// Applique la nuance aux pièces
        /// </summary>
        private void DbstbNuance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same pattern as the finition handler, for the material search box.
            var requestControl = sender as DBSearchTextBox;
            if (requestControl != null)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    SetParamValue(requestControl.ChampCle, requestControl.ValeurCle, requestControl.Champ);
                }
            }
        }

        /// <summary>
        /// Applique le profil aux pièces
        /// </summary>
        private void DbstbProfile_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same pattern, plus ModificationRow first and the control Text as the PRF_NAM
            // replacement value.
            var requestControl = sender as DBSearchTextBox;
            if (requestControl != null)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    ModificationRow();
                    SetParamValue(requestControl.ChampCle, requestControl.ValeurCle,
                        requestControl.Champ, requestControl.Text);
                }
            }
        }

        /// <summary>
        /// Applique le traitement aux pièces
        /// </summary>
        private void DbstbTraitement_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same pattern as the finition handler, for the treatment search box.
            var requestControl = sender as DBSearchTextBox;
            if (requestControl != null)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    SetParamValue(requestControl.ChampCle, requestControl.ValeurCle, requestControl.Champ);
                }
            }
        }

        /// <summary>
        /// Applique le groupe aux pièces
        /// </summary>
        private void DbstbGroup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same pattern as the finition handler, for the group search box.
            var requestControl = sender as DBSearchTextBox;
            if (requestControl != null)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    SetParamValue(requestControl.ChampCle, requestControl.ValeurCle, requestControl.Champ);
                }
            }
        }

        /// <summary>
        /// Applique le type aux pièces
        /// </summary>
        private void Type_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same pattern as the finition handler, for the type search box.
            var requestControl = sender as DBSearchTextBox;
            if (requestControl != null)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    SetParamValue(requestControl.ChampCle, requestControl.ValeurCle, requestControl.Champ);
                }
            }
        }

        /// <summary>
        /// Applique le type de pièce aux pièces
        /// </summary>
        private void CbKeyassType_SelectedValueChanged(object sender, EventArgs e)
        {
            var requestControl = sender as SpComboBox;
            if (requestControl != null)
            {
                // The selected value is written under "Keyass_Id"; a value of 0 or less becomes
                // DBNull.
                SetParamValue("Keyass_Id", requestControl.SelectedValue);
            }

            // Supplier visibility follows the newly selected key type.
            ShowSupplierCombobox();
        }

        /// <summary>
        /// Applique le fournisseur aux pièces
        /// </summary>
        private void DbstbSupplier_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var requestControl = sender as DBSearchTextBox;
            if (requestControl != null)
            {
                if (e.PropertyName == "ValeurCleInt")
                {
                    SetParamValue(requestControl.ChampCle, requestControl.ValeurCle, requestControl.Champ, requestControl.Text);
                }
            }
        }


        /// <summary>
        /// Vide le control tbDescription et la valeur associée
        /// </summary>
        private void BtnClearDescription_Click(object sender, EventArgs e)
        {
            // The TextChanged handler is muted while the box is cleared, so the value is written
            // once, below, as an empty string that SetParamValue turns into DBNull.
            _DataLoading = true;
            Form.tbDescription.Text = string.Empty;
            _DataLoading = false;
            SetParamValue(PartViewTable.PCE_DES, string.Empty);
        }

        /// <summary>
        /// Vide le control tbApprovisionement et la valeur associée
        /// </summary>
        private void BtnClearApprovisionement_Click(object sender, EventArgs e)
        {
            // Same rule as the description clear, for the PCE_APP column.
            _DataLoading = true;
            Form.tbApprovisionement.Text = string.Empty;
            _DataLoading = false;
            SetParamValue(PartViewTable.PCE_APP, string.Empty);
        }

        /// <summary>
        /// Vide le control tbCom1 et la valeur associée
        /// </summary>
        private void BtnClearCmt1_Click(object sender, EventArgs e)
        {
            // Same rule as the description clear, for comment 1.
            _DataLoading = true;
            Form.tbCom1.Text = string.Empty;
            _DataLoading = false;
            SetParamValue(PartViewTable.PCE_CMT1, string.Empty);
        }

        /// <summary>
        /// Vide le control tbCom2 et la valeur associée
        /// </summary>
        private void BtnClearCmt2_Click(object sender, EventArgs e)
        {
            // Same rule as the description clear, for comment 2.
            _DataLoading = true;
            Form.tbCom2.Text = string.Empty;
            _DataLoading = false;
            SetParamValue(PartViewTable.PCE_CMT2, string.Empty);
        }

        /// <summary>
        /// Vide le control tbCom3 et la valeur associée
        /// </summary>
        private void BtnClearCmt3_Click(object sender, EventArgs e)
        {
            // Same rule as the description clear, for comment 3.
            _DataLoading = true;
            Form.tbCom3.Text = string.Empty;
            _DataLoading = false;
            SetParamValue(PartViewTable.PCE_CMT3, string.Empty);
        }

        /// <summary>
        /// Vide le control dbstbTraitement et la valeur associée
        /// </summary>
        private void BtnClearTreatment_Click(object sender, EventArgs e)
        {
            // The key is then written as null, which SetParamValue turns into DBNull on every
            // part.
            _DataLoading = true;
            Form.dbstbTraitement.ValeurCleInt = DBNull.Value;
            _DataLoading = false;
            SetParamValue(PartViewTable.TRT_ID, null);
        }

        /// <summary>
        /// Vide le control dbstbFinition et la valeur associée
        /// </summary>
        private void BtnClearPainting_Click(object sender, EventArgs e)
        {
            // Same rule as the treatment clear, for the painting key.
            _DataLoading = true;
            Form.dbstbFinition.ValeurCleInt = DBNull.Value;
            _DataLoading = false;
            SetParamValue(PartViewTable.PNT_ID, null);
        }

        /// <summary>
        /// Vide le control dbstbGroup et la valeur associée
        /// </summary>
        private void BtnClearGroup_Click(object sender, EventArgs e)
        {
            // Same rule as the treatment clear, for the group key.
            _DataLoading = true;
            Form.dbstbGroup.ValeurCleInt = DBNull.Value;
            _DataLoading = false;
            SetParamValue(PartViewTable.GRP_ID, null);
        }

        /// <summary>
        /// Vide le control dbstbType et la valeur associée
        /// </summary>
        private void BtnClearType_Click(object sender, EventArgs e)
        {
            // Same rule as the treatment clear, for the type key.
            _DataLoading = true;
            Form.dbstbType.ValeurCleInt = DBNull.Value;
            _DataLoading = false;
            SetParamValue(PartViewTable.PCE_TYP_ID, null);
        }

        /// <summary>
        /// Vide le control dbstbSupplier et la valeur associée
        /// </summary>
        private void BtnClearSupplier_Click(object sender, EventArgs e)
        {
            // sSUP_NOM is passed as the request column, so SUP_NAM is also set, to null, on every
            // part.
            _DataLoading = true;
            Form.dbstbSupplier.ValeurCleInt = DBNull.Value;
            _DataLoading = false;
            SetParamValue(PartViewTable.SUP_ID, null, PartView_Factory.sSUP_NOM);
        }

        /// <summary>
        /// Applique la description aux pièces
        /// </summary>
        private void TbDescription_TextChanged(object sender, EventArgs e)
        {
            if (_DataLoading == false)
            {
                SetParamValue(PartViewTable.PCE_DES, Form.tbDescription.Text.Trim());
            }
        }

        /// <summary>
        /// Signale la modification du perçage de l'âme
        /// </summary>
        private void RbpPercageAme_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only marks the change; the panel values are read and applied per part in BeforeSave.
            if (e.PropertyName == "RadioButtonValue")
            {
                ModificationRow();
                _AssemblyShapeChange = true;
            }
        }

        private void RbpPercageAileSup_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same rule as the web panel, for the top flange.
            if (e.PropertyName == "RadioButtonValue")
            {
                ModificationRow();
                _AssemblyShapeChange = true;
            }
        }

        private void RbpPercageAileInf_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same rule as the web panel, for the bottom flange.
            if (e.PropertyName == "RadioButtonValue")
            {
                ModificationRow();
                _AssemblyShapeChange = true;
            }
        }

        private void RbpPercageAmeArriere_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Same rule as the web panel, for the back web.
            if (e.PropertyName == "RadioButtonValue")
            {
                ModificationRow();
                _AssemblyShapeChange = true;
            }
        }

        /// <summary>
        /// Choisi la couleur de fond et le style de font des cellules modifiées
        /// </summary>
        private void DgvPart_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Cells of any column whose trimmed DataPropertyName was recorded by SetParamValue are
            // drawn in bold blue.
            if (_ModifProperties.Contains(Form.dgvPart.Columns[e.ColumnIndex].DataPropertyName.Trim()))
            {
                e.CellStyle.ForeColor = Color.Blue;
                if (_ModifFont == null)
                    _ModifFont = new Font(e.CellStyle.Font, FontStyle.Bold);
                e.CellStyle.Font = _ModifFont;
            }
        }

        /// <summary>
        /// Rempli la liste de code groupe fabrication possible suivant les pces en cours de modification
        /// </summary>
        private void DbstbGroup_Load(object sender, EventArgs e)
        {
            // The group search lists only the groups the query allows for the selected PCE_IDs of
            // the current company.
            Form.dbstbGroup.ModeRequete = true;
            Form.dbstbGroup.Requete = GrpFab_Factory.sRequeteGrpFabForPartMultiModif(CurrentCompany.ID,
                _partViewRowList.Select(row => row.PCE_ID.ToInt32(0)).ToArray());
        }

        private void DbstbSupplier_Load(object sender, EventArgs e)
        {
            Form.dbstbSupplier.ModeRequete = true;
            // SubContracting is passed as 1 or 0 through Convert.ToInt32 on the bool.
            Form.dbstbSupplier.Requete = Supplier_Factory.GetAllSubSuppliers(Convert.ToInt32(Param.SubContracting));
        }

        private void UpdatePartCam(PartView_Row partViewRow, List<UsiNeedUpdate> usiUpdates)
        {
            // Applies the queued CAM updates to one part, using only the entries whose TolId the
            // part holds. Each such entry clears PCE_CHK when PartChecking is on and updates the
            // CAM status. If any one of them has a master Correspondance equal to 2, the hole bloc
            // input is regenerated once after the loop. The 3D model is refreshed from the CAM in
            // every case.
            bool update = false;

            foreach (var row in usiUpdates)
            {
                if (partViewRow.GetPartRow().BradavanUsi.Contains(row.TolId))
                {
                    if (update == false)
                    {
                        update = (row.UsiCorrespo.Correspondance == 2);
                    }

                    if (Param.PartChecking)
                    {
                        partViewRow.GetPartRow().PCE_CHK = 0;
                    }

                    partViewRow.GetPartRow().GetManager().Cam.UpdateStatus(row.Status, row.Usinage);
                }
            }

            if (update)
            {
                CamHelper.RegenereHoleBlocInput(partViewRow.GetPartRow().GetManager().Cam);
            }

            partViewRow.GetPartRow().UpdateCam3DWithCam(partViewRow.GetPartRow().GetManager().Cam);
        }

        private void ShowSupplierCombobox()
        {
            // Supplier controls are visible only when the selected key type is InStock (bought). A missing
            // selection reads as 0.
            if (Form.cbKeyassType.SelectedValue.ToInt32(0) == ((int)KeyassPartType.InStock))
            {
                Form.dbstbSupplier.Visible = true;
                Form.btnClearSupplier.Visible = true;
                Form.lblSupplier.Visible = true;
            }
            else
            {
                Form.dbstbSupplier.Visible = false;
                Form.lblSupplier.Visible = false;
                Form.btnClearSupplier.Visible = false;
            }
        }

        private static PercageRef ConvertPercageRef(RadioButtonPanel radioButtonCone)
        {
            // Maps panel values 0 to 3 onto the four references; any other value gives EmptyWeb.
            switch (radioButtonCone.Value)
            {
                case 0: return PercageRef.EmptyWeb;
                case 1: return PercageRef.WebOnMainFace;
                case 2: return PercageRef.FlangeOnMainFace;
                case 3: return PercageRef.WebOnOppositeFace;
            }

            return PercageRef.EmptyWeb;
        }

        private static void SetPercageReference(RadioButtonPanel radioButtonCone, PercageRef percage)
        {
            // Inverse of ConvertPercageRef, so setting 2 and reading back gives FlangeOnMainFace
            // again; a reference outside the four leaves the panel value unchanged.
            if (percage == PercageRef.EmptyWeb)
            {
                radioButtonCone.Value = 0;
            }
            else if (percage == PercageRef.WebOnMainFace)
            {
                radioButtonCone.Value = 1;
            }
            else if (percage == PercageRef.FlangeOnMainFace)
            {
                radioButtonCone.Value = 2;
            }
            else if (percage == PercageRef.WebOnOppositeFace)
            {
                radioButtonCone.Value = 3;
            }
        }

        #endregion Méthodes protegées par contrat
    }
}
