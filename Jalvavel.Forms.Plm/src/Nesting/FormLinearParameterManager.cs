/*
 * Runs a dialog that collects the settings for a linear nesting calculation and packs them into a
 * LinearParameter. The caller assigns the forecast, profile, length, T-I, storage and stock tables
 * through the public properties before Initialize runs, because Initialize enumerates the forecast
 * table and looks up profiles without a null check. Initialize builds three grid sources from
 * those tables: the selectable profiles, the commercial lengths to cut and the storage matrix. It
 * then registers the persisted settings with ConfigForm and loads them. The button and grid
 * handlers only flip flags on those shared tables: PBL_ACT on lengths and SELECTIONNEE on profiles
 * and storage rows. On OK the input is validated, and SetParameter saves the configuration and
 * copies control values and tables into the LinearParameter that the caller reads back.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Data;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Services.Cad;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.LinearAuto;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Select_Part;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm.Stock;
using ZalneBex;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// Holds no controls of its own. It reads and writes the controls of the managed
    /// FormLinearParameter through the inherited form and Form members, and keeps the data tables
    /// that the dialog edits between Initialize and SetParameter.
    /// </summary>
    public class FormLinearParameterManager : FormManager<FormLinearParameter>
    {
        #region Variable de stockage

        /// <summary>
        /// Created empty in the constructor and filled only by SetParameter, so it stays at its
        /// defaults until the user confirms with OK.
        /// </summary>
        private LinearParameter linearParameter;
        /// <summary>
        /// Stays at -1 unless the caller sets LnkIdExport before Initialize, which passes it to
        /// stockPriority.Init.
        /// </summary>
        private int lnkIdExport = -1;
        /// <summary>
        /// Persists control values and serialized priorities between sessions. Its properties are
        /// declared in InitializeConfig, not here.
        /// </summary>
        private ConfigForm configForm;

        // Gestion des prévisionnels exceptionnels
        private Nestdet_Table nestdetTable;

        // Liste des longueurs commerciales
        private ProfileBizLength_Table profileBizLengthTable;

        //Le stock a decouper
        private ProfileBizLength_Table stockBizLengthTable;

        // Les nuances présentes dans les prévision de reste
        private Profile_Table profileTable;

        // Toutes les correspondances de profilés pour le module T-I.
        private DataTable profileTITable;

        // Les informations de stock a recuperer
        private DataTable wsCutStorageTable;

        // La liste des nuances disponible apres le selection.
        private DataTable activeProfileTable;

        // Les informations de stock disponible des nuances
        private Neststk_Table nestDorrevikTable;

        // The filter of THICKNESS TO SELECT
        private readonly SortableBindingList<FiltreEpaisseur> defaultValues = new SortableBindingList<FiltreEpaisseur>();

        // Les équivalences synonymes/généraux pour les profilés
        private ProfileEquality_Table profileEqualityTable;

        #endregion Variable de stockage

        #region Constructors

        /// <summary>
        /// Prepares combos, unit-aware text boxes and the visibility rules that depend on global
        /// Param flags. The data-driven grids are filled later, in Initialize.
        /// </summary>
        public FormLinearParameterManager()
        {
            form.Text = form.Text.TradWord();
            form.tsPrincipal.SelectedTab = form.tiGeneral;

            linearParameter = new LinearParameter();

            PriorityNestingCollection c = PriorityNestingCollection.GetAll();
            c.DoTrad();

            // DisplayMember and ValueMember are assigned before DataSource, so the list is bound
            // once with the translated text shown.
            form.cbSamePriority.DisplayMember = TradComboListItem.TradTextConstant;
            form.cbSamePriority.ValueMember = TradComboListItem.ValueConstant;
            form.cbSamePriority.DataSource = c;

            RemnantTypeCollection d = RemnantTypeCollection.GetAll();
            d.DoTrad();

            form.cbRemnant.DisplayMember = TradComboListItem.TradTextConstant;
            form.cbRemnant.ValueMember = TradComboListItem.ValueConstant;
            form.cbRemnant.DataSource = d;

            // Initialisation du mode
            form.cbMode.Items.Add("Stock".TradWord());
            form.cbMode.Items.Add("Manuel".TradWord());
            form.cbMode.SelectedIndex = 0;

            // Initialisation du type de calcul de debite
            form.cbSortPart.Items.Add("Long au plus court".TradWord());
            form.cbSortPart.Items.Add("Long au plus long".TradWord());
            form.cbSortPart.SelectedIndex = 0;

            // Without the automatic/manual feature the mode picker is hidden. SetParameter then
            // ignores it and forces Mode to 0.
            if (!Param.MebAutoManual)
            {
                form.lblMode.Visible = false;
                form.cbMode.Visible = false;
            }
            // Only constructed here. Its properties and its OnInit and OnBeforeSave handlers are
            // attached in InitializeConfig, which Initialize calls before configForm.Init.
            configForm = new ConfigForm();

            form.dgvBizLen.OnlyDesactivate = true;
            // All length inputs display and enter values in the global unit Param.Unite.
            form.tbFin.SP_Unite = Param.Unite;
            form.tbInc.SP_Unite = Param.Unite;
            form.tbInitial.SP_Unite = Param.Unite;
            form.tbmCutLengthMin.SP_Unite = Param.Unite;
            // The minimum cut length box rejects values below 100.
            form.tbmCutLengthMin.MinimumValue = 100;

            // The pre-assembly cut controls appear only when Param.bPreAssemblage is set.
            // SetParameter also ANDs CutParts with that flag, so a checked but hidden box has no
            // effect.
            Form.lblCutLengthMin.Visible = Param.bPreAssemblage;
            Form.tbmCutLengthMin.Visible = Param.bPreAssemblage;
            Form.lblCutCountMax.Visible = Param.bPreAssemblage;
            Form.iiCutCountMax.Visible = Param.bPreAssemblage;
            Form.lblCutParts.Visible = Param.bPreAssemblage;
            Form.chbCutParts.Visible = Param.bPreAssemblage;
            // The maximum cut count stays enabled whatever the checkbox state. Only the minimum
            // cut length follows chbCutParts, through UpdateCutLengthState.
            Form.iiCutCountMax.Enabled = true;
        }

        #endregion Constructors

        #region Overrides
        /// <summary>
        /// Subscribes every UI handler after the base subscriptions. Each handler added here is
        /// removed again in UnhandleEvents, so a new subscription needs its matching removal there.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.btnUnSelectProfil.Click += Form_UnSelectAll;
            form.dgvBizLen.CellDoubleClick += OnBizLenCellDoubleClick;
            form.btnInversBizLen.Click += InversBizLenSelect;
            form.btnAllProfile.Click += Form_SelectAllProfile;
            form.cbMode.SelectedIndexChanged += OnModeChanged;
            Form.btnSelectBiz.Click += SelectBizLen;
            form.dgvStorage.CellDoubleClick += OnStorageCellDoubleClick;
            form.btnNoneBizLen.Click += NoneBizLenSelect;
            form.btnAllBizLen.Click += AllBizLenSelect;
            form.btnInversProfile.Click += InversProfileSelect;
            form.btnNoneProfile.Click += Form_NoneSelect;
            Form.btnUnselectBiz.Click += UnSelectBizLen;
            form.dgvStorage.CellValueChanged += OnStorageCellValueChanged;
            form.btnOK.Click += OnOkClick;
            Form.btnSelectProfil.Click += Form_SelectAll;
            Form.chbCutParts.CheckedChanged += OnCutPartsCheckedChanged;
            Form.btnCancel.Click += OnCancelClick;
            form.cbSelectType.SelectedIndexChanged += OnSelectTypeChanged;
            form.dgvProfile.CellDoubleClick += OnProfileCellDoubleClick;
            Form.Shown += OnFormShown;
            form.dgvBizLen.OnGetCellValue += OnGetBizLenCellValue;
            Form.KeyDown += OnFormKeyDown;
        }

        /// <summary>
        /// Removes exactly the handlers that HandleEvents adds, in a different order, which does
        /// not matter for delegate removal.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.btnOK.Click -= OnOkClick;
            Form.chbCutParts.CheckedChanged -= OnCutPartsCheckedChanged;
            Form.btnCancel.Click -= OnCancelClick;
            form.cbSelectType.SelectedIndexChanged -= OnSelectTypeChanged;
            form.dgvBizLen.CellDoubleClick -= OnBizLenCellDoubleClick;
            form.dgvProfile.CellDoubleClick -= OnProfileCellDoubleClick;
            Form.btnAllBizLen.Click -= AllBizLenSelect;
            form.btnInversBizLen.Click -= InversBizLenSelect;
            form.btnInversProfile.Click -= InversProfileSelect;
            form.btnAllProfile.Click -= Form_SelectAllProfile;
            form.cbMode.SelectedIndexChanged -= OnModeChanged;
            Form.btnSelectBiz.Click -= SelectBizLen;
            form.dgvStorage.CellDoubleClick -= OnStorageCellDoubleClick;
            form.btnNoneBizLen.Click -= NoneBizLenSelect;
            form.btnNoneProfile.Click -= Form_NoneSelect;
            Form.btnSelectProfil.Click -= Form_SelectAll;
            Form.btnUnselectBiz.Click -= UnSelectBizLen;
            form.dgvStorage.CellValueChanged -= OnStorageCellValueChanged;
            Form.btnUnSelectProfil.Click -= Form_UnSelectAll;
            Form.KeyDown -= OnFormKeyDown;
            Form.Shown -= OnFormShown;
            form.dgvBizLen.OnGetCellValue -= OnGetBizLenCellValue;
        }

        /// <summary>
        /// Builds every grid source from the tables the caller assigned. The profile grid gets one
        /// row per usable forecast profile. The length table gets that profile's commercial
        /// lengths, plus copies under equality names and T-I children. The storage grid gets one
        /// column per profile and one row per forecast/bundle key. The persisted settings are
        /// loaded last.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Index 0 shows the commercial length list, 1 the increment range and 2 the default
            // value list, as handled in OnSelectTypeChanged. SetParameter switches on the same
            // index and casts it to TypeAppro.
            TypeApproCollection typeAppro = TypeApproCollection.GetAll();
            typeAppro.DoTrad();
            Form.cbSelectType.DisplayMember = TradComboListItem.TradTextConstant;
            Form.cbSelectType.ValueMember = "Value";
            Form.cbSelectType.DataSource = typeAppro;

            // Columns are built by hand with auto-generation off, so the grid shows only the
            // read-only label and the selection column, whatever other columns the source table
            // has.
            form.dgvProfile.Columns.Clear();
            form.dgvProfile.AutoGenerateColumns = false;
            DataGridViewColumn profileColumn = SP_DataGridViewColumn.AddTextBoxColumn(CoreData.ColLibelle, "Profil");
            profileColumn.ReadOnly = true;
            form.dgvProfile.Columns.Add(profileColumn);
            SpCamembertColumn selectColumn = new SpCamembertColumn();
            selectColumn.DataPropertyName = Profile_DAO.Colselectionne;
            form.dgvProfile.Columns.Add(selectColumn);

            // sqlProfileID records every profile ID already handled, so each forecast profile
            // yields at most one grid row. sqlBizLenID records profiles whose lengths were already
            // copied, so lengths are never duplicated for the same profile.
            List<int> sqlProfileID = new List<int>();
            List<int> sqlBizLenID = new List<int>();
            // Both tables are recreated on each Initialize, so nothing from an earlier run
            // survives.
            stockBizLengthTable = ProfileBizLength_Factory.GetTblEmptyWithPrfNam();
            activeProfileTable = Profile_Factory.GetTablePrfActifEmpty();
            form.dgvProfile.DataSource = activeProfileTable;

            // A forecast row contributes only if it is unlocked (NED_LOCK 0), has quantity left
            // (NED_QTY above QTY_USE) and has NED_CTL 0, and its PRF_ID has not been handled yet.
            // For example, NED_QTY 5 with QTY_USE 5 is skipped, while 5 with 3 is kept.
            foreach (Nestdet_Row d in nestdetTable)
            {
                // The row code comes from PRF_ID, but the label comes from the profile found by
                // PRF_ID_DISPLAY, so the grid can show a different profile than the one it stores.
                // Missing values default to 0.
                int n = d.PRF_ID.ToInt32(0);
                int r = d.PRF_ID_DISPLAY.ToInt32(0);
                Profile_Row h = profileTable.FindPrimaryKey(r);

                if (Convert.ToInt32(d.NED_LOCK) == 0)
                {
                    if (d.NED_QTY.ToInt32(0) > d.QTY_USE.ToInt32(0))
                    {
                        if (Convert.ToInt32(d.NED_CTL) == 0 && sqlProfileID.IndexOf(n) == -1)
                        {
                            //Convert.ToInt32(d.NED_CTL) Valeur par défaut= 0 ou 1 pour la vérification de controle de la quantité.(Ou alors Bloqué)
                            sqlProfileID.Add(n);
                            // When no display profile is found, the ID is still recorded as
                            // handled, but no grid row and no lengths are created for it.
                            if (h != null)
                            {
                                //Creer la ligne
                                DataRow dr = activeProfileTable.NewRow();
                                dr[CoreData.ColCode] = n;
                                dr[CoreData.ColLibelle] = h.PRF_NAM;
                                // The label is replaced by the equivalent profile's name only when
                                // the supplies module is present, the company manages stock and
                                // the profile's unit differs from the default stock unit. The
                                // equality must also resolve to an existing profile.
                                if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement))
                                {
                                    if (CurrentCompany.StockManagement)
                                    {
                                        if (h.PRF_UNI.ToEnumType<Unite>() != Param.DefaultStockUnit)
                                        {
                                            int? equality = ProfileEqualityTable.FindEquality(h.PRF_ID.ToInt32(0));
                                            if (equality != null)
                                            {
                                                Profile_Row equalProfile = profileTable.FindPrimaryKey((int)equality);
                                                if (equalProfile != null)
                                                    dr[CoreData.ColLibelle] = equalProfile.PRF_NAM.ToString();
                                            }
                                        }
                                    }
                                }
                                dr[Profile_DAO.Colselectionne] = 1;
                                activeProfileTable.Rows.Add(dr);
                                // With PLM stock, the length lookup switches to the inventory
                                // profile. The grid row just added keeps the display profile's
                                // label and code.
                                if (StockInterfaceHelper.HasPlmStock())
                                {
                                    //Remplacer par le profile d'inventaire si celui ci existe, sinon par celui d'origine
                                    int prfID = profileTable.GetProfileForStock(h.PRF_ID.ToInt32(0));
                                    if (prfID != h.PRF_ID.ToInt32(0))
                                    {
                                        h = profileTable.FindPrimaryKey(prfID);
                                    }
                                }
                                //Creer les talon de ces profilés
                                if (!sqlBizLenID.Contains(h.PRF_ID.ToInt32(0)))
                                {
                                    sqlBizLenID.Add(h.PRF_ID.ToInt32(0));
                                    //Recuperer une fois les profiles et longueurs nécessaires
                                    foreach (ProfileBizLength_Row ligne in ProfileBizLengthTable?.GetLongueurCommerciale(h) ?? new List<ProfileBizLength_Row>())
                                    {
                                        // Each copied length is tagged with the profile name as
                                        // PBL_PRF_PRE and starts active. The grid callback and the
                                        // selection filters match rows on that prefix.
                                        ProfileBizLength_Row newRow = new ProfileBizLength_Row(stockBizLengthTable.GetTable(), ligne, false);
                                        newRow.PBL_PRF_PRE = h.PRF_NAM.ToString().Trim();
                                        newRow.PBL_ACT = 1;
                                        // When an equality exists and the profile's unit differs
                                        // from Param.Unite, a second copy tagged with the
                                        // equivalent profile's name is inserted first. The same
                                        // length then appears under both names.
                                        if (ProfileEqualityTable != null && ProfileEqualityTable.Count > 0 && Param.Unite != h.PRF_UNI.ToEnumType<Unite>())
                                        {
                                            int? equality = ProfileEqualityTable.FindEquality(h.PRF_ID.ToInt32(0));
                                            if (equality != null)
                                            {
                                                Profile_Row aux = profileTable.FindPrimaryKey((int)equality);
                                                if (aux != null)
                                                {
                                                    ProfileBizLength_Row newRow2 = new ProfileBizLength_Row(stockBizLengthTable.GetTable(), ligne, false);
                                                    newRow2.PBL_PRF_PRE = aux.PRF_NAM.ToString().Trim();
                                                    newRow2.PBL_ACT = 1;

                                                    stockBizLengthTable.NewRow(newRow2);
                                                }
                                            }
                                        }
                                        stockBizLengthTable.NewRow(newRow);
                                    }
                                }

                                //Si on a importer la table des T-I
                                if (profileTITable != null)
                                {
                                    //On verifie si le profile est un T-I parent.
                                    if (h.IsT())
                                    {
                                        //If true then verifier si on trouve les T-I associé dans notre base de donnée.
                                        DataRow[] drFilles = profileTITable.Select("PRFID_T_I_PERE =" + h.PRF_ID);
                                        for (int filsIt = 0; filsIt < drFilles.Length; filsIt++)
                                        {
                                            DataRow rowFils = drFilles[filsIt];
                                            //If T-I Fils not existing, then add in the list of profile's ID else dont take account.
                                            if (sqlProfileID.IndexOf(Convert.ToInt32(rowFils["PRF_ID_T_I_FILS"])) == -1)
                                            {
                                                sqlProfileID.Add(Convert.ToInt32(rowFils["PRF_ID_T_I_FILS"]));
                                                h = profileTable.FindPrimaryKey(Convert.ToInt32(rowFils["PRF_ID_T_I_FILS"]));
                                                if (h != null)
                                                {
                                                    //Verifier si il éxiste un prévisionnel.
                                                    if (nestdetTable.SelectDataRows("PRF_ID=" + h.PRF_ID).Length != 0)
                                                    {
                                                        //Si un prévisionnel existe on ajoute le profil à la liste.
                                                        DataRow newRow = activeProfileTable.NewRow();
                                                        newRow[Profile_DAO.ColId] = h.PRF_ID;
                                                        newRow[CoreData.ColLibelle] = h.PRF_NAM;
                                                        newRow[Profile_DAO.Colselectionne] = 1;

                                                        activeProfileTable.Rows.Add(newRow);
                                                    }
                                                    sqlProfileID.Add(Convert.ToInt32(rowFils["PRF_ID_T_I_FILS"]));
                                                    //recuperer une fois les profiles et longueurs nécessaires
                                                    foreach (ProfileBizLength_Row ligne in ProfileBizLengthTable?.GetLongueurCommerciale(h) ?? new List<ProfileBizLength_Row>())
                                                    {
                                                        ProfileBizLength_Row newRow = new ProfileBizLength_Row(stockBizLengthTable.GetTable(), ligne, false);

                                                        newRow.PBL_PRF_PRE = h.PRF_NAM.ToString().Trim();
                                                        newRow.PBL_ACT = 1;

                                                        stockBizLengthTable.NewRow(newRow);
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
            }

            // Lengths flagged with PBL_DIS are switched inactive, so they start unselected in the
            // length grid.
            foreach (ProfileBizLength_Row data in stockBizLengthTable)
            {
                if (data.PBL_DIS.ToBoolean(false))
                {
                    if (data.PBL_ACT.ToBoolean(false))
                    {
                        data.PBL_ACT = false;
                    }
                }
            }

            // Profiles are listed in ascending label order.
            form.dgvProfile.Sort(profileColumn, ListSortDirection.Ascending);

            // The default value grid shows a single measure column bound to FiltreEpaisseur.Value
            // in Param.Unite. Its rows are the defaultValues list that OnConfigInit refills from
            // the saved configuration.
            Form.dgvDefaultValue.AutoGenerateColumns = false;
            SPTextBoxMesureColumn valueColumn = new SPTextBoxMesureColumn();
            valueColumn.DataPropertyName = "Value";
            valueColumn.Unite = Param.Unite;
            valueColumn.Width = 200;
            valueColumn.HeaderText = "Longueur".TradWord();
            Form.dgvDefaultValue.Columns.Add(valueColumn);
            Form.dgvDefaultValue.DataSource = defaultValues;

            // The storage grid is rebuilt from scratch. There is one column per profile, with its
            // PRF_ID in Tag, and one row per forecast/bundle key. Each cell holds that entry's
            // SELECTIONNEE value.
            form.dgvStorage.Rows.Clear();
            form.dgvStorage.Columns.Clear();
            List<int> storageProfileIds = new List<int>();
            List<string> storageKeys = new List<string>();

            if (wsCutStorageTable != null)
            {
                foreach (DataRow ligneDorrevik in wsCutStorageTable.Rows)
                {
                    // A storage line is shown only if its profile has a forecast and a stock row
                    // matches its NED_ID, plus its NED_BND_ID when that is set.
                    if (nestdetTable.SelectDataRows("PRF_ID = " + ligneDorrevik["PRF_ID"]).Length != 0)
                    {
                        string selectString = "NED_ID = " + ligneDorrevik["NED_ID"];
                        if (ligneDorrevik["NED_BND_ID"] != DBNull.Value)
                        {
                            selectString += " AND NED_BND_ID = " + ligneDorrevik["NED_BND_ID"];
                        }
                        if (nestDorrevikTable.SelectDataRows(selectString).Length != 0)
                        {
                            //Si on a pas encore d'onglet
                            int columnIndex = storageProfileIds.IndexOf(ligneDorrevik["PRF_ID"].ToInt32(0));
                            // Columns are cleared above and added only here, so the position in
                            // storageProfileIds always equals the grid column index.
                            if (columnIndex == -1)
                            {
                                SpCamembertColumn spesColN = new SpCamembertColumn();
                                // Cells with no storage line keep -1. OnStorageCellDoubleClick
                                // toggles only 0 and 1, so such cells cannot be selected.
                                spesColN.DefaultCellValue = -1;
                                spesColN.HeaderText = ligneDorrevik["PRF_NAM"].ToString().Trim();
                                spesColN.Tag = ligneDorrevik["PRF_ID"].ToInt32(0);
                                form.dgvStorage.ColumnHeadersHeight = 30;
                                form.dgvStorage.RowHeadersWidth = 100;
                                spesColN.Width = 100;
                                form.dgvStorage.Columns.Add(spesColN);
                                columnIndex = form.dgvStorage.Columns.Count - 1;
                                storageProfileIds.Add(ligneDorrevik["PRF_ID"].ToInt32(0));
                            }

                            //mettre en place !Id!Profile.
                            string checkInKey = ligneDorrevik["NED_ID"].ToString().Trim() + " W";
                            if (ligneDorrevik["NED_BND_ID"] != DBNull.Value)
                            {
                                checkInKey += ligneDorrevik["NED_BND_ID"].ToString().Trim();
                            }

                            int index = storageKeys.IndexOf(checkInKey);
                            if (index == -1)
                            {
                                DataGridViewRow newRow = new DataGridViewRow();
                                DataGridViewRowHeaderCell rowName = new DataGridViewRowHeaderCell();

                                // The row header shows QTY_DORREVIK. Bundled lines add " H"
                                // followed by PRF_NAM2.
                                String rowCaption = ligneDorrevik["QTY_DORREVIK"].ToString().Trim();

                                if (ligneDorrevik["NED_BND_ID"] != DBNull.Value)
                                {
                                    //Creation without recursive call
                                    rowCaption += " H" + ligneDorrevik["PRF_NAM2"].ToString().Trim();
                                }

                                rowName.Value = rowCaption;

                                // The row keeps its first source DataRow in Tag.
                                // OnStorageCellValueChanged reads BAT_ID and PRF_ID from it to
                                // find the line to update.
                                newRow.Tag = ligneDorrevik;
                                newRow.Height = 40;
                                //assign the row header with name
                                newRow.HeaderCell = rowName;

                                //create the row.
                                form.dgvStorage.Rows.Add(newRow);
                                index = form.dgvStorage.Rows.Count - 1;
                                storageKeys.Add(checkInKey);
                            }

                            // Every matched storage line starts selected, and its cell shows the
                            // same value.
                            ligneDorrevik["SELECTIONNEE"] = 1;
                            form.dgvStorage.Rows[index].Cells[columnIndex].Value = ligneDorrevik["SELECTIONNEE"];
                        }
                    }
                }
            }

            // The storage tab is shown only when at least one storage row was built.
            form.tiStorage.Visible = form.dgvStorage.Rows.Count > 0;

            // Properties and handlers must be registered before configForm.Init. The priority
            // controls are initialized after that, and the cut length state is synced last, once
            // the checkbox holds its restored value.
            InitializeConfig();
            configForm.Init();
            form.stockPriority.Init(lnkIdExport);
            form.resultPriority.Init();
            form.warehousePriority.Init();
            UpdateCutLengthState();
        }

        public override void Load()
        {
            base.Load();
        }

        /// <summary>
        /// Validates the dialog and, only when no error is recorded, builds the parameters and
        /// closes the dialog with OK. Range errors are shown on the error provider without
        /// returning early, so every faulty field is marked at once.
        /// </summary>
        private void OnOkClick(object a, EventArgs b)
        {
            // Clearing first makes HasError reflect only the errors found by this click.
            form.errorProvider.ClearError();
            Boolean hasErrors = false;
            // If the form's own validation fails, the handler returns without setting
            // DialogResult, so the dialog stays open.
            if (!Form.Validate())
            {
                return;
            }

            // With small-scrap priority on, no priority other than keys 6 and 3 may share the
            // value stored under key 6 or key 3. The first clash reports one error and returns to
            // the general tab.
            if (form.chbSmallScrap.Checked)
            {
                // The priorities are committed from the control before being read. TryGetValue
                // leaves 0 when key 6 or 3 is absent. For example, {6:2, 3:1, 1:2} clashes because
                // key 1 holds 2, the same value as key 6.
                form.stockPriority.SetPriority();
                Int32 pERESTE = 0;
                Int32 pDENSEMBLE = 0;
                Int32 bARVALUE = 0;

                form.stockPriority.Priority.TryGetValue(6, out pERESTE);
                form.stockPriority.Priority.TryGetValue(3, out pDENSEMBLE);

                foreach (Int32 key in form.stockPriority.Priority.Keys)
                {
                    if (key != 6 && key != 3)
                    {
                        form.stockPriority.Priority.TryGetValue(key, out bARVALUE);
                        if (bARVALUE == pERESTE || bARVALUE == pDENSEMBLE)
                        {
                            form.errorProvider.SetError(form.stockPriority, "Impossible d'ajouter dans un ensemble vide".TradWord());
                            hasErrors = true;
                            form.tsPrincipal.SelectedTab = form.tiGeneral;
                            break;
                        }
                    }
                }
            }

            // Range mode rejects a zero increment, a zero end, and an end below the start. For
            // example, start 1000 with end 500 marks both boxes.
            if (form.cbSelectType.SelectedIndex == 1) // 1= Etendue des longueurs
            {
                if (form.tbInc.SP_Val == 0)
                {
                    form.errorProvider.SetError(form.tbInc, "Incrément de la longueur doit être supérieur à 0".TradWord());
                }
                if (form.tbFin.SP_Val == 0)
                {
                    form.errorProvider.SetError(form.tbFin, "Incrément de la longueur doit être supérieur à 0".TradWord());
                }
                if (form.tbFin.SP_Val < form.tbInitial.SP_Val)
                {
                    form.errorProvider.SetError(form.tbFin, "La longueur initial ne peut pas être supérieure à la longueur finale ".TradWord());
                    form.errorProvider.SetError(form.tbInitial, "La longueur initial ne peut pas être supérieure à la longueur finale ".TradWord());
                }
                // The length tab is selected only when the priority check has not already sent the
                // user to the general tab.
                if (!hasErrors)
                {
                    if (form.errorProvider.HasError)
                    {
                        form.tsPrincipal.SelectedTab = form.tiProfileBizLength;
                    }
                }
            }

            // Setting DialogResult on a modal form closes it. SetParameter therefore runs first,
            // so the caller finds the filled LinearParameter once the dialog returns.
            if (!form.errorProvider.HasError)
            {
                SetParameter();
                Form.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Enables the minimum cut length box only while cut parts is checked. It is called at
        /// startup and on every checkbox change.
        /// </summary>
        private void UpdateCutLengthState()
        {
            Form.tbmCutLengthMin.Enabled = Form.chbCutParts.Checked;
        }

        private void OnCancelClick(object a, EventArgs b)
        {
            Form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Stock mode (index 0) shows the minute limit and the manual choice option. Manual mode
        /// (index 1) shows the seconds limit, the maximum solution count and the scrap percentage.
        /// </summary>
        private void OnModeChanged(object a, EventArgs b)
        {
            form.lblTemps.Visible = (form.cbMode.SelectedIndex == 0);
            form.iiMinute.Visible = (form.cbMode.SelectedIndex == 0);
            form.lblMinute.Visible = (form.cbMode.SelectedIndex == 0);
            form.chbChoixManuel.Visible = (form.cbMode.SelectedIndex == 0);
            form.lblChoixManuel.Visible = (form.cbMode.SelectedIndex == 0);
            form.lblTpsManu.Visible = (form.cbMode.SelectedIndex == 1);
            form.iiSecondManual.Visible = (form.cbMode.SelectedIndex == 1);
            form.lblSecondManual.Visible = (form.cbMode.SelectedIndex == 1);
            form.lblNbSolutManuel.Visible = (form.cbMode.SelectedIndex == 1);
            form.iiMaxSolutManual.Visible = (form.cbMode.SelectedIndex == 1);
            form.lblPourcentRiblonManual.Visible = (form.cbMode.SelectedIndex == 1);
            form.iiPourcentRiblonManual.Visible = (form.cbMode.SelectedIndex == 1);
            if (form.cbMode.SelectedIndex == 1)
            {
                // In manual mode these controls are moved up to the row of the hidden time label,
                // so they fill the space the automatic controls leave.
                form.lblPourcentRiblonManual.Location = new System.Drawing.Point(form.lblPourcentRiblonManual.Location.X, form.lblTemps.Location.Y);
                form.iiPourcentRiblonManual.Location = new System.Drawing.Point(form.iiPourcentRiblonManual.Location.X, form.lblTemps.Location.Y);
                form.lblNbSolutManuel.Location = new System.Drawing.Point(form.lblNbSolutManuel.Location.X, form.lblTemps.Location.Y);
                form.iiMaxSolutManual.Location = new System.Drawing.Point(form.iiMaxSolutManual.Location.X, form.lblTemps.Location.Y);
            }
        }

        /// <summary>
        /// Shows exactly one panel for indexes 0, 1 and 2. Index -1 hides all three.
        /// </summary>
        private void OnSelectTypeChanged(object a, EventArgs b)
        {
            form.pnlBizLen.Visible = form.cbSelectType.SelectedIndex == 0;
            form.pnlIncrement.Visible = form.cbSelectType.SelectedIndex == 1;
            form.pnlDefaultValue.Visible = form.cbSelectType.SelectedIndex == 2;
        }

        private void OnCutPartsCheckedChanged(object a, EventArgs b)
        {
            UpdateCutLengthState();
        }

        private void OnFormShown(object a, EventArgs b)
        {
            //Initialisation du type de calcul de debite
            form.cbSelectType.SelectedIndex = -1;
            form.cbSelectType.SelectedIndex = configForm["cbSelectType"].ToInt32(0);
            // A saved manual mode is discarded when the feature is off, matching SetParameter,
            // which forces Mode to 0.
            if (!Param.MebAutoManual)
                form.cbMode.SelectedIndex = 0;

            //Initialisation des données de la grille des longueurs
            form.dgvBizLen.Prepare();
            foreach (ProfileBizLength_Row ligne in stockBizLengthTable)
            {
                form.dgvBizLen.FillFromDataset(ligne);
            }

            // When bundle stock is on, at least one of the two strategies must be checked, and
            // location priority is the default. SetParameter maps location to Warehouse and
            // anything else to Availability.
            form.tiBundleStock.Visible = Param.BundleStock;
            if (Param.BundleStock)
            {
                if (!form.chbLocationPriority.Checked && !form.chbAvailability.Checked)
                    form.chbLocationPriority.Checked = true;
            }
        }

        /// <summary>
        /// Escape and Return act as Cancel and OK through RaiseClick, so the same handlers and
        /// validation run. A disabled button ignores the key.
        /// </summary>
        private void OnFormKeyDown(object a, KeyEventArgs b)
        {
            if (b.KeyData == Keys.Escape)
            {
                if (Form.btnCancel.Enabled)
                    Form.btnCancel.RaiseClick();
            }
            else if (b.KeyData == Keys.Return)
            {
                if (Form.btnOK.Enabled)
                    Form.btnOK.RaiseClick();
            }
        }

        /// <summary>
        /// Declares every persisted setting under a section named after the form.
        /// AddPropertyControl ties a key to a control property. Plain AddProperty keys hold
        /// serialized values that OnBeforeSave writes and OnConfigInit reads back: stock priority
        /// in css2, result priority in chbRedparts, warehouse priority in affected, and default
        /// lengths in defaultValue.
        /// </summary>
        private void InitializeConfig()
        {
            configForm.Section = Form.Name;
            configForm.AddProperty("css2", typeof(string));
            configForm.AddProperty("chbRedparts", typeof(Boolean));

            configForm.AddPropertyControl("chbChoixManuel", typeof(Boolean), form.chbChoixManuel, "values");
            configForm.AddPropertyControl("chbTestRemnant", typeof(Boolean), form.chbTestRemnant, "values");
            configForm.AddPropertyControl("cbSelectType", typeof(Int32), form.cbSelectType, "SelectedIndex");
            configForm.AddPropertyControl("tbInc", typeof(double), form.tbInc, "SP_VAL");
            configForm.AddPropertyControl("iiNbToolingMax", typeof(Int32), form.iiNbToolingMax, "Value");
            configForm.AddPropertyControl("cbSortPart", typeof(Int32), form.cbSortPart, "SelectedIndex");
            configForm.AddProperty("availabilitypriority", typeof(bool));
            configForm.AddPropertyControl("cbSamePriority", typeof(Int32), form.cbSamePriority, "SelectedIndex");
            configForm.AddProperty("defaultValue", typeof(string));
            configForm.AddProperty("affected", typeof(string));
            configForm.AddPropertyControl("chbCutParts", typeof(Boolean), Form.chbCutParts, "values");
            configForm.AddPropertyControl("CutCountMax", typeof(Int32), Form.iiCutCountMax, "Value");
            configForm.AddPropertyControl("tbInitial", typeof(double), form.tbInitial, "SP_VAL");
            configForm.AddPropertyControl("tbFin", typeof(double), form.tbFin, "SP_VAL");
            configForm.AddPropertyControl("chbSmallScrap", typeof(bool), form.chbSmallScrap, "values");
            configForm.AddPropertyControl("iiMinute", typeof(Int32), form.iiMinute, "Value");
            configForm.AddPropertyControl("chbLocationPriority", typeof(Boolean), form.chbLocationPriority, "values");
            configForm.AddPropertyControl("chbAvailability", typeof(Boolean), form.chbAvailability, "values");
            configForm.AddPropertyControl("tbmCutLengthMin", typeof(double), form.tbmCutLengthMin, "SP_VAL");
            configForm.OnInit += OnConfigInit;
            configForm.AddProperty("nbrepere", typeof(string));
            configForm.AddPropertyControl("NbRepereMax", typeof(Int32), form.iiNbRepereMax, "Value");
            configForm.AddPropertyControl("chbMaximisePacket", typeof(Boolean), form.chbMaximisePacket, "values");
            configForm.AddPropertyControl("chbPriNonFini", typeof(Boolean), form.chbPriNonFini, "values");
            configForm.AddPropertyControl("cbMode", typeof(Int32), form.cbMode, "SelectedIndex");
            configForm.AddPropertyControl("iiSecondManual", typeof(Int32), form.iiSecondManual, "Value");
            configForm.AddPropertyControl("iiMaxSolutManual", typeof(Int32), form.iiMaxSolutManual, "Value");
            configForm.AddPropertyControl("iiPourcentRiblonManual", typeof(Int32), form.iiPourcentRiblonManual, "Value");
            configForm.AddPropertyControl("cbRemnant", typeof(Int32), form.cbRemnant, "SelectedIndex");
            configForm.AddPropertyControl("chbCompleteExistante", typeof(Boolean), form.chbCompleteExistante, "values");
            configForm.OnBeforeSave += OnBeforeSave;
        }

        /// <summary>
        /// Drops the two selection keys, then serializes the three priority sets and the default
        /// lengths into their plain string properties.
        /// </summary>
        private void OnBeforeSave(object a, EventArgs b)
        {
            configForm.RemoveProperty("nomselection");
            configForm.RemoveProperty("listeselection");

            configForm["css2"] = Affected(form.stockPriority.Priority);
            configForm["chbRedparts"] = ConvertListIntValuesToString(form.resultPriority.Priority);
            configForm["affected"] = Affected(form.warehousePriority.Priority);
            configForm["defaultValue"] = GetDefaultValues();
        }

        /// <summary>
        /// Restores values that no control binding can carry. If manual choice was saved as checked
        /// and the same-priority combo sits at index 0, it is moved to index 1. The saved strings
        /// are then parsed back into the priority controls and the default value list.
        /// </summary>
        private void OnConfigInit(object a, EventArgs b)
        {
            if ((bool)configForm["chbChoixManuel"])
            {
                if (form.cbSamePriority.SelectedIndex == 0)
                    form.cbSamePriority.SelectedIndex = 1;
            }

            form.stockPriority.Priority = ConvertStringToRemnantDict(configForm["css2"].ToString());
            form.warehousePriority.Priority = ConvertStringToRemnantDict(configForm["affected"].ToString());
            form.resultPriority.Priority = ConvertStringToListIntValues(configForm["chbRedparts"].ToString());
            LoadDefaultValues(configForm["defaultValue"].ToString());
        }

        // Convert dictionary to string for saving in config
        private string Affected(Dictionary<int, Int32> dic)
        {
            // Writes each pair as key;value followed by the '¤' separator. For example, {6:2, 3:1}
            // becomes "6;2¤3;1¤", and an empty dictionary becomes an empty string.
            string result = string.Empty;
            foreach (KeyValuePair<int, Int32> pair in dic)
            {
                result += pair.Key.ToString() + ";" + pair.Value.ToString() + "¤";
            }
            return result;
        }

        // Convert int list to string for saving in config
        private string ConvertListIntValuesToString(List<int> values)
        {
            // Appends each value followed by ';'. For example, [4, 1, 2] becomes "4;1;2;".
            string result = string.Empty;
            foreach (int value in values)
            {
                result += value.ToString() + ";";
            }
            return result;
        }

        //convert saved string in config to the dictionary which is used as param in the linear calculation
        private Dictionary<int, Int32> ConvertStringToRemnantDict(string ValueList)
        {
            // Reverses Affected. "6;2¤3;1¤" splits into "6;2", "3;1" and a trailing empty piece,
            // which is skipped. A repeated key makes Dictionary.Add throw, and a non-numeric piece
            // makes Convert.ToInt32 throw.
            Dictionary<int, Int32> result = new Dictionary<int, Int32>();
            string[] sTableRow = ValueList.Split(new char[] { '¤' });
            for (int i = 0; i < sTableRow.Length; i++)
            {
                if (sTableRow[i] != string.Empty)
                {
                    string[] sTablevalue = sTableRow[i].Split(new char[] { ';' });
                    result.Add(Convert.ToInt32(sTablevalue[0]), Convert.ToInt32(sTablevalue[1]));
                }
            }

            return result;
        }

        //convert saved string in config to the int list which is used as param in the linear calculation
        private List<int> ConvertStringToListIntValues(string ValueList)
        {
            // Reverses ConvertListIntValuesToString. "4;1;2;" gives [4, 1, 2] because the trailing
            // empty piece is skipped, and an empty string gives an empty list.
            List<int> result = new List<int>();
            string[] sTableRow = ValueList.Split(new char[] { ';' });
            for (int i = 0; i < sTableRow.Length; i++)
            {
                if (sTableRow[i] != string.Empty)
                {
                    result.Add(Convert.ToInt32(sTableRow[i]));
                }
            }

            return result;
        }

        private void LoadDefaultValues(string ValueList)
        {
            //need to delete all of the values.
            defaultValues.Clear();
            string[] sTableRow = ValueList.Split(new char[] { ';' });
            for (int i = 0; i < sTableRow.Length; i++)
            {
                if (sTableRow[i] != string.Empty)
                {
                    FiltreEpaisseur newValue = new FiltreEpaisseur();
                    newValue.Value = Convert.ToDouble(sTableRow[i]);

                    defaultValues.Add(newValue);
                }
            }
        }
        #endregion

        #region Return Config module default Value for Linear

        //Get all default value used to launch a calculation in the linear module
        private string GetDefaultValues()
        {
            // Serializes each default length with the current culture followed by ';', in list
            // order. LoadDefaultValues reads this format back.
            string result = string.Empty;
            foreach (FiltreEpaisseur test in defaultValues)
            {
                result += test.Value.ToString() + ";";
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Supplies a length grid cell with the rows matching the cell's category as BAT_ID, its
        /// length as BIZ_LEN and its profile prefix. The view shows current rows only, so the cell
        /// reflects live PBL_ACT edits.
        /// </summary>
        private DataView OnGetBizLenCellValue(object a, GetCellValueEvent b)
        {
            string sFilter = string.Format("BAT_ID={0} AND BIZ_LEN = {1} ", b.PrfCat, b.BizLen);
            sFilter += string.Format("AND PBL_PRF_PRE = '{0}' ", b.PrfPrefix);
            return new DataView(stockBizLengthTable.GetTable(), sFilter, "", DataViewRowState.CurrentRows);
        }

        /// <summary>
        /// Header clicks are ignored. Columns 0 and 1 hold the prefix and category text, and later
        /// columns are length range columns. Each matching row flips independently, so
        /// active/inactive rows 1 and 0 become 0 and 1.
        /// </summary>
        private void OnBizLenCellDoubleClick(object a, DataGridViewCellEventArgs b)
        {
            if (b.RowIndex < 0)
                return;

            if (b.ColumnIndex > 1)
            {
                string prefix = form.dgvBizLen.Rows[b.RowIndex].Cells[0].Value.ToString();
                string prf_cat = string.Empty;
                string filter = string.Empty;
                double bizlen = 0;
                DataRow[] linesToChange;

                prf_cat = form.dgvBizLen.Rows[b.RowIndex].Cells[1].Value.ToString();
                bizlen = (form.dgvBizLen.Columns[b.ColumnIndex] as SpBizLenRangeColumn).BizLen;
                filter = string.Format("PBL_PRF_PRE = '{0}' AND BAT_ID={1}", prefix, bizlen);
                filter += string.Format(" AND BIZ_LEN = '{0}'", prf_cat);
                linesToChange = stockBizLengthTable.SelectDataRows(filter);

                for (int i = 0; i < linesToChange.Length; i++)
                {
                    DataRow ligneToChange = linesToChange[i];
                    if (Convert.ToInt32(ligneToChange["PBL_ACT"]) == 1)
                    {
                        ligneToChange["PBL_ACT"] = 0;
                        continue;
                    }
                    ligneToChange["PBL_ACT"] = 1;
                }
            }
        }

        /// <summary>
        /// Flips PBL_ACT on every length row, then refreshes the grid so the cells redraw from the
        /// table.
        /// </summary>
        private void InversBizLenSelect(object a, EventArgs b)
        {
            foreach (ProfileBizLength_Row ligne in stockBizLengthTable)
            {
                if (ligne.PBL_ACT.ToInt32(0) == 1)
                {
                    ligne.PBL_ACT = 0;
                    continue;
                }

                ligne.PBL_ACT = 1;
            }
            form.dgvBizLen.Refresh();
        }

        /// <summary>
        /// Activates every length row, including rows hidden by profile visibility.
        /// </summary>
        private void AllBizLenSelect(object a, EventArgs b)
        {
            foreach (ProfileBizLength_Row ligne in stockBizLengthTable)
            {
                ligne.PBL_ACT = 1;
            }
            form.dgvBizLen.Refresh();
        }

        /// <summary>
        /// Deactivates every length row, including rows hidden by profile visibility.
        /// </summary>
        private void NoneBizLenSelect(object a, EventArgs b)
        {
            foreach (ProfileBizLength_Row ligne in stockBizLengthTable)
            {
                ligne.PBL_ACT = 0;
            }
            form.dgvBizLen.Refresh();
        }

        /// <summary>
        /// Activates the rows behind each selected length cell, matched as in the double-click
        /// handler. Header cells and the two text columns are skipped.
        /// </summary>
        private void SelectBizLen(object a, EventArgs b)
        {
            foreach (DataGridViewCell cell in Form.dgvBizLen.SelectedCells)
            {
                if (cell.RowIndex >= 0)
                {
                    if (cell.ColumnIndex > 1)
                    {
                        string prefix = form.dgvBizLen.Rows[cell.RowIndex].Cells[0].Value.ToString();
                        string filter = string.Format("PBL_PRF_PRE = '{0}' AND BAT_ID={1}", prefix, (form.dgvBizLen.Columns[cell.ColumnIndex] as SpBizLenRangeColumn).BizLen);
                        filter += string.Format(" AND BIZ_LEN = '{0}'", form.dgvBizLen.Rows[cell.RowIndex].Cells[1].Value.ToString());

                        foreach (DataRow row in stockBizLengthTable.SelectDataRows(filter))
                            row["PBL_ACT"] = 1;
                    }
                }
            }
            form.dgvBizLen.Refresh();
        }

        /// <summary>
        /// Deactivates the rows behind each selected length cell, with the same matching and
        /// skipping as SelectBizLen.
        /// </summary>
        private void UnSelectBizLen(object a, EventArgs b)
        {
            foreach (DataGridViewCell cell in Form.dgvBizLen.SelectedCells)
            {
                if (cell.RowIndex >= 0)
                {
                    if (cell.ColumnIndex > 1)
                    {
                        string prefix = form.dgvBizLen.Rows[cell.RowIndex].Cells[0].Value.ToString();
                        string filter = string.Format("PBL_PRF_PRE = '{0}' AND BAT_ID={1}", prefix, (form.dgvBizLen.Columns[cell.ColumnIndex] as SpBizLenRangeColumn).BizLen);
                        filter += string.Format(" AND BIZ_LEN = '{0}'", form.dgvBizLen.Rows[cell.RowIndex].Cells[1].Value.ToString());

                        foreach (DataRow row in stockBizLengthTable.SelectDataRows(filter))
                            row["PBL_ACT"] = 0;
                    }
                }
            }
            form.dgvBizLen.Refresh();
        }

        /// <summary>
        /// Toggles a storage cell between 0 and 1. Cells holding -1 or an unconvertible value stay
        /// as they are. The new value reaches the data through OnStorageCellValueChanged.
        /// </summary>
        private void OnStorageCellDoubleClick(object a, DataGridViewCellEventArgs b)
        {
            if (b.RowIndex >= 0)
            {
                if (b.ColumnIndex >= 0)
                {
                    int cellcse = form.dgvStorage.Rows[b.RowIndex].Cells[b.ColumnIndex].Value.ToInt32(-1);
                    if (cellcse == 0)
                        form.dgvStorage.Rows[b.RowIndex].Cells[b.ColumnIndex].Value = 1;
                    else if (cellcse == 1)
                        form.dgvStorage.Rows[b.RowIndex].Cells[b.ColumnIndex].Value = 0;
                }
            }
        }

        /// <summary>
        /// Copies a storage cell's value back to the data. The column Tag gives the profile ID. The
        /// row's source line gives BAT_ID and the parent PRF_ID, falling back to -1 when the row
        /// has no tagged line. Only the first matching line in wsCutStorageTable receives the new
        /// SELECTIONNEE, and nothing changes when none match.
        /// </summary>
        private void OnStorageCellValueChanged(object a, DataGridViewCellEventArgs b)
        {
            DataRow row;
            int nProfileID = -1;
            int nBatchID = -1;
            int nParentID = -1;

            nProfileID = form.dgvStorage.Columns[b.ColumnIndex].Tag.ToInt32(-1);
            row = form.dgvStorage.Rows[b.RowIndex].Tag as DataRow;
            if (row != null)
            {
                nBatchID = row["BAT_ID"].ToInt32(0);
                nParentID = row["PRF_ID"].ToInt32(-1);
            }

            DataRow[] linesToChangeStock = wsCutStorageTable.Select("PRF_ID = '" + nProfileID + "' AND BATCHID = '" + nBatchID + "'" + " AND PRFID_T_I_PERE =" + nParentID);
            if (linesToChangeStock.Length != 0)
                linesToChangeStock[0]["SELECTIONNEE"] = form.dgvStorage.Rows[b.RowIndex].Cells[b.ColumnIndex].Value;
        }

        /// <summary>
        /// Toggles the selection of the grid's current row between 0 and 1. Any non-zero value
        /// counts as selected. The length rows are then refreshed to follow the new selection.
        /// </summary>
        private void OnProfileCellDoubleClick(object a, DataGridViewCellEventArgs b)
        {
            if (b.RowIndex < 0)
                return;

            DataRow row;
            if (b.ColumnIndex >= 0)
            {
                row = (form.dgvProfile.CurrentRow.DataBoundItem as DataRowView).Row;
                if (row["SELECTIONNEE"].ToInt32(0) == 0)
                {
                    row["SELECTIONNEE"] = 1;
                }
                else
                {
                    row["SELECTIONNEE"] = 0;
                }
                RefreshBizLenVisibility();
            }
        }

        /// <summary>
        /// Flips every profile's selection, treating any non-zero value as selected, then refreshes
        /// length row visibility.
        /// </summary>
        private void InversProfileSelect(object a, EventArgs b)
        {
            foreach (DataRow row in activeProfileTable.Rows)
            {
                if (row["SELECTIONNEE"].ToInt32(0) != 0)
                {
                    row["SELECTIONNEE"] = 0;
                    continue;
                }
                row["SELECTIONNEE"] = 1;
            }
            RefreshBizLenVisibility();
        }

        /// <summary>
        /// Selects every profile, then refreshes length row visibility.
        /// </summary>
        private void Form_SelectAllProfile(object a, EventArgs b)
        {
            foreach (DataRow row in activeProfileTable.Rows)
            {
                row["SELECTIONNEE"] = 1;
            }
            RefreshBizLenVisibility();
        }

        /// <summary>
        /// Clears every profile's selection, then refreshes length row visibility.
        /// </summary>
        private void Form_NoneSelect(object a, EventArgs b)
        {
            foreach (DataRow row in activeProfileTable.Rows)
            {
                row["SELECTIONNEE"] = 0;
            }
            RefreshBizLenVisibility();
        }

        /// <summary>
        /// Selects the profiles under selected cells in the selection column. Column 0 holds the
        /// label and is ignored, so selecting only labels changes nothing.
        /// </summary>
        private void Form_SelectAll(object a, EventArgs b)
        {
            foreach (DataGridViewCell cell in Form.dgvProfile.SelectedCells)
            {
                if (cell.ColumnIndex >= 1)
                {
                    if (cell.RowIndex >= 0)
                    {
                        (form.dgvProfile.Rows[cell.RowIndex].DataBoundItem as DataRowView).Row["SELECTIONNEE"] = 1;
                    }
                }
            }
            RefreshBizLenVisibility();
        }

        /// <summary>
        /// Clears the profiles under selected cells in the selection column, mirroring
        /// Form_SelectAll.
        /// </summary>
        private void Form_UnSelectAll(object a, EventArgs b)
        {
            foreach (DataGridViewCell cell in Form.dgvProfile.SelectedCells)
            {
                if (cell.ColumnIndex >= 1)
                {
                    if (cell.RowIndex >= 0)
                    {
                        (form.dgvProfile.Rows[cell.RowIndex].DataBoundItem as DataRowView).Row["SELECTIONNEE"] = 0;
                    }
                }
            }
            RefreshBizLenVisibility();
        }

        /// <summary>
        /// For each length grid row, looks up a selected profile whose NamePrf equals the row's
        /// second cell. If the first match's LibelleProfile is the same text, the row's visibility
        /// comes from that profile's APPARAIT flag. Rows with no selected match keep their current
        /// visibility.
        /// </summary>
        private void RefreshBizLenVisibility()
        {
            DataRow[] lignes;
            Int32 counter = 0;

            while (counter < form.dgvBizLen.Rows.Count)
            {
                lignes = activeProfileTable.Select("SELECTIONNEE=1 AND NamePrf='" + form.dgvBizLen.Rows[counter].Cells[1].Value.ToString().Trim() + "'");

                if (lignes.Length != 0)
                {
                    if (form.dgvBizLen.Rows[counter].Cells[1].Value.ToString().Trim() == lignes[0]["LibelleProfile"].ToString().Trim())
                    {
                        form.dgvBizLen.Rows[counter].Visible = lignes[0]["APPARAIT"].ToInt32(0) == 1;
                    }
                }
                counter++;
            }
        }

        /// <summary>
        /// Builds the final parameters and is called from OnOkClick after validation. The priority
        /// controls are committed and the configuration is saved first. Control values are then
        /// copied, and in range and default modes the length table is rebuilt before it is
        /// attached.
        /// </summary>
        public void SetParameter()
        {
            form.stockPriority.SetPriority();
            form.warehousePriority.SetPriority();
            form.resultPriority.SetListResult();


            configForm.Save();


            // Cutting parts needs both the pre-assembly feature and the checkbox.
            linearParameter.CutParts = Param.bPreAssemblage && Form.chbCutParts.Checked;
            linearParameter.CutCountMax = Form.iiCutCountMax.Value;
            linearParameter.CutLengthMin = Form.tbmCutLengthMin.SP_Val;
            linearParameter.CutWeldThickness = Param.WeldThickness;

            if (Param.MebAutoManual)
            {
                linearParameter.Mode = (MebAutoMode)form.cbMode.SelectedIndex;
            }
            else
            {
                linearParameter.Mode = 0;
            }
            linearParameter.StockPriority = form.stockPriority.Priority;
            // In automatic mode, cutting parts removes the time limit (0), and otherwise the
            // minute value is converted to seconds. Manual mode takes its seconds, scrap
            // percentage and solution count directly.
            if (linearParameter.Mode == MebAutoMode.Automatic)
            {
                if (linearParameter.CutParts)
                {
                    linearParameter.AuthorizedTime = 0;
                }
                else
                {
                    linearParameter.AuthorizedTime = ConversionFunctions.GetSeconds(0, form.iiMinute.Value, 0);
                }
            }
            else
            {
                linearParameter.AuthorizedTime = form.iiSecondManual.Value;
                linearParameter.RemnantPourcentManual = form.iiPourcentRiblonManual.Value;
                linearParameter.NbSolutionManual = form.iiMaxSolutManual.Value;
            }

            // These values are raw combo indexes cast to enums. The order of the bound collection
            // items must therefore match the enum order.
            linearParameter.BarWithSamePriority = (ValvoNia.Base.Enums.PriorityNesting)form.cbSamePriority.SelectedIndex;
            linearParameter.AddInBar = form.chbCompleteExistante.Checked;
            linearParameter.ManualChoice = form.chbChoixManuel.Checked;
            linearParameter.SmallScrapPriority = form.chbSmallScrap.Checked;
            linearParameter.RemnantType = (ValvoNia.Base.Enums.RemnantType)form.cbRemnant.SelectedIndex;
            // With manual choice on, the result priority falls back to the control's Default and
            // the user's ordering is ignored.
            linearParameter.ResultPriority = linearParameter.ManualChoice ? form.resultPriority.Default : form.resultPriority.Priority;

            // Recuperation des longueurs de bizs
            Int32 i = form.cbSelectType.SelectedIndex;
            // Index 0 keeps the table built in Initialize, with the user's PBL_ACT choices.
            // Indexes 1 and 2 discard it and generate rows carrying only company, length and
            // active flag, with no profile prefix.
            switch (i)
            {
                case 1: // mode incrément
                    {
                        stockBizLengthTable.Clear();
                        double a;

                        // Generates lengths from the start value, stepping by the increment,
                        // strictly below the end. For example, start 6000, end 12000 and increment
                        // 2000 give 6000, 8000 and 10000.
                        for (a = form.tbInitial.SP_Val; a < form.tbFin.SP_Val; a += form.tbInc.SP_Val)
                        {
                            ProfileBizLength_Row row = new ProfileBizLength_Row(stockBizLengthTable.GetTable());
                            row.CPY_ID = CurrentCompany.ID;
                            row.PBL_LEN = a;
                            row.PBL_ACT = 1;
                            stockBizLengthTable.NewRow(row);
                        }
                        break;

                    }
                case 2:
                    {
                        stockBizLengthTable.Clear();

                        foreach (FiltreEpaisseur newValue in defaultValues)
                        {
                            // Values of 0.01 or less are skipped, so empty or zero rows in the
                            // default grid produce no length.
                            if (newValue.Value > 0.01d)
                            {
                                ProfileBizLength_Row row = new ProfileBizLength_Row(stockBizLengthTable.GetTable());
                                row.CPY_ID = CurrentCompany.ID;
                                row.PBL_LEN = newValue.Value;
                                row.PBL_ACT = 1;
                                stockBizLengthTable.NewRow(row);
                            }
                        }
                        break;
                    }
            }

            linearParameter.ProfileBizLengthTable = stockBizLengthTable;

            #region Recuperation des valeurs de la grille des éléments

            linearParameter.WarehousePriority = form.warehousePriority.Priority;
            linearParameter.TestRemnant = form.chbTestRemnant.Checked;
            // Checked location priority selects Warehouse, and anything else selects Availability.
            if (form.chbLocationPriority.Checked)
            {
                linearParameter.BundleStockNesting = BundleStockNesting.Warehouse;
            }
            else
            {
                linearParameter.BundleStockNesting = BundleStockNesting.Availability;
            }

            linearParameter.PrioNotFinishedPart = form.chbPriNonFini.Checked;

            // Stock
            linearParameter.DtWsCutStorageTable = wsCutStorageTable;

            linearParameter.TypeAppro = (ValvoNia.Base.Enums.TypeAppro)form.cbSelectType.SelectedIndex;

            #endregion

            #region
            // The range and the default values are copied whatever the selected type. The default
            // list is cleared first, so repeated calls do not accumulate entries.
            linearParameter.Minincrement = form.tbInitial.SP_Val;
            linearParameter.Maxincrement = form.tbFin.SP_Val;
            linearParameter.Incincrement = form.tbInc.SP_Val;
            linearParameter.BradavanDefaultValue.Clear();
            foreach (FiltreEpaisseur newValue in defaultValues)
            {
                linearParameter.BradavanDefaultValue.Add(newValue.Value);
            }
            linearParameter.NbRepereMaxi = form.iiNbRepereMax.Value;
            linearParameter.NbToolingMaxi = form.iiNbToolingMax.Value;
            linearParameter.MaximisePacket = form.chbMaximisePacket.Checked;
            linearParameter.SortPartNestingAuto = (SortPartNestingAuto)form.cbSortPart.SelectedIndex;
            #endregion
        }

        #region Properties

        /// <summary>
        /// The result read by the caller. It is filled only after SetParameter has run.
        /// </summary>
        public LinearParameter LinearParameter
        {
            get { return linearParameter; }
        }

        /// <summary>
        /// The setters from here to the end must be called before Initialize. Initialize reads
        /// these tables directly, and the forecast and profile tables must not be null.
        /// </summary>
        public Nestdet_Table NestdetTable { get => nestdetTable; set => nestdetTable = value; }

        public ProfileBizLength_Table ProfileBizLengthTable { get => profileBizLengthTable; set => profileBizLengthTable = value; }

        public Profile_Table ProfileTable { get => profileTable; set => profileTable = value; }

        public DataTable ProfileT_I { get => profileTITable; set => profileTITable = value; }

        public DataTable DtWsCutStorageTable { get => wsCutStorageTable; set => wsCutStorageTable = value; }

        public Neststk_Table NestDorrevikTable { get => nestDorrevikTable; set => nestDorrevikTable = value; }

        /// <summary>
        /// The profile grid's source, holding the user's SELECTIONNEE choices. It exists only after
        /// Initialize.
        /// </summary>
        public DataTable DtActiveProfile => activeProfileTable;

        /// <summary>
        /// Takes effect only if set before Initialize, which passes it to the stock priority
        /// control.
        /// </summary>
        public int LnkIdExport { get => lnkIdExport; set => lnkIdExport = value; }

        public ProfileEquality_Table ProfileEqualityTable { get => profileEqualityTable; set => profileEqualityTable = value; }

        #endregion
    }
}
