/*
 * Edits one PRS part whose sub-element parts sit in up to four grids: web, top flange, back web
 * and bottom flange, as named by PartsOfPRS. The constructor binds the form to a part-view row.
 * That is either an existing row with its profile, or a new row added with a generated name and an
 * unattached profile row. The base manager's lifecycle overrides then register the tables in
 * SpDatabase and handle save, cancel, close and dispose. Cell edits, row removals, format changes
 * and parameter validation lead to ComputePRSWeightPerM2, which sums the grids into per-plane
 * arrays, writes totals on the main part, rebuilds or reuses a matching profile and, when
 * m_forceSaveNotUser asks for it, creates welds between planes. State is shared through the m_
 * fields, so m_CurrentProfilPRS must be set in FormVisible before any recompute or Dispose check
 * runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using NormeLin.Plm.SubAssembly;
using NormeLin.Plm.SubAssembly_Item;
using NormeLin.Plm.SubAssembly_Weld;
using NormeLin.Plm.Weld;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.ProjectManager.Welding;
using Jalvavel.Forms.Plm.TradCombos;
using ProfilePRS = NormeLin.Plm.Enums.ProfilePRS;
using ProfilePRSItem = Jalvavel.Forms.Plm.TradCombos.ProfilePRS;
using ProfileTypeCollection = ValvoNia.Base.TradCombos.ProfileTypeCollection;
using ToolsMath = ValvoNia.Base.Tools.Math;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace Jalvavel.Forms.Plm.BuildPRS {
    /// <summary>
    /// Holds the form-side state for one PRS from construction to close; most private methods read
    /// and write the m_ fields instead of passing values, so the order in which the handlers run
    /// decides what each one sees.
    /// </summary>
    public class FormBuildPRSManager : FormStandardManager<FormBuildPRS> {
        /// <summary>
        /// PRS-type parts loaded by Part_Factory.GetTypePrs; AddOrUpdatePRS_PartsData searches it
        /// for other PRS that use the same profile as the current one.
        /// </summary>
        private Part_Table m_PartTable;
        /// <summary>
        /// The PRS being edited; Cancel may replace this reference with the row found again by
        /// PCE_ID, after which the grid collections are rebuilt on the new object.
        /// </summary>
        private PartView_Row m_MainRow;
        private PartView_Table m_PartViewTable;
        /// <summary>
        /// Full profile table; a computed profile row is added to it only when no existing profile
        /// has the same dimensions, weight, surface and PRS parameters.
        /// </summary>
        private Profile_Table m_ProfileTable;
        /// <summary>
        /// Profile of the current PRS. It is replaced by a new unattached row when a shared profile
        /// would otherwise be overwritten or when a PRS parameter changes, and replaced again by an
        /// existing equal profile when one is found.
        /// </summary>
        private Profile_Row m_ProfileRow;
        private SubAssembly_Item_Table m_SubAssemblyItemTable;
        private SubAssembly_Weld_Table m_SubAssemblyWeldTable;
        private Weld_Table m_WeldTable;

        // Collections des sous-éléments du PRS
        private SubAssemblyLevelRowCollection m_AmeCollection;
        /// <summary>
        /// Like the web collection above, these are rebuilt by LoadPartViewCollections on every
        /// construction and cancel, and each one is the DataSource of its grid.
        /// </summary>
        private SubAssemblyLevelRowCollection m_AileSuperieureCollection;
        private SubAssemblyLevelRowCollection m_AmeArriereCollection;
        private SubAssemblyLevelRowCollection m_AileInferieureCollection;

        // Valeurs de combobox chargées depuis la base de données
        private ProfileTypeCollection m_TypeProfiles;
        /// <summary>
        /// Format item chosen in cbProfil, set by SetEnumProfilPRS or AddDataInProfilComboBox;
        /// CheckMaterialIfSameOnLoad and AddOrUpdatePRS_PartsData read it without a null check.
        /// </summary>
        private ProfilePRSItem m_CurrentProfilPRS;
        /// <summary>
        /// Grid that last began a cell edit or a new-in-database click; MvCell, FillEditItem and
        /// BeforeCancel switch on it to pick the grid to act on.
        /// </summary>
        private PartsOfPRS m_DatagridOnEdit;

        /// <summary>
        /// PCE_ID of the main row saved by BeforeCancel; Cancel looks the row up again only when
        /// this value is above zero.
        /// </summary>
        private int m_RestoreCurrentRowOnDataGridView;
        /// <summary>
        /// True while the PRS is being created and has not been saved. It selects the creation path
        /// in FormVisible and AfterOpenAndNew and makes Cancel close the form, and AfterSave clears
        /// it.
        /// </summary>
        private bool m_forceSave = false;
        /// <summary>
        /// Asks ComputePRSWeightPerM2 to also build plane welds. It is set on creation, on edits of
        /// a grid's first or only row, on a removal that leaves one row and on a format change, and
        /// AddOrModifySubAssemblyItem clears it.
        /// </summary>
        private bool m_forceSaveNotUser = false;

        // Totaux par sous-élément du PRS (âme, aile supérieure, aile inférieure, âme arrière)
        private double[] m_LengthSums;
        /// <summary>
        /// DataGrids_Initialize reallocates each of these arrays with index 0 web, 1 top flange, 2
        /// bottom flange and 3 back web; that order must match its dataGrids array and
        /// ComputeOMS_WeightVerifyDirection.
        /// </summary>
        private double[] m_MaxWidths;
        private double[] m_MaxThicknesses;
        private double[] m_Weights;
        private double[] m_Surfaces;
        /// <summary>
        /// Other PRS parts that shared the current profile at the last recompute; BeforeClose walks
        /// it to copy the final PRF_ID onto the ones that qualify.
        /// </summary>
        private Part_Row[] listpartrow;
        /// <summary>
        /// PCE_IDs from listpartrow whose sub-items are all also items of the current PRS; only
        /// these parts receive the current profile id in BeforeClose.
        /// </summary>
        private List<int> newSubAssemblyItemList;

        /// <summary>
        /// Written by BeforeCancel from the current row of the grid being edited; -1 means no row
        /// was recorded.
        /// </summary>
        private int m_RestoreCurrentRowIndex = -1;
        private string m_PROJETNAME = string.Empty;
        /// <summary>
        /// Starts from Param.Unite and may be replaced by GetUnitFromProfilePref; the thickness
        /// column of each grid is created with this unit.
        /// </summary>
        private Unite m_Unit = Param.Unite;

        /// <summary>
        /// partViewTable is dereferenced at once, so callers must pass it even though it defaults
        /// to null. In edit mode the profile is looked up by the part's PRF_ID and the first match
        /// is taken, so that profile must exist or the array indexing throws. In creation mode a
        /// row is added with a unique default name, and both save flags are set so the first
        /// recompute also builds welds.
        /// </summary>
        public FormBuildPRSManager(string projectName, PartView_Row partViewRow = null, PartView_Table partViewTable = null, bool createMode = false) {
            // Runs before anything else so m_Unit is settled before FormVisible creates the
            // thickness columns.
            GetUnitFromProfilePref();
            newSubAssemblyItemList = new List<int>();
            m_PartTable = Part_Factory.GetTypePrs();
            m_TypeProfiles = ProfileTypeCollection.GetAll();
            m_PartViewTable = partViewTable;
            // Rename-mode checking stays off for the whole editing session; BeforeClose turns it
            // back on.
            m_PartViewTable.DisableRenamePartModeChecking = true;
            m_ProfileTable = Profile_Factory.GetAll();
            m_PROJETNAME = projectName;
            if (partViewRow != null) { // Mode Edition
                m_MainRow = partViewRow;
                Profile_Row[] profileRows = m_ProfileTable.Select("PRF_ID = " + ((Part_Base_Row)partViewRow.GetPartRow()).PRF_ID.ToInt32());
                m_ProfileRow = profileRows[0];
                InitializeValueFields();
            }
            else { // Mode Creation
                m_forceSave = true;
                m_forceSaveNotUser = true;
                m_MainRow = m_PartViewTable.AddNew();
                var pceName = BuildDefaultTextForNewPRS(true);
                m_MainRow.RowIsPRS = true;
                m_MainRow.PCE_NAM = pceName;
                m_MainRow.PRF_NAM = null;
                m_MainRow.PCE_DORREVIK = 1;
                m_MainRow.SetToolingPRS();
                // Built on the profile table's schema but not added to it;
                // AddOrUpdatePRS_PartsData adds it only when no equal profile already exists.
                m_ProfileRow = new Profile_Row(m_ProfileTable.GetTable());
            }

            // The default tooling for sub-parts combines the four Usinage flags Coupe, Percage,
            // Pliage and Soudure.
            m_MainRow.SubAssemblyRowCollection.SetDefaultTooling(Usinage.Coupe | Usinage.Percage | Usinage.Pliage | Usinage.Soudure);

            // The combobox lists every ProfilePRS value; SetEnumProfilPRS casts SelectedValue back
            // to ProfilePRS to find the matching format item.
            form.cbProfil.DataSource = Enum.GetValues(typeof(ProfilePRS));
            // The profile name stays read-only until AddOrUpdatePRS_PartsData finds no existing
            // equal profile and opens the box so a name can be typed.
            form.sptbProfil.ReadOnly = true;

            // Creation mode on the base manager needs both the creation right and the caller's
            // request; a new row built without it is still treated through m_forceSave.
            if (bDroitCreation && createMode) {
                SetEnCreation();
            }

            // Must follow the choice of m_MainRow because each collection is built on that row.
            LoadPartViewCollections();

            m_MainRow.CanDeleteSubassemblyPart = true;
            m_MainRow.CanEditSubPartPRSQty = true;

            // Each Binding keeps the object passed here. Later reassignments of m_MainRow (Cancel)
            // or m_ProfileRow (AddOrUpdatePRS_PartsData, Tb_Validate) leave these controls bound
            // to the earlier objects.
            form.sptbPRS.DataBindings.Add(new Binding("SP_Val", m_MainRow, "PCE_NAM"));
            form.sptbComment1.DataBindings.Add(new Binding("SP_Val", m_MainRow, "PCE_CMT"));
            form.sptbComment2.DataBindings.Add(new Binding("SP_Val", m_MainRow, "PCE_CMT2"));
            form.sptbComment3.DataBindings.Add(new Binding("SP_Val", m_MainRow, "PCE_CMT3"));
            // OnPropertyChanged pushes each change to the row as it happens instead of waiting for
            // validation.
            form.dbstbPartType.DataBindings.Add(new Binding("ValvoNia", m_MainRow, "PT_CTC_ID", true, DataSourceUpdateMode.OnPropertyChanged));
            form.cbProfil.DataBindings.Add(new Binding("SP_Val", m_ProfileRow, "PRF_PRS_ID", true, DataSourceUpdateMode.OnPropertyChanged));
            form.cbAffranchissement.Type = typeof(Affranchissement);
            form.cbAffranchissement.DataBindings.Add(new Binding("SP_Val", m_MainRow, "PePR_AFF", true, DataSourceUpdateMode.OnPropertyChanged));
            form.cbFilType.Type = typeof(FilType);
            form.cbFilType.DataBindings.Add(new Binding("SP_Val", m_MainRow, "PePR_FIL", true, DataSourceUpdateMode.OnPropertyChanged));
            form.spDiFleche.DataBindings.Add(new Binding("SP_Val", m_MainRow, "PePR_DIR", true, DataSourceUpdateMode.OnPropertyChanged));
        }

        /// <summary>
        /// Each handler attached here is detached in UnhandleEvents; change the two lists together
        /// so a handler is never attached twice or left behind.
        /// </summary>
        protected override void HandleEvents() {
            base.HandleEvents();
            form.dgvAme.ClickBtnNewInDataBase += DgvAmeClickBtnNewInDataBase;
            form.dgvAileSup.ClickBtnNewInDataBase += DgvAileSupClickBtnNewInDataBase;
            form.dgvAmeArriere.ClickBtnNewInDataBase += DgvAmeArriereClickBtnNewInDataBase;
            form.dgvAileInf.ClickBtnNewInDataBase += DgvAileInfClickBtnNewInDataBase;

            form.dgvAme.CellBeginEdit += Ame_CellBeginEdit;
            form.dgvAileSup.CellBeginEdit += AileSup_CellBeginEdit;
            form.dgvAmeArriere.CellBeginEdit += AmeArriere_CellBeginEdit;
            form.dgvAileInf.CellBeginEdit += AileInf_CellBeginEdit;

            form.btnAssemblyWelding.Click += btnAssemblyWelding_Click;
            form.sptbProfil.LostFocus += sptbProfil_LostFocus;
            form.cbProfil.SelectedValueChanged += cbProfil_SelectedValueChanged;
            // Leaving a cell in any of the four grids runs DataGrids_DataError, which may remove
            // an emptied row or recompute the PRS.
            form.dgvAme.CellEndEdit += DataGrids_DataError;
            form.dgvAileSup.CellEndEdit += DataGrids_DataError;
            form.dgvAmeArriere.CellEndEdit += DataGrids_DataError;
            form.dgvAileInf.CellEndEdit += DataGrids_DataError;

            // Row removal in any grid recomputes the PRS through DataGridsAddrow_DataError.
            form.dgvAme.RowsRemoved += DataGridsAddrow_DataError;
            form.dgvAileSup.RowsRemoved += DataGridsAddrow_DataError;
            form.dgvAmeArriere.RowsRemoved += DataGridsAddrow_DataError;
            form.dgvAileInf.RowsRemoved += DataGridsAddrow_DataError;

            // The four parameter boxes share Tb_Validate, which recomputes only when a value
            // differs from the current profile.
            form.tbmPRF_PRS1.Validated += Tb_Validate;
            form.tbmPRF_PRS2.Validated += Tb_Validate;
            form.tbmPRF_PRS3.Validated += Tb_Validate;
            form.tbmPRF_PRS4.Validated += Tb_Validate;
        }

        protected override void UnhandleEvents() {
            base.UnhandleEvents();
            form.dgvAme.ClickBtnNewInDataBase -= DgvAmeClickBtnNewInDataBase;
            form.dgvAileSup.ClickBtnNewInDataBase -= DgvAileSupClickBtnNewInDataBase;
            form.dgvAmeArriere.ClickBtnNewInDataBase -= DgvAmeArriereClickBtnNewInDataBase;
            form.dgvAileInf.ClickBtnNewInDataBase -= DgvAileInfClickBtnNewInDataBase;

            form.dgvAme.CellBeginEdit -= Ame_CellBeginEdit;
            form.dgvAileSup.CellBeginEdit -= AileSup_CellBeginEdit;
            form.dgvAmeArriere.CellBeginEdit -= AmeArriere_CellBeginEdit;
            form.dgvAileInf.CellBeginEdit -= AileInf_CellBeginEdit;

            form.btnAssemblyWelding.Click -= btnAssemblyWelding_Click;
            form.sptbProfil.LostFocus -= sptbProfil_LostFocus;
            form.cbProfil.SelectedValueChanged -= cbProfil_SelectedValueChanged;
            form.dgvAme.CellEndEdit -= DataGrids_DataError;
            form.dgvAileSup.CellEndEdit -= DataGrids_DataError;
            form.dgvAmeArriere.CellEndEdit -= DataGrids_DataError;
            form.dgvAileInf.CellEndEdit -= DataGrids_DataError;

            form.dgvAme.RowsRemoved -= DataGridsAddrow_DataError;
            form.dgvAileSup.RowsRemoved -= DataGridsAddrow_DataError;
            form.dgvAmeArriere.RowsRemoved -= DataGridsAddrow_DataError;
            form.dgvAileInf.RowsRemoved -= DataGridsAddrow_DataError;

            form.tbmPRF_PRS1.Validated -= Tb_Validate;
            form.tbmPRF_PRS2.Validated -= Tb_Validate;
            form.tbmPRF_PRS3.Validated -= Tb_Validate;
            form.tbmPRF_PRS4.Validated -= Tb_Validate;
        }

        /// <summary>
        /// During creation the format is taken from the combobox. When editing, the combobox is set
        /// from the stored PRF_PRS text and the welding button is shown. Each grid then gets the
        /// same column set.
        /// </summary>
        protected override void FormVisible() {
            base.FormVisible();

            if (m_forceSave) {
                SetEnumProfilPRS();
            }
            else {
                AddDataInProfilComboBox();
                form.btnAssemblyWelding.Visible = form.btnAssemblyWelding.Enabled = true;
            }

            InitializeDataGridColumns(form.dgvAme);
            InitializeDataGridColumns(form.dgvAileSup);
            InitializeDataGridColumns(form.dgvAmeArriere);
            InitializeDataGridColumns(form.dgvAileInf);
        }

        /// <summary>
        /// Sets the unit of the four parameter boxes and registers tables before the base runs. The
        /// profile and part tables are added before the dependency that links them.
        /// m_SubAssemblyItemTable is fetched before AddWeldTablesToDatabase declares dependencies
        /// on it.
        /// </summary>
        protected override void AfterOpenAndNew() {
            form.tbmPRF_PRS3.SP_Unite = form.tbmPRF_PRS4.SP_Unite = form.tbmPRF_PRS2.SP_Unite = form.tbmPRF_PRS1.SP_Unite = Param.Unite;
            SpDatabase.Add(m_ProfileTable);
            m_PartViewTable.AddToDatabase(SpDatabase);
            SpDatabase.AddDependency(m_PartViewTable.GetPartTable(), new[] { "PCE_ID" }, m_ProfileTable, new[] { "PCE_ID" }, "");
            SpDatabase.Add(m_PartTable);
            // While m_forceSave is set, -1 is queried instead of the main row's PCE_ID when
            // loading the weld tables.
            var assemblyId = m_forceSave ? -1 : m_MainRow.PCE_ID.ToInt32();
            m_SubAssemblyWeldTable = SubAssembly_Weld_Factory.GetSubAssemblyWeldByPrsId(assemblyId);
            m_WeldTable = Weld_Factory.GetWeldByPrsId(assemblyId);
            m_SubAssemblyItemTable = m_PartViewTable.GetSubAssemblyItemTable();
            AddWeldTablesToDatabase();
            // Opens the PRS for edits during the session; BeforeClose sets it back to read-only.
            m_MainRow.IsReadOnlyPRS = false;

            base.AfterOpenAndNew();
        }

        // ACTION : Enregistrer
        protected override void BeforeSave(CancelEventArgs e) {
            // In creation mode the child part rows are taken out of the part view first; on every
            // save the welds between planes are then created or kept.
            base.BeforeSave(e);
            if (bEnCreation) {
                UpdatePrsOrRow();
            }
            AddOrModifySubAssemblyItem();
        }

        /// <summary>
        /// Clearing m_forceSave means later Cancel calls no longer close the form, and the profile
        /// name goes back to read-only.
        /// </summary>
        protected override void AfterSave() {
            m_forceSave = false;
            form.sptbProfil.ReadOnly = true;
            base.AfterSave();
        }

        // ACTION : Fermer
        protected override void BeforeClose() {
            // Virtual rows are removed first so neither the row removal nor the cancel below has
            // to deal with them.
            ClearVirtualRow();

            m_MainRow.CanDeleteSubassemblyPart = false;
            m_MainRow.CanEditSubPartPRSQty = false;
            // Closing during creation discards the PRS: the main row is removed from the view and
            // pending tooling changes are rejected.
            if (bEnCreation) {
                // Annulation implique que le PRS n'existera pas
                if (m_PartViewTable != null) {
                    if (m_MainRow != null)
                        m_PartViewTable.Remove(m_MainRow);
                }

                m_PartViewTable.GetParttoolTable().RejectChanges();
            }
            else {
                // When editing, the base cancel runs only while the cancel button is enabled and
                // the key assembly row exists and is not deleted. m_forceSave is cleared first so
                // the Cancel override does not call CloseAction from inside the close.
                if (form.tsBtnCancel.Enabled) {
                    if (m_MainRow != null) {
                        if (m_MainRow.GetKeyAssRow() != null) {
                            if (m_MainRow.GetKeyAssRow().State != DataRowState.Deleted) {
                                m_forceSave = false;
                                base.Action_Cancel();
                            }
                        }
                    }
                }
            }
            m_MainRow.IsReadOnlyPRS = true;
            // Les PRS partageant les mêmes sous-éléments reçoivent le profil du PRS courant
            foreach (var idItem in newSubAssemblyItemList) {
                // listpartrow is read only when newSubAssemblyItemList has entries, and
                // AddOrUpdatePRS_PartsData fills both together. Both the matching row of the
                // view's part table and the row in listpartrow receive the current PRF_ID.
                foreach (var partRow in listpartrow) {
                    if (partRow.PCE_ID.ToInt32() != idItem)
                        continue;
                    Part_Row pceRow;
                    if ((pceRow = m_PartViewTable.GetPartTable().SelectFirst("PCE_ID = " + idItem)) != null) {
                        pceRow.PRF_ID = m_ProfileRow.PRF_ID.ToInt32();
                    }
                    partRow.PRF_ID = m_ProfileRow.PRF_ID.ToInt32();
                }
            }

            m_PartViewTable.DisableRenamePartModeChecking = false;

            // The tables are taken out of the working database only while one is still attached.
            if (m_PartViewTable.CurrentDatabase != null)
                m_PartViewTable.RemoveFromDataBase();

            base.BeforeClose();
        }

        /// <summary>
        /// When the planes are only partly filled, the profile row is missing or its name is empty,
        /// the user is asked. No returns false without calling the base; Yes drops virtual rows,
        /// removes the main row and saves before the base dispose. CheckMaterialIfSameOnLoad runs
        /// first and needs m_CurrentProfilPRS.
        /// </summary>
        public override bool Dispose() {
            // The null test on m_ProfileRow comes before PRF_NAM is read, and short-circuit
            // evaluation keeps the ToString call from running on a null row.
            if (!CheckMaterialIfSameOnLoad() || m_ProfileRow == null || m_ProfileRow.PRF_NAM.ToString() == "") {
                DialogResult reponse = ElnoRa.MessageBox.Show(Traduction.TradWord("Voulez-vous enregistrer les modifications apportées au PRS ?") + Environment.NewLine + Traduction.TradWord("Si vous cliquez sur Annuler, vous serez automatiquement dirigé vers la fenêtre de la gamme."), "",
                    SP_Message_Image.Question,
                    MessageBoxButtons.YesNo);
                if (reponse == DialogResult.No)
                    return false;
                if (reponse == DialogResult.Yes) {
                    ClearVirtualRow();
                    m_PartViewTable.Remove(m_MainRow);
                    Action_Save();
                }
            }
            return base.Dispose();
        }

        /// <summary>
        /// Saves the main row's PCE_ID for Cancel and the current row index of the grid last
        /// edited. MvCell then moves the current cell onto that grid's name column before the base
        /// cancel runs.
        /// </summary>
        protected override void BeforeCancel() {
            m_RestoreCurrentRowOnDataGridView = m_MainRow.PCE_ID.ToInt32();
            PartsOfPRS tmpDataGridOfFocusEdit = m_DatagridOnEdit;
            switch (tmpDataGridOfFocusEdit) {
                case PartsOfPRS.Web: {
                    if (form.dgvAme.CurrentRow != null) {
                        m_RestoreCurrentRowIndex = form.dgvAme.CurrentRow.Index;
                    }
                    break;
                }
                case PartsOfPRS.TopFlange: {
                    if (form.dgvAileSup.CurrentRow != null) {
                        m_RestoreCurrentRowIndex = form.dgvAileSup.CurrentRow.Index;
                    }
                    break;
                }
                case PartsOfPRS.BackWeb: {
                    if (form.dgvAmeArriere.CurrentRow != null) {
                        m_RestoreCurrentRowIndex = form.dgvAmeArriere.CurrentRow.Index;
                    }
                    break;
                }
                case PartsOfPRS.BottomFlange: {
                    if (form.dgvAileInf.CurrentRow != null) {
                        m_RestoreCurrentRowIndex = form.dgvAileInf.CurrentRow.Index;
                    }
                    break;
                }
            }
            MvCell();
        }

        /// <summary>
        /// After the base restores the data, the main row is looked up again by the saved PCE_ID,
        /// with ids of zero or below skipped. Its flags and profile fields are refreshed when a
        /// profile with its PRF_ID exists. The grids are then rebound, and during creation the
        /// cancel closes the form.
        /// </summary>
        protected override void Cancel() {
            Profile_Row[] profilRow;
            base.Cancel();
            if (this.m_RestoreCurrentRowOnDataGridView > 0) {
                m_MainRow = m_MainRow.PartViewTable.FindPceId(m_RestoreCurrentRowOnDataGridView, false);
                if (m_MainRow != null) {
                    m_MainRow.CanDeleteSubassemblyPart = true;
                    // This filter looks up the profile by its PRF_ID. When no row matches, the
                    // fields keep their previous values.
                    profilRow = m_ProfileTable.Select("PRF_ID = " + ((Part_Base_Row)m_MainRow.GetPartRow()).PRF_ID.ToInt32());
                    if (profilRow.Count() > 0) {
                        m_ProfileRow = profilRow[0];
                        InitializeValueFields();
                        form.sptbProfil.Text = m_ProfileRow.PRF_NAM.ToString();
                        form.sptbProfil.ReadOnly = true;
                    }
                }
            }
            // Runs even when the row was not found again, so the grids are rebound to new
            // collections after every cancel.
            LoadPartViewCollections();

            if (m_forceSave)
                base.CloseAction();
        }

        #region Fonctions privées

        /// <summary>
        /// Retire du PRS les lignes enfants déjà présentes dans la table des pièces
        /// </summary>
        private void UpdatePrsOrRow() {
            // The distinct child PCE_IDs are gathered into a set before any removal, so the child
            // list is not changed while it is read. For example, children with ids 12, 12 and 15
            // remove the view rows for 12 and 15 once each.
            if (m_MainRow != null && m_MainRow.ChildRows != null) {
                var pceIds = m_MainRow.ChildRows.Select(pRow => pRow.PCE_ID.ToInt32()).Distinct().ToHashSet();
                var pceRowsToRemove = new List<PartView_Row>();
                foreach (var id in pceIds) {
                    pceRowsToRemove.Add(m_MainRow.PartViewTable.FindPceId(id, false));
                }
                foreach (var pceRow in pceRowsToRemove) {
                    m_MainRow.PartViewTable.Remove(pceRow);
                }
            }
        }

        /// <summary>
        /// Crée les collections des sous-éléments du PRS et les rattache aux datagrids
        /// </summary>
        private void LoadPartViewCollections() {
            // Four new collections over the same main row, one per PartsOfPRS value; assigning
            // DataSource rebinds each grid to its collection.
            m_AmeCollection = new SubAssemblyLevelRowCollection(m_MainRow, PartsOfPRS.Web);
            m_AileSuperieureCollection = new SubAssemblyLevelRowCollection(m_MainRow, PartsOfPRS.TopFlange);
            m_AmeArriereCollection = new SubAssemblyLevelRowCollection(m_MainRow, PartsOfPRS.BackWeb);
            m_AileInferieureCollection = new SubAssemblyLevelRowCollection(m_MainRow, PartsOfPRS.BottomFlange);
            form.dgvAme.DataSource = m_AmeCollection;
            form.dgvAileSup.DataSource = m_AileSuperieureCollection;
            form.dgvAmeArriere.DataSource = m_AmeArriereCollection;
            form.dgvAileInf.DataSource = m_AileInferieureCollection;
        }

        /// <summary>
        /// Construit un nom par défaut unique pour la pièce PRS ou pour son profil
        /// </summary>
        private string BuildDefaultTextForNewPRS(bool forPart) {
            var text = string.Empty;
            var index = 0;
            // The suffix grows by one per name already present. Example: assembly "A1" with parts
            // "A1" and "A1_1" already present yields "A1_2".
            if (forPart) {
                Part_Row[] parts;
                do {
                    text = m_PartViewTable.GetAssemblyRow().ASS_NAM.ToString();
                    if (index > 0)
                        text = text + "_" + index;
                    // The name is inserted between quotes, with any quote inside the assembly or
                    // project name doubled.
                    parts = m_PartViewTable.GetPartTable().Select("PCE_NAM = '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(text) + "'");
                    if (parts.Length != 0)
                        index++;
                } while (parts.Length != 0);
            }
            else {
                // Profile names are prefixed with the project name. Project "P" and assembly "A1"
                // give "P_A1", then "P_A1_1" if that name is taken.
                Profile_Row[] profiles;
                do {
                    text = m_PROJETNAME + "_" + m_PartViewTable.GetAssemblyRow().ASS_NAM.ToString();
                    if (index > 0)
                        text = text + "_" + index;
                    profiles = m_ProfileTable.Select("PRF_NAM = '" + ValvoNia.Base.Tools.StringFunctions.StringToRowFilter(text) + "'");
                    if (profiles.Length != 0)
                        index++;
                } while (profiles.Length != 0);
            }
            return text;
        }

        #region MDI sur le SpCombo du profil

        /// <summary>
        /// Sélectionne le format de PRS correspondant à la valeur de la combobox
        /// </summary>
        private void SetEnumProfilPRS() {
            // The combobox value is matched against ProfilePRSCollection and the item's Text is
            // stored in PRF_PRS. With no match, m_CurrentProfilPRS keeps its earlier value, and
            // RefreshTbPRS_Perso runs in both cases.
            foreach (var profile in ProfilePRSCollection.GetAll()) {
                if (profile.ProfilePRSValue == (ProfilePRS)form.cbProfil.SelectedValue) {
                    m_CurrentProfilPRS = profile;
                    m_MainRow.PRF_PRS = m_CurrentProfilPRS.Text;
                    break;
                }
            }
            RefreshTbPRS_Perso();
        }

        private void AddDataInProfilComboBox() {
            foreach (var profile in ProfilePRSCollection.GetAll()) {
                // When editing, the format is found by comparing the stored PRF_PRS text with each
                // item's Text, and the combobox follows the item's Index.
                if (profile.Text == m_MainRow.PRF_PRS.ToString()) {
                    m_CurrentProfilPRS = profile;
                    // Setting SelectedIndex can raise SelectedValueChanged, which runs
                    // cbProfil_SelectedValueChanged when HandleEvents has already attached it.
                    form.cbProfil.SelectedIndex = profile.Index;
                    break;
                }
            }
            form.sptbProfil.Text = m_MainRow.PRF_NAM.ToString();
            RefreshTbPRS_Perso();
        }

        private void RefreshTbPRS_Perso() {
            // Does nothing until a format is known. Only the two flange panels and the back-web
            // panel are toggled. Disabled parameter boxes are later stored as 0 by
            // AddOrUpdatePRS_PartsData. The category copied to the main row is what
            // AddOrUpdatePRS_PartsData puts on the profile.
            if (m_CurrentProfilPRS != null) {
                form.pbPRS.Image = m_CurrentProfilPRS.ImagePRS.ResizeImage(new Size(200, 200));
                form.epAileI.Visible = m_CurrentProfilPRS.PartsOfPRS.Contains(PartsOfPRS.BottomFlange);
                form.epAileS.Visible = m_CurrentProfilPRS.PartsOfPRS.Contains(PartsOfPRS.TopFlange);
                form.epAmeA.Visible = m_CurrentProfilPRS.PartsOfPRS.Contains(PartsOfPRS.BackWeb);
                form.lbl1.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val1);
                form.tbmPRF_PRS1.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val1);
                form.lbl2.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val2);
                form.tbmPRF_PRS2.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val2);
                form.lbl3.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val3);
                form.tbmPRF_PRS3.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val3);
                form.lbl4.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val4);
                form.tbmPRF_PRS4.Enabled = m_CurrentProfilPRS.ChampsPRS.Contains(ChampsPRS.val4);
                m_MainRow.PRF_CAT = m_CurrentProfilPRS.ProfileCategory.ToString();
            }
        }

        #endregion MDI sur le SpCombo du profil

        /// <summary>
        /// Initialise les valeurs des champs de saisie du PRS depuis le profil rattaché au PRS.
        /// </summary>
        private void InitializeValueFields() {
            // Tb_Validate compares these boxes with the same four profile columns, so right after
            // loading no recompute is triggered.
            form.tbmPRF_PRS1.SP_Val = m_ProfileRow.PRF_PRS1.ToDouble();
            form.tbmPRF_PRS2.SP_Val = m_ProfileRow.PRF_PRS2.ToDouble();
            form.tbmPRF_PRS3.SP_Val = m_ProfileRow.PRF_PRS3.ToDouble();
            form.tbmPRF_PRS4.SP_Val = m_ProfileRow.PRF_PRS4.ToDouble();
        }

        /// <summary>
        /// Crée les colonnes d'un datagrid de sous-éléments du PRS
        /// </summary>
        private void InitializeDataGridColumns(SP_DataGridView dataGridView) {
            // The name column is added first, and DataGrids_DataError reads Cells[0] as the name
            // cell, so it must stay first. Commas cannot be typed in part names.
            DbSearchTextBoxColumn nameColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("PCE_NAM", "Piece", true, true, 31);
            nameColumn.ForbiddenChar = new[] { ',' };
            // Thickness is shown in m_Unit while length and width use "mm". DataGrids_Initialize
            // reads these cells by the same keys, so the names must not change.
            DataGridViewColumn thicknessColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PRF_A", "Profil", Traduction.TradWord("Epaisseur"), m_Unit, MeasurementType.Length, false);
            DataGridViewColumn lengthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PCE_LEN", "Piece", "mm");
            DataGridViewColumn widthColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("PCE_LAR", "Piece", "mm");
            DataGridViewColumn materialColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn("MAT_NAM", "Matiere", false, 0);
            DataGridViewColumn quantityColumn = ElnoRa.SP_DataGridViewColumn.AddIntegerInputColumn("PCE_NbTole_ParLot", "Quantite", false);
            DataGridViewColumn comment1Column = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_CMT", "Piece");
            DataGridViewColumn idColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_ID", "Piece");
            idColumn.Visible = false;
            DataGridViewColumn comment2Column = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_CMT2", "Piece");
            DataGridViewColumn comment3Column = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("PCE_CMT3", "Piece");
            dataGridView.Columns.AddRange(new DataGridViewColumn[] { nameColumn, thicknessColumn, lengthColumn, widthColumn, materialColumn, quantityColumn, idColumn, comment1Column, comment2Column, comment3Column });
            // On the placeholder new row every column except the name is read-only, and the name
            // is mandatory, so a sub-part is entered by choosing its name first.
            dataGridView.SetNewRowReadOnlyProperty(new[] { "PRF_A", "PCE_LEN", "PCE_LAR", "MAT_NAM", "PCE_NbTole_ParLot", "PCE_CMT", "PCE_ID", "PCE_CMT2", "PCE_CMT3" });
            dataGridView.SetNewRowChampObligatoire(new[] { "PCE_NAM" });
        }

        /// <summary>
        /// Crée les soudures entre les sous-éléments du PRS (âme, ailes et âme arrière)
        /// </summary>
        private void AddOrModifySubAssemblyItem() {
            // Items of this PRS are sorted by PRE_PLANE. The loop keeps the index of the first
            // item of each plane 0 to 3, and later items of the same plane fail the <= test.
            // Example: planes [0,0,1,2] give planeIndexes [0,2,3,-1].
            var subAssemblyList = m_SubAssemblyItemTable.Select("SubAssembly_ID = " + m_MainRow.PCE_ID?.ToString(), "PRE_PLANE").ToList();
            var lastPlane = -1;
            var planeIndexes = new[] { -1, -1, -1, -1 };

            for (var ind = 0; ind < subAssemblyList.Count; ind++) {
                if (subAssemblyList[ind].PRE_PLANE.ToInt32() <= lastPlane)
                    continue;
                lastPlane = subAssemblyList[ind].PRE_PLANE.ToInt32();
                switch (lastPlane) {
                    case 0:
                        planeIndexes[0] = ind;
                        break;
                    case 1:
                        planeIndexes[1] = ind;
                        break;
                    case 2:
                        planeIndexes[2] = ind;
                        break;
                    case 3:
                        planeIndexes[3] = ind;
                        break;
                }
            }

            // Welds are built only when planes 0 and 1 both exist: 0 with 1, 0 with 2, and 3 with
            // 1 and with 2. The example above yields pairs (item 0, item 2) and (item 0, item 3).
            // The > 0 tests hold because plane 0, when present, sorts to index 0.
            if (planeIndexes[0] >= 0 && planeIndexes[1] > 0) {
                CreateOrModifySubAssemblyWeldWithPreassiId1And2(subAssemblyList[planeIndexes[0]], subAssemblyList[planeIndexes[1]]);
                if (planeIndexes[2] > 0) {
                    CreateOrModifySubAssemblyWeldWithPreassiId1And2(subAssemblyList[planeIndexes[0]], subAssemblyList[planeIndexes[2]]);
                }
                if (planeIndexes[3] > 0) {
                    CreateOrModifySubAssemblyWeldWithPreassiId1And2(subAssemblyList[planeIndexes[3]], subAssemblyList[planeIndexes[1]]);
                    CreateOrModifySubAssemblyWeldWithPreassiId1And2(subAssemblyList[planeIndexes[3]], subAssemblyList[planeIndexes[2]]);
                }
            }
            // Clearing the flag ends the weld request until another event sets it again.
            m_forceSaveNotUser = false;
        }

        /// <summary>
        /// Looks up a weld for the ordered pair of item ids. Only the order given is searched, so a
        /// stored (A, B) does not match a request for (B, A). An existing weld is left unchanged.
        /// </summary>
        private void CreateOrModifySubAssemblyWeldWithPreassiId1And2(SubAssembly_Item_Row subAssemblyItemToUseForPreAssiId1,
            SubAssembly_Item_Row subAssemblyItemToUseForPreAssiId2) {
            var subAssemblyWelding = m_SubAssemblyWeldTable.SelectFirst(
                "PREASSI_ID1 = " + subAssemblyItemToUseForPreAssiId1.PREASSI_ID + " AND PREASSI_ID2 = " + subAssemblyItemToUseForPreAssiId2.PREASSI_ID);

            // Si pas trouvé, créer
            if (subAssemblyWelding == null) {
                // A weld row is added to m_WeldTable first, and its WLD_ID is read afterwards, so
                // the sub-assembly weld links to the value the row holds once added. Both item ids
                // and both part ids are copied from the two items.
                var newWeldingRow = new Weld_Row(m_WeldTable.GetTable());
                subAssemblyWelding = new SubAssembly_Weld_Row(m_SubAssemblyWeldTable.GetTable());
                m_WeldTable.NewRow(newWeldingRow);
                subAssemblyWelding.WLD_ID = newWeldingRow.WLD_ID;
                subAssemblyWelding.PREASSI_ID1 = subAssemblyItemToUseForPreAssiId1.PREASSI_ID;
                subAssemblyWelding.PREASSI_ID2 = subAssemblyItemToUseForPreAssiId2.PREASSI_ID;
                subAssemblyWelding.PCE_ID1 = subAssemblyItemToUseForPreAssiId1.PCE_ID;
                subAssemblyWelding.PCE_ID2 = subAssemblyItemToUseForPreAssiId2.PCE_ID;
                m_SubAssemblyWeldTable.NewRow(subAssemblyWelding);
            }
        }

        /// <summary>
        /// Effectue la mise à jour de l'unité du gestionnaire depuis les préférences
        /// </summary>
        private void GetUnitFromProfilePref() {
            // m_Unit is replaced by the unit of the gusset prefix for Param.Unite when such a
            // prefix exists and its unit differs.
            ProfilePrefix pref = Param.GetGussetPrefix(Param.Unite);
            if (pref != null && pref.Unit != m_Unit) {
                m_Unit = pref.Unit;
            }
        }

        /// <summary>
        /// Ajoute les tables de soudures à la base de travail avec leurs dépendances
        /// </summary>
        private void AddWeldTablesToDatabase() {
            // Also called after the welding dialog closes, with freshly loaded tables. The five
            // dependencies tie each sub-assembly weld to its weld row, to its two sub-assembly
            // items and to its two parts.
            SpDatabase.Add(m_WeldTable);
            SpDatabase.Add(m_SubAssemblyWeldTable);
            SpDatabase.AddDependency(m_SubAssemblyWeldTable, new[] { "WLD_ID" }, m_WeldTable, new[] { "WLD_ID" }, "SubAssemblyWeld_Weld");
            SpDatabase.AddDependency(m_SubAssemblyWeldTable, new[] { "PREASSI_ID1" }, m_SubAssemblyItemTable, new[] { "PREASSI_ID" }, "SubAssemblyWeld_Item1");
            SpDatabase.AddDependency(m_SubAssemblyWeldTable, new[] { "PREASSI_ID2" }, m_SubAssemblyItemTable, new[] { "PREASSI_ID" }, "SubAssemblyWeld_Item2");
            SpDatabase.AddDependency(m_SubAssemblyWeldTable, new[] { "PCE_ID1" }, m_PartViewTable.GetPartTable(), new[] { "PCE_ID" }, "SubAssemblyWeld_Part1");
            SpDatabase.AddDependency(m_SubAssemblyWeldTable, new[] { "PCE_ID2" }, m_PartViewTable.GetPartTable(), new[] { "PCE_ID" }, "SubAssemblyWeld_Part2");
        }

        /// <summary>
        /// Retire les lignes virtuelles des sous-éléments du PRS
        /// </summary>
        private void ClearVirtualRow() {
            if (m_MainRow != null) {
                if (m_MainRow.SubAssemblyRowCollection != null) {
                    // Walks a ToList snapshot so removing virtual rows does not change the
                    // sequence being iterated.
                    foreach (PartView_Row PCE_Row in m_MainRow.SubAssemblyRowCollection.ToList()) {
                        if (PCE_Row.RowIsVirtuelle) {
                            m_MainRow.SubAssemblyRowCollection.Remove(PCE_Row);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Vérifie que les sous-éléments renseignés couvrent tous les plans du format de PRS, ou aucun
        /// </summary>
        private bool CheckMaterialIfSameOnLoad() {
            // Counts the distinct planes filled by real rows that have both thickness and material
            // and a plane in the format. It returns true when that count equals the format's part
            // count or is zero. Example: a three-part format with only web and top flange filled
            // gives 2 and returns false. A null collection skips the loop and returns true.
            var totalIndexMaterial = m_CurrentProfilPRS.PartsOfPRS.Length;
            var indicateurProfileType = new List<string>();
            var indMaterial = 0;
            PartView_Row partViewRow = null;

            // The ?. makes the comparison false when the collection is null, so the loop does not
            // run.
            while (indMaterial < m_MainRow.SubAssemblyRowCollection?.Count) {
                partViewRow = m_MainRow.SubAssemblyRowCollection[indMaterial];
                if (partViewRow.SubAssemblyRow != null) {
                    if (!partViewRow.RowIsVirtuelle) {
                        if (!partViewRow.PRF_A.IsNullOrDbNull() && !partViewRow.MAT_NAM.IsNullOrDbNull()) {
                            if (m_CurrentProfilPRS.PartsOfPRS.Contains(partViewRow.PRE_PLANE) != false) {
                                var articleProfileType = ((SubAssembly_Base_Row)partViewRow.SubAssemblyRow).PRE_PLANE.ToString();
                                if (!(indicateurProfileType.Contains(articleProfileType))) {
                                    indicateurProfileType.Add(((SubAssembly_Base_Row)partViewRow.SubAssemblyRow).PRE_PLANE.ToString());
                                }
                            }
                        }
                    }
                }
                indMaterial++;
                if (indMaterial >= m_MainRow.SubAssemblyRowCollection.Count) break;
            }
            return indicateurProfileType.Count == totalIndexMaterial || indicateurProfileType.Count == 0;
        }

        /// <summary>
        /// Recalcul du poids, de la surface et de la longueur du PRS
        /// </summary>
        private void ComputePRSWeightPerM2() {
            // The recompute runs only when the planes are filled completely or not at all;
            // otherwise the totals and profile stay as they were.
            if (CheckMaterialIfSameOnLoad()) {
                DataGrids_Initialize(m_CurrentProfilPRS.PartsOfPRS.Length);
                double poidsPRS = 0.0;
                double surfacePRS = 0.0;
                // The PRS length is the longest per-plane length total. Example: sums [4000, 2000,
                // 2000, 0] give 4000.
                double longueurPRS = Math.Max(Math.Max(m_LengthSums[0], m_LengthSums[1]), Math.Max(m_LengthSums[2], m_LengthSums[3]));

                var countedPlanes = new HashSet<PartsOfPRS>();
                foreach (PartView_Row level0Row in m_MainRow.SubAssemblyRowCollection) {
                    double weightToAdd;
                    double surfaceToAdd;
                    (weightToAdd, surfaceToAdd) = ComputeOMS_WeightVerifyDirection(level0Row.PRE_PLANE);
                    // Several rows can share one plane, and each plane's total already covers all
                    // its rows, so the set makes each plane count once. Two web rows add
                    // m_Weights[0] a single time.
                    if (countedPlanes.Add(level0Row.PRE_PLANE)) {
                        poidsPRS += weightToAdd;
                        surfacePRS += surfaceToAdd;
                    }
                    var partRow = level0Row.GetPartRow();
                    if (partRow != null)
                        partRow.NeedCalculateWeight = true;
                }

                var mainPartRow = m_MainRow.GetPartRow();
                if (mainPartRow != null) {
                    mainPartRow.PCE_PDS = poidsPRS;
                    mainPartRow.PCE_LEN = longueurPRS;
                    mainPartRow.PCE_SUR = surfacePRS;
                    mainPartRow.NeedCalculateWeight = true;
                }
                // The profile is rebuilt from the same arrays just filled, so it must run after
                // DataGrids_Initialize.
                AddOrUpdatePRS_PartsData();
                // Welds are built only when an event asked for them; AddOrModifySubAssemblyItem
                // then clears the request.
                if (m_forceSaveNotUser)
                    AddOrModifySubAssemblyItem();
            }
            // The check runs again after the profile update to decide whether the welding button
            // is offered.
            form.btnAssemblyWelding.Visible = form.btnAssemblyWelding.Enabled = CheckMaterialIfSameOnLoad();
        }

        /// <summary>
        /// Cumule longueurs, largeurs et épaisseurs maximales, poids et surfaces de chaque datagrid du PRS
        /// </summary>
        private void DataGrids_Initialize(int partsCount) {
            // Fallback weight uses thickness × length/1000 × width/1000 × this constant ×
            // quantity. Example: 10, 2000, 300, quantity 1 gives 10 × 2 × 0.3 × 7.85 = 47.1.
            const double heightWeightConst = 7.85;
            var dataGrids = new SP_DataGridView[] { form.dgvAme, form.dgvAileSup, form.dgvAileInf, form.dgvAmeArriere };
            m_LengthSums = new double[4];
            m_MaxWidths = new double[4];
            m_MaxThicknesses = new double[4];
            m_Weights = new double[4];
            m_Surfaces = new double[4];

            // Only the first partsCount grids in the dataGrids order are summed. A count of 2
            // covers web and top flange, 3 adds bottom flange, and back web only with 4; other
            // slots stay 0.
            for (var i = 0; i < partsCount; i++) {
                foreach (DataGridViewRow row in dataGrids[i].Rows) {
                    var length = row.Cells["PCE_LEN"].Value.ToDouble();
                    var width = row.Cells["PCE_LAR"].Value.ToDouble();
                    var thickness = row.Cells["PRF_A"].Value.ToDouble();
                    var quantity = row.Cells["PCE_NbTole_ParLot"].Value.ToDouble();

                    // Length is multiplied by quantity: two plates of 2000 add 4000 to the plane's
                    // sum. Width and thickness keep the maximum seen.
                    m_LengthSums[i] += length * quantity;
                    if (row.Cells["PCE_LAR"].Value != null && width > m_MaxWidths[i]) {
                        m_MaxWidths[i] = width;
                    }
                    if (row.Cells["PRF_A"].Value != null && thickness > m_MaxThicknesses[i]) {
                        m_MaxThicknesses[i] = thickness;
                    }

                    var partViewRow = row.DataBoundItem as PartView_Row;
                    // A stored surface above 0 wins over the computed area. The DataBoundItem test
                    // short-circuits, so partViewRow is not read when the row has no bound item.
                    if (row.DataBoundItem != null && partViewRow.PCE_SUR.ToDouble() > 0) {
                        m_Surfaces[i] += partViewRow.PCE_SUR.ToDouble() * quantity;
                    }
                    else {
                        // Computed area in thousandths: 2000 by 300 with quantity 2 adds 2 × 0.3 ×
                        // 2 = 1.2.
                        m_Surfaces[i] += length / 1000 * width / 1000 * quantity;
                    }

                    if (row.DataBoundItem != null && partViewRow.PCE_PDS.ToDouble() > 0) {
                        m_Weights[i] += partViewRow.PCE_PDS.ToDouble() * quantity;
                    }
                    else {
                        m_Weights[i] += thickness * length / 1000 * width / 1000 * heightWeightConst * quantity;
                    }
                }
            }
        }

        /// <summary>
        /// Met à jour le profil du PRS depuis ses sous-éléments, puis le remplace par un profil identique existant s'il y en a un
        /// </summary>
        private void AddOrUpdatePRS_PartsData() {
            // Other PRS parts sharing this profile, excluding the current PRS itself by PCE_ID.
            listpartrow = m_PartTable.Select("PRF_ID = " + m_ProfileRow.PRF_ID.ToInt32() + " AND PCE_ID <> " + m_MainRow.PCE_ID.ToInt32());
            newSubAssemblyItemList.Clear();
            // Le profil n'est partagé qu'avec les PRS dont tous les sous-éléments appartiennent aussi au PRS courant
            if (listpartrow.Length != 0) {
                foreach (var partRow in listpartrow) {
                    var partId = partRow.PCE_ID.ToInt32();
                    var items = m_SubAssemblyItemTable.Select("SubAssembly_ID = " + partId);
                    // Each sharing PRS is added at its first item and removed at its first item
                    // not found among the current PRS's items. A PRS without any item is never
                    // added, so it counts as not matching.
                    foreach (var item in items) {
                        if (!newSubAssemblyItemList.Contains(partId))
                            newSubAssemblyItemList.Add(partId);
                        if (m_SubAssemblyItemTable.Select("SubAssembly_ID = " + m_MainRow.PCE_ID.ToInt32() + " AND PCE_ID = " + item.PCE_ID.ToInt32()).Length == 0) {
                            if (newSubAssemblyItemList.Contains(partId))
                                newSubAssemblyItemList.Remove(partId);
                            break;
                        }
                    }
                }
                // If any sharing PRS fails to match, the current PRS gets a new unattached profile
                // row before the writes below. The shared profile row is therefore not modified.
                // Example: three sharing parts with two matches gives 3 ≠ 2 and a new row.
                if (listpartrow.Length != newSubAssemblyItemList.Count) {
                    m_ProfileRow = new Profile_Row(m_ProfileTable.GetTable());
                }
            }

            if (m_ProfileRow.PRF_NAM.IsNullOrDbNull() || m_ProfileRow.PRF_NAM.ToString() == "")
                m_ProfileRow.PRF_NAM = BuildDefaultTextForNewPRS(false);
            m_ProfileRow.PRF_PRS = m_MainRow.PRF_PRS;
            m_ProfileRow.PRF_UNI = (int)Param.Unite;
            m_ProfileRow.PRF_CAT = m_MainRow.PRF_CAT;

            // Every dimension is reset to 0 first, so dimensions that the chosen format does not
            // write stay at 0.
            foreach (var dimension in m_ProfileRow.GetDimList())
                m_ProfileRow.SetValue(dimension.Dim, 0);

            // Height is the wider of web and back web, plus both flange thicknesses unless the
            // format text is "Tole". Example: 500 + 12 + 15 = 527, or 500 for "Tole".
            var hauteur = Math.Max(m_MaxWidths[0], m_MaxWidths[3]);

            if (m_MainRow.PRF_PRS.ToString() != "Tole") {
                hauteur += m_MaxThicknesses[1] + m_MaxThicknesses[2];
            }

            m_ProfileRow.PRF_H = hauteur;
            m_ProfileRow.PRF_B = m_MaxWidths[1];
            m_ProfileRow.PRF_A = m_MaxThicknesses[0];

            var longueurMax = Math.Max(Math.Max(m_LengthSums[0], m_LengthSums[1]), Math.Max(m_LengthSums[2], m_LengthSums[3]));
            // Weight and surface are scaled to 1000 length units. Example: 47.1 total over 2000
            // gives 23.55. With zero length, positive totals give infinity, which passes the check
            // below, while zero totals give NaN, which becomes 0.
            var poidsPRS = (m_Weights[0] + m_Weights[1] + m_Weights[2] + m_Weights[3]) / longueurMax * 1000;
            var surfacePRS = (m_Surfaces[0] + m_Surfaces[1] + m_Surfaces[2] + m_Surfaces[3]) / longueurMax * 1000;

            m_ProfileRow.PRF_PRS1 = form.tbmPRF_PRS1.Enabled ? form.tbmPRF_PRS1.SP_Val : 0.0;
            m_ProfileRow.PRF_PRS2 = form.tbmPRF_PRS2.Enabled ? form.tbmPRF_PRS2.SP_Val : 0.0;
            m_ProfileRow.PRF_PRS3 = form.tbmPRF_PRS3.Enabled ? form.tbmPRF_PRS3.SP_Val : 0.0;
            m_ProfileRow.PRF_PRS4 = form.tbmPRF_PRS4.Enabled ? form.tbmPRF_PRS4.SP_Val : 0.0;
            // U, B and O overwrite PRF_B with the bottom flange width. Formats without a case keep
            // only H, B and A from above.
            switch (m_CurrentProfilPRS.ProfilePRSValue) {
                case ProfilePRS.H:
                case ProfilePRS.T:
                case ProfilePRS.IFormeDissymetrique: {
                    m_ProfileRow.PRF_E = m_MaxThicknesses[1];
                    break;
                }
                case ProfilePRS.U:
                case ProfilePRS.B:
                case ProfilePRS.O: {
                    m_ProfileRow.PRF_C = m_MaxWidths[1];
                    m_ProfileRow.PRF_E = m_MaxThicknesses[1];
                    m_ProfileRow.PRF_B = m_MaxWidths[2];
                    m_ProfileRow.PRF_E1 = m_MaxThicknesses[2];
                    break;
                }
                case ProfilePRS.L:
                case ProfilePRS.ZForme: {
                    m_ProfileRow.PRF_B1 = m_MaxWidths[1];
                    m_ProfileRow.PRF_E = m_MaxThicknesses[1];
                    m_ProfileRow.PRF_B = m_MaxWidths[2];
                    m_ProfileRow.PRF_E1 = m_MaxThicknesses[2];
                    m_ProfileRow.PRF_A1 = m_MaxThicknesses[3];
                    break;
                }
            }
            // ComputeProfileWeight runs, but PRF_PDS and PRF_SRF are then replaced by the
            // grid-derived values, with negatives stored as 0.
            Profile_Row.ComputeProfileWeight(m_ProfileRow);
            m_ProfileRow.PRF_PDS = poidsPRS >= 0 ? poidsPRS : 0;
            m_ProfileRow.PRF_SRF = surfacePRS >= 0 ? surfacePRS : 0;

            var AreEquals = false;
            // Existing PRS profiles are tried in name order. Weight is compared after rounding to
            // 4 decimals, while surface and the four PRS parameters must be exactly equal. The
            // first match replaces m_ProfileRow.
            var profiles = m_ProfileTable.Select("PRF_PRS IS NOT NULL", "PRF_NAM");
            foreach (var profil in profiles) {
                if (!ProfileHelper.HaveSameDim(profil, m_ProfileRow, false)) continue;
                if (ToolsMath.Round(profil.PRF_PDS.ToDouble(), 4, false) != ToolsMath.Round(m_ProfileRow.PRF_PDS.ToDouble(), 4, false)) continue;
                if (profil.PRF_SRF.ToDouble() != m_ProfileRow.PRF_SRF.ToDouble()) continue;
                if (profil.PRF_PRS1.ToDouble() != m_ProfileRow.PRF_PRS1.ToDouble()) continue;
                if (profil.PRF_PRS2.ToDouble() != m_ProfileRow.PRF_PRS2.ToDouble()) continue;
                if (profil.PRF_PRS3.ToDouble() != m_ProfileRow.PRF_PRS3.ToDouble()) continue;
                if (profil.PRF_PRS4.ToDouble() != m_ProfileRow.PRF_PRS4.ToDouble()) continue;
                m_ProfileRow = profil;
                form.sptbProfil.Text = profil.PRF_NAM.ToString();
                AreEquals = true;
                break;
            }
            // Without a match, the computed row is added once and its name becomes editable; a
            // reused profile keeps its name read-only.
            if (!AreEquals) {
                if (!m_ProfileTable.Contains(m_ProfileRow))
                    m_ProfileTable.NewRow(m_ProfileRow);
                form.sptbProfil.Text = m_ProfileRow.PRF_NAM.ToString();
                form.sptbProfil.ReadOnly = false;
            }
            else {
                form.sptbProfil.ReadOnly = true;
            }

            // The main row and its part take the final profile name and id, whichever branch chose
            // the profile.
            m_MainRow.PRF_NAM = m_ProfileRow.PRF_NAM;
            m_MainRow.GetPartRow().PRF_ID = m_ProfileRow.PRF_ID;
            // The PRS material is taken from the first sub-row with a non-blank MAT_ID.
            foreach (PartView_Row row in m_MainRow.SubAssemblyRowCollection) {
                if (!string.IsNullOrEmpty(row.MAT_ID.ToString().Trim())) {
                    m_MainRow.MAT_ID = row.MAT_ID;
                    break;
                }
            }
        }

        /// <summary>
        ///     Action sur le clic du bouton "Soudage"
        /// </summary>
        private void btnAssemblyWelding_Click(object sender, EventArgs e) {
            // The dialog opens only after ForceUserToSave succeeds, so it works on a saved PCE_ID.
            // Any exception is shown in a message box instead of being raised.
            try {
                if (ForceUserToSave()) {
                    using (var frmWeldingManager = new FormAssemblyWeldingManager(m_MainRow.PCE_ID.ToInt32())) {
                        frmWeldingManager.Load();
                        frmWeldingManager.ShowDialog();
                        // After the dialog, the weld tables leave SpDatabase so
                        // FrmWeldingManager_Disposed can load fresh copies and add them back.
                        SpDatabase.Remove(m_WeldTable);
                        SpDatabase.Remove(m_SubAssemblyWeldTable);
                        // The subscription is made inside the using block, so a Disposed event
                        // raised by the dispose at the block's end reaches the handler.
                        frmWeldingManager.Disposed += FrmWeldingManager_Disposed;
                    }
                }
            }
            catch (Exception ex) {
                ElnoRa.Data.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Recharge les tables de soudures après la fermeture de la fenêtre de soudage
        /// </summary>
        private void FrmWeldingManager_Disposed(object sender, EventArgs e) {
            // Math.Abs makes a negative PCE_ID query as its positive value.
            m_SubAssemblyWeldTable = SubAssembly_Weld_Factory.GetSubAssemblyWeldByPrsId(Math.Abs(m_MainRow.PCE_ID.ToInt32()));
            m_WeldTable = Weld_Factory.GetWeldByPrsId(Math.Abs(m_MainRow.PCE_ID.ToInt32()));
            AddWeldTablesToDatabase();
        }

        #region OnEdition

        /// <summary>
        /// Place la cellule courante sur le nom de pièce du datagrid en édition
        /// </summary>
        private void MvCell() {
            // In the grid being edited, the cell moves to the name column of the current row, else
            // of the first row; an empty grid gets no current cell.
            switch (m_DatagridOnEdit) {
                case PartsOfPRS.Web: {
                    if (form.dgvAme.CurrentRow != null) {
                        form.dgvAme.CurrentCell = form.dgvAme.CurrentRow.Cells["PCE_NAM"];
                    }
                    else {
                        if (form.dgvAme.Rows.Count > 0) {
                            form.dgvAme.CurrentCell = form.dgvAme.Rows[0].Cells["PCE_NAM"];
                        }
                        else {
                            form.dgvAme.CurrentCell = null;
                        }
                    }
                    break;
                }
                case PartsOfPRS.TopFlange: {
                    if (form.dgvAileSup.CurrentRow != null) {
                        form.dgvAileSup.CurrentCell = form.dgvAileSup.CurrentRow.Cells["PCE_NAM"];
                    }
                    else {
                        if (form.dgvAileSup.Rows.Count > 0) {
                            form.dgvAileSup.CurrentCell = form.dgvAileSup.Rows[0].Cells["PCE_NAM"];
                        }
                        else {
                            form.dgvAileSup.CurrentCell = null;
                        }

                    }
                    break;
                }
                case PartsOfPRS.BackWeb: {
                    if (form.dgvAmeArriere.CurrentRow != null) {
                        form.dgvAmeArriere.CurrentCell = form.dgvAmeArriere.CurrentRow.Cells["PCE_NAM"];
                    }
                    else {
                        if (form.dgvAmeArriere.Rows.Count > 0) {
                            form.dgvAmeArriere.CurrentCell = form.dgvAmeArriere.Rows[0].Cells["PCE_NAM"];
                        }
                        else {
                            form.dgvAmeArriere.CurrentCell = null;
                        }
                    }
                    break;
                }
                case PartsOfPRS.BottomFlange: {
                    if (form.dgvAileInf.CurrentRow != null) {
                        form.dgvAileInf.CurrentCell = form.dgvAileInf.CurrentRow.Cells["PCE_NAM"];
                    }
                    else {
                        if (form.dgvAileInf.Rows.Count > 0) {
                            form.dgvAileInf.CurrentCell = form.dgvAileInf.Rows[0].Cells["PCE_NAM"];
                        }
                        else {
                            form.dgvAileInf.CurrentCell = null;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Quand l'utilisateur choisit la cellule du nom de pièce à éditer, on lui associe la requête de recherche des tôles
        /// </summary>
        private void FillEditItem(int index, string editingItem) {
            // Only the name column switches to query mode. The cast holds because that column is
            // created as a DbSearchTextBoxColumn. The plate query is rebuilt from the PRS part's
            // COM_ID and HaveInternalGuid each time editing begins.
            if (editingItem == "PCE_NAM") {
                DbSearchTextBoxColumn editingCell = null;
                switch (m_DatagridOnEdit) {
                    case PartsOfPRS.Web:
                        editingCell = (DbSearchTextBoxColumn)form.dgvAme.Columns[index];
                        break;

                    case PartsOfPRS.TopFlange:
                        editingCell = (DbSearchTextBoxColumn)form.dgvAileSup.Columns[index];
                        break;

                    case PartsOfPRS.BottomFlange:
                        editingCell = (DbSearchTextBoxColumn)form.dgvAileInf.Columns[index];
                        break;

                    case PartsOfPRS.BackWeb:
                        editingCell = (DbSearchTextBoxColumn)form.dgvAmeArriere.Columns[index];
                        break;
                }
                if (editingCell != null) {
                    editingCell.ModeRequete = true;
                    var req = Part_Factory.sRequetePlatesForPrs(m_MainRow.GetPartRow().COM_ID.ToInt32(), m_MainRow.HaveInternalGuid);
                    editingCell.Command = ConnexionManager.PlmMain.GetCommand(req);
                }
            }
        }

        /// <summary>
        /// Recalcule le PRS avec un nouveau profil lorsqu'une des valeurs saisies diffère du profil courant
        /// </summary>
        private void Tb_Validate(object sender, EventArgs e) {
            // Any parameter differing from the profile starts a new unattached profile row, so the
            // current profile is not edited in place; the recompute may then pick an existing
            // equal profile. Example: PRS2 changed from 10 to 12 recomputes, while 10 left as 10
            // does nothing.
            if (form.tbmPRF_PRS1.SP_Val.ToDouble() != m_ProfileRow.PRF_PRS1.ToDouble()
                || form.tbmPRF_PRS2.SP_Val.ToDouble() != m_ProfileRow.PRF_PRS2.ToDouble()
                || form.tbmPRF_PRS3.SP_Val.ToDouble() != m_ProfileRow.PRF_PRS3.ToDouble()
                || form.tbmPRF_PRS4.SP_Val.ToDouble() != m_ProfileRow.PRF_PRS4.ToDouble()) {
                m_ProfileRow = new Profile_Row(m_ProfileTable.GetTable());
                ComputePRSWeightPerM2();
            }
        }

        #endregion OnEdition

        #region DataGrid indexChange

        /// <summary>
        ///     Place la cellule courante du dgvAme lorsqu'il est en édition
        /// </summary>
        private void DgvAmeClickBtnNewInDataBase(object sender, EventArgs e) {
            // Acts only while the grid is in edit mode, then records the grid and moves to its
            // name cell.
            if (form.dgvAme.EditGrid) {
                m_DatagridOnEdit = PartsOfPRS.Web;
                MvCell();
            }
        }

        /// <summary>
        ///     Place la cellule courante du dgvAileSup lorsqu'il est en édition
        /// </summary>
        private void DgvAileSupClickBtnNewInDataBase(object sender, EventArgs e) {
            if (form.dgvAileSup.EditGrid) {
                m_DatagridOnEdit = PartsOfPRS.TopFlange;
                MvCell();
            }
        }

        /// <summary>
        ///     Place la cellule courante du dgvAmeArriere lorsqu'il est en édition
        /// </summary>
        private void DgvAmeArriereClickBtnNewInDataBase(object sender, EventArgs e) {
            if (form.dgvAmeArriere.EditGrid) {
                m_DatagridOnEdit = PartsOfPRS.BackWeb;
                MvCell();
            }
        }

        /// <summary>
        ///     Place la cellule courante du dgvAileInf lorsqu'il est en édition
        /// </summary>
        private void DgvAileInfClickBtnNewInDataBase(object sender, EventArgs e) {
            if (form.dgvAileInf.EditGrid) {
                m_DatagridOnEdit = PartsOfPRS.BottomFlange;
                MvCell();
            }
        }

        #endregion DataGrid indexChange

        #endregion Fonctions privées

        #region AfterEdit

        /// <summary>
        /// Action sur le clic quand le dgvAme est en edition
        /// </summary>
        private void Ame_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            // The grid is recorded before FillEditItem, which switches on m_DatagridOnEdit to find
            // the column.
            m_DatagridOnEdit = PartsOfPRS.Web;
            FillEditItem(e.ColumnIndex, form.dgvAme.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// Action sur le clic quand le dgvAileSup est en edition
        /// </summary>
        private void AileSup_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            m_DatagridOnEdit = PartsOfPRS.TopFlange;
            FillEditItem(e.ColumnIndex, form.dgvAileSup.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// Action sur le clic quand le dgvAmeArriere est en edition
        /// </summary>
        private void AmeArriere_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            m_DatagridOnEdit = PartsOfPRS.BackWeb;
            FillEditItem(e.ColumnIndex, form.dgvAmeArriere.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// Action sur le clic quand le dgvAileInf est en edition
        /// </summary>
        private void AileInf_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            m_DatagridOnEdit = PartsOfPRS.BottomFlange;
            FillEditItem(e.ColumnIndex, form.dgvAileInf.Columns[e.ColumnIndex].DataPropertyName);
        }

        /// <summary>
        /// Actions déclenchées lorsqu'une case de datagrids n'est plus en édition
        /// </summary>
        private void DataGrids_DataError(object sender, DataGridViewCellEventArgs e) {
            // Shared by all four grids; a sender that is none of them returns before anything is
            // computed.
            SP_DataGridView dgv = sender as SP_DataGridView;

            DataGridViewRow currentRow = dgv.Rows[e.RowIndex];
            currentRow.Selected = true;
            SubAssemblyLevelRowCollection rowCollection = null;
            if (sender == form.dgvAme) {
                rowCollection = m_AmeCollection;
            }
            else if (sender == form.dgvAileSup) {
                rowCollection = m_AileSuperieureCollection;
            }
            else if (sender == form.dgvAmeArriere) {
                rowCollection = m_AmeArriereCollection;
            }
            else if (sender == form.dgvAileInf) {
                rowCollection = m_AileInferieureCollection;
            }
            else {
                return;
            }

            // When the name cell holds no value but the bound row still has a name, the row is
            // removed from its collection and the handler returns without recomputing. Any
            // exception there also ends the handler silently.
            if (currentRow.Cells[0].Value == null) {
                try {
                    var pRow = currentRow.DataBoundItem as PartView_Row;
                    if (pRow != null) {
                        if (!pRow.PCE_NAM.IsNullOrDbNull()) {
                            rowCollection.Remove(pRow);
                            return;
                        }
                    }
                }
                catch { return; }
            }

            // Edits of the first row, or of a grid with one row, request weld creation in the
            // recompute below.
            if (currentRow.Index == 0 || dgv.Rows.Count == 1)
                m_forceSaveNotUser = true;

            ComputePRSWeightPerM2();
        }

        /// <summary>
        /// Méthode déclenchée lorsqu'une ligne quelconque d'un datagrid de PRS est supprimée
        /// </summary>
        private void DataGridsAddrow_DataError(object sender, DataGridViewRowsRemovedEventArgs e) {
            // The flag is set only when the sender is an SP_DataGridViewX with one row left; the
            // recompute runs for any sender.
            var dgv = sender as SP_DataGridViewX;
            if (dgv != null && dgv.Rows.Count == 1) {
                m_forceSaveNotUser = true;
            }
            ComputePRSWeightPerM2();
        }
        #endregion AfterEdit

        #region Interface

        /// <summary>
        /// Actions déclenchées lorsque l'utilisateur édite un profil
        /// </summary>
        private void sptbProfil_LostFocus(object sender, EventArgs e) {
            // The typed name goes to both the profile row and the main row, so a saved profile and
            // PRS show the same name.
            if (m_ProfileRow != null) {
                m_ProfileRow.PRF_NAM = form.sptbProfil.Text;
                m_MainRow.PRF_NAM = m_ProfileRow.PRF_NAM;
            }
        }

        /// <summary>
        /// Actions déclenchées lorsque l'utilisateur choisit un autre format de PRS
        /// </summary>
        private void cbProfil_SelectedValueChanged(object sender, EventArgs e) {
            // Applies the new format, then empties the grids of parts the format no longer has,
            // requests welds and recomputes; nothing beyond the format changes while the PRS has
            // no sub-rows.
            SetEnumProfilPRS();
            if (m_MainRow.SubAssemblyRowCollection != null) {
                if (m_MainRow.SubAssemblyRowCollection.Count > 0) {
                    PartsOfPRS[] arrayOfParts = (PartsOfPRS[])Enum.GetValues(typeof(PartsOfPRS));

                    for (var DatagridIndice = 0; DatagridIndice < arrayOfParts.Length; DatagridIndice++) {
                        // Only bottom flange and back web have cases, so only those grids are
                        // emptied when dropped.
                        if (m_CurrentProfilPRS.PartsOfPRS.Contains(arrayOfParts[DatagridIndice]))
                            continue;
                        switch (arrayOfParts[DatagridIndice]) {
                            case PartsOfPRS.BottomFlange: {
                                // Requires more than one row. Welds that reference the first row's
                                // part are removed together with their weld rows. Rows are then
                                // deleted from the second-to-last row down to the first, so the
                                // last row stays.
                                if (form.dgvAileInf.Rows.Count > 1) {
                                    var pceIdOfSelectedRow = (form.dgvAileInf.Rows[0].DataBoundItem as PartView_Row).PCE_ID.ToInt32();

                                    // The filter compares the PCE_ID columns with the part's
                                    // PCE_ID value.
                                    var rowsFound = m_SubAssemblyWeldTable.Select("PCE_ID1 = " + pceIdOfSelectedRow + " OR PCE_ID2 = " + pceIdOfSelectedRow);
                                    for (var irow = 0; irow < rowsFound.Length; irow++) {
                                        var subAssemblyWelding = rowsFound[irow];
                                        m_WeldTable.Remove(m_WeldTable.SelectFirst("WLD_ID = " + subAssemblyWelding.WLD_ID.ToInt32()));
                                        m_SubAssemblyWeldTable.Remove(subAssemblyWelding);
                                    }

                                    for (var irow = form.dgvAileInf.Rows.Count - 2; irow >= 0; irow--) {
                                        form.dgvAileInf.Rows.RemoveAt(irow);
                                    }
                                }
                                break;
                            }
                            case PartsOfPRS.BackWeb: {
                                if (form.dgvAmeArriere.Rows.Count > 1) {
                                    var pceIdOfSelectedRow = (form.dgvAmeArriere.Rows[0].DataBoundItem as PartView_Row).PCE_ID.ToInt32();

                                    var rowsFound = m_SubAssemblyWeldTable.Select("PCE_ID1 = " + pceIdOfSelectedRow + " OR PCE_ID2 = " + pceIdOfSelectedRow);
                                    for (var irow = 0; irow < rowsFound.Length; irow++) {
                                        var subAssemblyWelding = rowsFound[irow];
                                        m_WeldTable.Remove(m_WeldTable.SelectFirst("WLD_ID = " + subAssemblyWelding.WLD_ID.ToInt32()));
                                        m_SubAssemblyWeldTable.Remove(subAssemblyWelding);
                                    }

                                    for (var irow = form.dgvAmeArriere.Rows.Count - 2; irow >= 0; irow--) {
                                        form.dgvAmeArriere.Rows.RemoveAt(irow);
                                    }
                                }
                                break;
                            }
                        }
                    }
                    // Set before the recompute so the welds are rebuilt for the remaining planes.
                    m_forceSaveNotUser = true;
                    ComputePRSWeightPerM2();
                }
            }
        }
        #endregion Interface

        #region GetWeightVerifyDirection

        /// <summary>
        ///     Renvoie le poids et la surface cumulés du sous-élément assemblé.
        /// </summary>
        private (double, double) ComputeOMS_WeightVerifyDirection(PartsOfPRS subElementType) {
            // Returns the totals from the index matching DataGrids_Initialize's grid order; any
            // other value yields zeros.
            switch (subElementType) {
                case PartsOfPRS.Web:
                    return (m_Weights[0], m_Surfaces[0]);

                case PartsOfPRS.TopFlange:
                    return (m_Weights[1], m_Surfaces[1]);

                case PartsOfPRS.BottomFlange:
                    return (m_Weights[2], m_Surfaces[2]);

                case PartsOfPRS.BackWeb:
                    return (m_Weights[3], m_Surfaces[3]);

                default:
                    return (0.0, 0.0);
            }
        }

        #endregion GetWeightVerifyDirection

    }
}
