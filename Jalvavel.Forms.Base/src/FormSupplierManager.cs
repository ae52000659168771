/*
 * Drives a supplier form: it loads one supplier row with its address links, contacts, company
 * links and (in subcontracting mode) tooling links, registers these tables and their column
 * dependencies with SpDatabase, and binds them to the form's editors. New or Open must run first
 * to fill the table fields; AfterOpenAndNew then wires those tables into SpDatabase and the
 * controls and subscribes to the row's PropertyChanged. Company and tooling links are each shown
 * as two ListViews, an available list and an assigned list. Inserting moves the selected items to
 * the assigned list and adds a link row; removing moves them back and removes the link row.
 * Drag-and-drop and the Insert/Delete keys reuse the same insert and remove handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data;
using ElnoRa.Graphics;
using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Company;
using NormeLin.Base.Contact;
using NormeLin.Base.Country;
using NormeLin.Base.Lock;
using NormeLin.Base.Supplier;
using NormeLin.Base.Supplier_Address;
using NormeLin.Base.Tooling;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Base
{
    public sealed class FormSupplierManager : FormStandardManager<FormSupplier>
    {
        /// <summary>
        /// Supplier table holding the edited row; New and Open replace it, and it is the parent
        /// table in every AddDependency call below.
        /// </summary>
        private Supplier_Table mTable;
        /// <summary>
        /// The edited supplier row, bound to form.bsSupplierRow; its PropertyChanged handler is
        /// moved whenever this reference is replaced, in Open and Cancel.
        /// </summary>
        private Supplier_Row mRow;
        /// <summary>
        /// Supplier-to-address link rows shown in the address editor; AfterOpenAndNew gives it
        /// mAddressTable so that each link can reach its address row.
        /// </summary>
        private Supplier_Address_Table mCurrentAddresseTable;
        /// <summary>
        /// Supplier-to-tooling link rows; a tooling resource appears in the assigned list exactly
        /// when a row here has its TOL_ID.
        /// </summary>
        private NormeLin.Base.Supplier_Tool.Supplier_Tool_Table mToolingTable;
        /// <summary>
        /// Supplier-to-company link rows; a company appears in the assigned company list exactly
        /// when a row here has its CPY_ID.
        /// </summary>
        private NormeLin.Base.Supplier_Cpy.Supplier_Cpy_Table mCompanyTable;
        private NormeLin.Base.Address.Address_Table mAddressTable;
        private Contact_Table mContactTable;
        private Country_Table mCountryTable;
        /// <summary>
        /// All tooling resources offered in the lists; only the bool constructor assigns it, so
        /// with the parameterless constructor it stays null and LoadTooling does nothing.
        /// </summary>
        private Tooling_Table mToolingRessourcesTable;
        /// <summary>
        /// Companies offered in the company lists: all companies in multi-company mode, otherwise
        /// only the current one.
        /// </summary>
        private Company_Table mCompanyRessourcesTable;
        /// <summary>
        /// Set only by the bool constructor; it decides whether AfterOpenAndNew registers tooling
        /// and shows the subcontractor controls.
        /// </summary>
        private bool mSubcontracting;
        /// <summary>
        /// Read once from CurrentCompany so every query of this form uses the same company id.
        /// </summary>
        private readonly int mCurrentCompanyId;

        /// <summary>
        ///   Fiche de gestion des fournisseurs
        /// </summary>
        public FormSupplierManager()
        {
            SetTradControlException(new object[] { form.lblDest});
            ChampObligatoire(form.tbSUP_NAM);
            // The lock is created without a key; Open sets it for an existing supplier and
            // AfterSave sets it for a newly created one.
            LockStandard = new LockStandard(Name, bl.bfi(31851));

            form.addressEditor.CountryCreationType = typeof(FormCountryManager);
            form.addressEditor.AddressTypeCreationType = typeof(FormAddressTypeManager);
            // Initiaisation de la requête
            form.ecCle0.ModeRequete = true;
            form.ecCle0.Titre = bl.bfi(31928);
            // Default supplier query; the next statement replaces it with the stock query when the
            // supplies module is present and StockLinkId is not positive.
            form.ecCle0.Requete = Supplier_Factory.GetAllSubSuppliers(0, true);
            
            // Mise à jour des textes avec les traductions
            form.lblDest.Text = Traduction.TradWord(bl.bfi(31890)) + bl.bfi(17160) + Traduction.TradWord(bl.bfi(17248));

            // Initialisation des données
            mCurrentCompanyId = CurrentCompany.ID;
            // In multi-company mode every company can be linked; otherwise only the current
            // company is loaded, so the company lists hold at most that one entry.
            mCompanyRessourcesTable = CurrentCompany.Multi == true
                ? NormeLin.Base.Company.Company_Factory.GetAll()
                : NormeLin.Base.Company.Company_Factory.GetById(mCurrentCompanyId);

            // Requête personnalisé pour l'amenagement des stocks sur fournisseur
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) == true && ValvoNia.Base.Param.StockLinkId <= 0) form.ecCle0.Requete = Supplier_Factory.GetStockSuppliersQuery(mCurrentCompanyId);
            // Param d'affichage du control de calcul du fbk autonome
            form.lblFbkAuto.Visible = false;
            // The fbk controls are hidden for plain suppliers; the bool constructor shows them
            // again after this constructor has run.
            form.chbFbkAuto.Visible = false;

            form.cboUnit.DataSource = TradComboListHelper.GetAllWithTrad<ValvoNia.Base.Enums.Unite>(ValvoNia.Base.Enums.Unite.None);
        }
        /// <summary>
        /// Initialise la fiche Sous-traitant
        /// </summary>
        /// <param name="subContracting">True s'il s'agit des sous-traitants</param>
        public FormSupplierManager(bool subContracting) : this()
        {
            // Initiaisation de la requête
            form.ecCle0.Titre = bl.bfi(17331);
            // The chained parameterless constructor runs first, so this query replaces both its
            // default query and its stock query.
            form.ecCle0.Requete = Supplier_Factory.GetAllSubSuppliers(Convert.ToInt32(Param.SubContracting), true);
            // Only this field follows the argument; the title, query, tooling table and fbk
            // controls in this constructor are set whatever value is passed.
            mSubcontracting = subContracting;
            // Mise à jour des textes avec les traductions
            form.lblCle0.Text = bl.bfi(17331);

            // Initialisation des données
            mToolingRessourcesTable = CurrentCompany.Multi == true ? Tooling_Factory.GetAll() : Tooling_Factory.GetToolingForCompany(mCurrentCompanyId);

            // Param d'affichage du control de calcul du fbk autonome
            form.lblFbkAuto.Visible = true;
            // Counterpart of the hidden state set by the parameterless constructor.
            form.chbFbkAuto.Visible = true;
        }

        #region Specific methods & actions

        /// <summary>
        /// Nouveau fournisseur
        /// </summary>
        protected override void New(string nom = null)
        {
            // Each factory in New is called with -1 to get a table for a supplier that does not
            // exist yet; the row is built against that table's schema.
            mTable = Supplier_Factory.GetById(-1);
            mRow = new Supplier_Row(mTable.GetTable());
            mRow.SUP_NAM = nom;

            mCurrentAddresseTable = Supplier_Address_Factory.GetByIdSupplier(-1);
            mAddressTable = Address_Factory.GetCustomerAddress(-1);

            mCompanyTable = NormeLin.Base.Supplier_Cpy.Supplier_Cpy_Factory.GetBySupId(Convert.ToInt32(-1));
            mToolingTable = NormeLin.Base.Supplier_Tool.Supplier_Tool_Factory.GetBySupId(Convert.ToInt32(-1));

            mContactTable = Contact_Factory.GetByCliId(-1);
            // Récupération du type de transport du fournisseur en cours des modifications
            if (mSubcontracting == true)
            {
                // A subcontractor is marked on SUP_CON before the row is added to the table.
                mRow.SUP_CON = 1;
            }

            // SUP_ID is read only after this call, so every link row built later in New and in the
            // handlers takes the id the table gives the row.
            mTable.NewRow(mRow);
            var supId = mRow.SUP_ID.ToInt32();

            // In single-company mode the new supplier is linked to the current company at once,
            // because the company list then offers nothing else; in multi-company mode the user
            // picks companies through the lists.
            if (CurrentCompany.Multi == false)
            {
                //we're inserting the row during the new action, based on the entered values
                var supplierCompany = new NormeLin.Base.Supplier_Cpy.Supplier_Cpy_Row(mCompanyTable.GetTable());
                // This copy relies on NewRow having run just above; moving it earlier would give
                // the link the row's id before it was added.
                supplierCompany.SUP_ID = mRow.SUP_ID;
                supplierCompany.CPY_ID = mCurrentCompanyId;
                mCompanyTable.NewRow(supplierCompany);
            }
        }
        /// <summary>
        /// Ouverture des données du fournisseur
        /// </summary>
        /// <param name="key"></param>
        protected override void Open(string key)
        {
            // The handler is detached from the previous row before the reference changes;
            // AfterOpenAndNew attaches it to the new row, so without this a reopened form would
            // keep raising events from the old row.
            if (mRow != null) mRow.PropertyChanged -= mRow_PropertyChanged;
            // The key is parsed with Convert.ToInt32, so a key that is not a number throws a
            // FormatException before any table is loaded.
            mTable = Supplier_Factory.GetById(Convert.ToInt32(key));
            mRow = mTable.GetFirst();

            mAddressTable = Address_Factory.GetSupplierAddress(Convert.ToInt32(key));

            mCurrentAddresseTable = Supplier_Address_Factory.GetByIdSupplier(Convert.ToInt32(key));            
            // Multi-company mode loads every company link of the supplier; otherwise only the link
            // to the current company is loaded, which matches the single company offered in the
            // list.
            mCompanyTable = CurrentCompany.Multi == true ? NormeLin.Base.Supplier_Cpy.Supplier_Cpy_Factory.GetBySupId(Convert.ToInt32(key)) : NormeLin.Base.Supplier_Cpy.Supplier_Cpy_Factory.GetBySupIdAndCpyId(Convert.ToInt32(key), mCurrentCompanyId);
            //Get data only from the current company
            mToolingTable = CurrentCompany.Multi == true ? NormeLin.Base.Supplier_Tool.Supplier_Tool_Factory.GetBySupId(Convert.ToInt32(key)) : NormeLin.Base.Supplier_Tool.Supplier_Tool_Factory.GetBySupIdAndCpyId(Convert.ToInt32(key), mCurrentCompanyId);

            // AfterOpenAndNew accepts a null contact table and then disables the contact editor.
            mContactTable = Contact_Factory.GetBySupplierId(Convert.ToInt32(key));
            // The lock key is the supplier id as text, so two forms editing the same supplier
            // share a key.
            LockStandard.Key = LockKey.Key(mRow.SUP_ID.ToString());
        }

        /// <summary>
        /// Initialiser le fournisseurs et démarrer les requêtes
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Ouverture des pays
            mCountryTable = Country_Factory.GetAll();

            // Must run before the address editor is bound below, so that the link rows can reach
            // their address rows.
            mCurrentAddresseTable.AddressTable = mAddressTable;

            // Affichage des infos du fournisseur
            form.bsSupplierRow.DataSource = mRow;

            // Tables are registered with SpDatabase before the dependencies that name them; each
            // AddDependency pairs a key column of the child table with the same-named column of
            // its parent.
            SpDatabase.Add(mTable);
            SpDatabase.Add(mAddressTable);
            SpDatabase.Add(mCurrentAddresseTable);
            SpDatabase.AddDependency(mCurrentAddresseTable, new[] { bl.bfi(17286) }, mTable, new[] { bl.bfi(17286) });
            SpDatabase.AddDependency(mCurrentAddresseTable, new[] { bl.bfi(17393) }, mAddressTable, new[] { bl.bfi(17393) });

            // Text lengths are capped in the UI: 31 characters for the code and comments, 50 for
            // the description and name.
            form.tbSUP_COD.MaxLength = 31;
            form.tbSUP_CMT1.MaxLength = 31;
            form.tbSUP_CMT2.MaxLength = 31;
            form.tbSUP_DES.MaxLength = 50;
            form.tbSUP_NAM.MaxLength = 50;

            // With AllowNew set, rows added by the editor are created by AddressAddingNew, which
            // builds both the address and its link row.
            mCurrentAddresseTable.AddingNew += new AddingNewEventHandler(AddressAddingNew);
            mCurrentAddresseTable.AllowNew = true;
            form.addressEditor.DataSource = mCurrentAddresseTable;

            // Contacts are registered and bound only when the table exists; the else branch
            // disables the editor instead.
            if (mContactTable != null)
            {
                // Infos compléments
                SpDatabase.Add(mContactTable);
                SpDatabase.AddDependency(mContactTable, new[] { bl.bfi(17286) }, mTable, new[] { bl.bfi(17286) });
                // Deleted contacts are also removed from the table by contactTable_ListChanged.
                mContactTable.ListChanged += contactTable_ListChanged;              
                mContactTable.AddingNew += mContactTable_AddingNew;
                mContactTable.AllowNew = true;
                form.contactEditor.DataSource = mContactTable;
            }
            else form.contactEditor.Enabled = false;

            // The tooling tables and their dependencies are set up before LoadTooling, which reads
            // mToolingTable to split the tooling lists.
            if (mSubcontracting == true)
            {
                // Gestion de l'outillage sous-traitant
                SpDatabase.Add(mToolingRessourcesTable);
                SpDatabase.Add(mToolingTable);

                // Dépenddace entre les ressources et la table des liaisons Fournissuers/Ressource
                SpDatabase.AddDependency(mToolingTable, new[] { bl.bfi(17286) }, mTable, new[] { bl.bfi(17286) });
                SpDatabase.AddDependency(mToolingTable, new[] { bl.bfi(16903) }, mToolingRessourcesTable, new[] { bl.bfi(16903) });
                LoadTooling();

                form.labelX14.Text = bl.bfi(17010);
                form.dbstbSubcontractorCompany.ModeRequete = true;
                // The subcontractor company box takes its choices from a query built for the
                // current company.
                form.dbstbSubcontractorCompany.Requete = NormeLin.Base.Company.Company_Factory.GetQueryCompanyContractorForDbstb(mCurrentCompanyId);

                // Mettre à jour le checkbox et l'activité des controls
                form.chbSubcontractInter.Checked = mRow.SUP_CPY_ID.ToInt32() > 0 || form.chbFbkDet.Checked;
                // Called directly with the same condition so the dependent controls match the
                // checkbox even if no CheckedChanged event fires.
                OnSubcontractorTypeChanged(mRow.SUP_CPY_ID.ToInt32() > 0 || form.chbFbkDet.Checked);
            }
            else
            {
                // Plain suppliers get no subcontractor or tooling UI: the controls are disabled
                // and the group and tooling tab hidden.
                form.chbSubcontractInter.Enabled = false;
                form.dbstbSubcontractorCompany.Enabled = false;
                form.chbFbkDet.Enabled = false;
                form.gpSubcontractor.Visible = false;
                form.tiTooling.Visible = false;
            }
            

            // Gestion des sociétés
            SpDatabase.Add(mCompanyRessourcesTable);
            // Company links are set up for both modes, unlike the tooling links.
            SpDatabase.Add(mCompanyTable);

            SpDatabase.AddDependency(mCompanyTable, new[] { bl.bfi(17286) }, mTable, new[] { bl.bfi(17286) });
            SpDatabase.AddDependency(mCompanyTable, new[] { bl.bfi(16992) }, mCompanyRessourcesTable, new[] { bl.bfi(16992) });
            // Fills the company lists after mCompanyTable is registered, since the split depends
            // on its rows.
            LoadCompany();

            if (mRow != null)
            {
                // Subscribed last, after binding, so the setup steps above do not trigger
                // OnSubcontractorTypeChanged through the row.
                mRow.PropertyChanged += mRow_PropertyChanged;
            }
            
        }
        /// <summary>
        /// Mettre à jour les libellés en fonction de la langue
        /// </summary>
        protected override void Trad()
        {
            // The base translation runs first; the title is then set according to the mode.
            base.Trad();

            // Titre
            if (mSubcontracting == true) form.Titre = bl.bfi(17110);
            else form.Titre = bl.bfi(17102);
        }
        /// <summary>
        /// Suppression du fournisseurs
        /// </summary>
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            // Suppression des adresses liées au fournisseurs            
            mCurrentAddresseTable.Delete(false);
            // Suppression des liaisons outillages
            mToolingTable.Delete(false);

            // Suppression des liaisons avec les sociétés
            mCompanyTable.Delete(false);

            // Suppression des infos complémentaires
            if (mContactTable != null) mContactTable.Delete(false);

            // Suppression du fournisseurs
            mTable.DeleteRowCourant();
        }
        /// <summary>
        /// Initialisation du form lorsqu'il apparait autrement que par la méthode Open
        /// </summary>
        protected override void FormVisible()
        {
            // The form always opens on the information tab with the cursor in the mandatory name
            // field.
            form.tsCustomer.SelectedTab = form.tiInfo;

            form.tbSUP_NAM.Focus();
        }
        /// <summary>
        /// Open sets the lock key for an existing supplier; a newly created one only gets its key
        /// here, after its first save.
        /// </summary>
        protected override void AfterSave()
        {
            // Initialisation de la clé d'interdiction de l'enregistrement
            if (bEnCreation == true) LockStandard.Key = LockKey.Key(mRow.SUP_ID.ToString());
        }
        /// <summary>
        /// Fermeture du form
        /// </summary>
        protected override void BeforeClose()
        {
            // Detaches the handlers attached in AfterOpenAndNew; each detach is guarded because
            // the tables may never have been loaded.
            if (mCurrentAddresseTable != null)
                mCurrentAddresseTable.AddingNew -= AddressAddingNew;

            if (mContactTable != null)
            {
                mContactTable.AddingNew -= mContactTable_AddingNew;
                mContactTable.ListChanged -= contactTable_ListChanged;
            }

            // A return value is produced only for a row that is neither Detached nor Added, so
            // closing on a new unsaved supplier returns nothing.
            if (mRow != null)
            {
                //Information de retour
                if (mRow.State != DataRowState.Detached && mRow.State != DataRowState.Added)
                    Retour = new FormRetour(mRow.SUP_ID.ToString(), mRow.SUP_NAM.ToString());
            }

            // Runs after the handlers are detached and the return value is built.
            base.BeforeClose();
        }
        /// <summary>
        /// After a cancel, the ListViews and unbound checkboxes do not follow the tables, so they
        /// are rebuilt from the restored data.
        /// </summary>
        protected override void Cancel()
        {
            #region Hack the backup system which is not working here as it should
            
            //Add main data row if missing (already backup?)
            if (mRow.State == DataRowState.Detached)//Row already backup / then row was removed from datatable
            {
                // The handler and the binding are moved to the table's first row so that later
                // edits and events refer to the row that is still in the table.
                mRow.PropertyChanged -= mRow_PropertyChanged;
                mRow = mTable.GetFirst();
                mRow.PropertyChanged += mRow_PropertyChanged;
                form.bsSupplierRow.DataSource = mRow;
            }
            #endregion
            #region Reload every basket
            //ReloadTooling
            LoadTooling();                        
            //ReloadCompany
            LoadCompany();

            //Refresh unbound bindings
            form.chbSubcontractInter.Checked = mRow.SUP_CPY_ID.ToInt32() > 0 || form.chbFbkDet.Checked;
            // Same condition and call as in AfterOpenAndNew, so the checkbox and dependent
            // controls match the restored row.
            OnSubcontractorTypeChanged(mRow.SUP_CPY_ID.ToInt32() > 0 || form.chbFbkDet.Checked);
            #endregion
        }
        #endregion

        #region Event handler

        /// <summary>
        /// Every subscription here has its matching detach in UnhandleEvents; a handler added to
        /// one must be added to the other.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            form.chbSubcontractInter.CheckedChanged += ChbSubcontractInter_Checked;

            form.btnToolingInsert.Click += ToolingInsert;
            form.lvTooling.DoubleClick += ToolingInsert;
            // All four lists share ListOnDragDrop and ListOnDragOver; the action depends on which
            // list the drag started from, not on where it is dropped.
            form.lvTooling.DragDrop += ListOnDragDrop;
            form.lvTooling.DragOver += ListOnDragOver;
            form.lvTooling.ItemDrag += ToolingOnItemDrag;
            form.lvTooling.KeyDown += ToolingShortcut;

            form.btnToolingRemove.Click += ToolingRemove;
            form.lvSubcontractingTooling.DoubleClick += ToolingRemove;
            form.lvSubcontractingTooling.DragDrop += ListOnDragDrop;
            form.lvSubcontractingTooling.DragOver += ListOnDragOver;
            form.lvSubcontractingTooling.ItemDrag += SubcontractingToolingOnItemDrag;
            form.lvSubcontractingTooling.KeyDown += ToolingSubcontracterShortcut;

            form.btnCompanyInsert.Click += CompanyInsert;
            form.lvCompany.DoubleClick += CompanyInsert;
            form.lvCompany.DragDrop += ListOnDragDrop;
            form.lvCompany.DragOver += ListOnDragOver;
            form.lvCompany.ItemDrag += CompanyOnItemDrag;
            form.lvCompany.KeyDown += CompanyShortcut;

            form.btnCompanyRemove.Click += CompanyRemove;
            form.lvSubcontractingCompany.DoubleClick += CompanyRemove;
            form.lvSubcontractingCompany.DragDrop += ListOnDragDrop;
            form.lvSubcontractingCompany.DragOver += ListOnDragOver;
            form.lvSubcontractingCompany.ItemDrag += SubcontractingCompanyOnItemDrag;
            form.lvSubcontractingCompany.KeyDown += CompanySubcontracterShortcut;
        }

        /// <summary>
        /// Mirror of HandleEvents, detaching the same handlers in the same grouping.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            form.chbSubcontractInter.CheckedChanged -= ChbSubcontractInter_Checked;

            form.btnToolingInsert.Click -= ToolingInsert;
            form.lvTooling.DoubleClick -= ToolingInsert;
            form.lvTooling.DragDrop -= ListOnDragDrop;
            form.lvTooling.DragOver -= ListOnDragOver;
            form.lvTooling.ItemDrag -= ToolingOnItemDrag;
            form.lvTooling.KeyDown -= ToolingShortcut;

            form.btnToolingRemove.Click -= ToolingRemove;
            form.lvSubcontractingTooling.DoubleClick -= ToolingRemove;
            form.lvSubcontractingTooling.DragDrop -= ListOnDragDrop;
            form.lvSubcontractingTooling.DragOver -= ListOnDragOver;
            form.lvSubcontractingTooling.ItemDrag -= SubcontractingToolingOnItemDrag;
            form.lvSubcontractingTooling.KeyDown -= ToolingSubcontracterShortcut;

            form.btnCompanyInsert.Click -= CompanyInsert;
            form.lvCompany.DoubleClick -= CompanyInsert;
            form.lvCompany.DragDrop -= ListOnDragDrop;
            form.lvCompany.DragOver -= ListOnDragOver;
            form.lvCompany.ItemDrag -= CompanyOnItemDrag;
            form.lvCompany.KeyDown -= CompanyShortcut;

            form.btnCompanyRemove.Click -= CompanyRemove;
            form.lvSubcontractingCompany.DoubleClick -= CompanyRemove;
            form.lvSubcontractingCompany.DragDrop -= ListOnDragDrop;
            form.lvSubcontractingCompany.DragOver -= ListOnDragOver;
            form.lvSubcontractingCompany.ItemDrag -= SubcontractingCompanyOnItemDrag;
            form.lvSubcontractingCompany.KeyDown -= CompanySubcontracterShortcut;
        }

        /// <summary>
        /// Supplies the object the contact editor asks for: a contact row already tied to the
        /// current SUP_ID and added to the table, returned through e.NewObject so the binding uses
        /// it.
        /// </summary>
        void mContactTable_AddingNew(object sender, AddingNewEventArgs e)
        {
            var obNewContact = new Contact_Row(mContactTable.GetTable());
            obNewContact.SUP_ID = mRow.SUP_ID;
            mContactTable.NewRow(obNewContact, false);
            e.NewObject = obNewContact;
        }

        /// <summary>
        /// Lors de l'ajout de la ligne on initialise ses valeurs de base
        /// </summary>
        void AddressAddingNew(object sender, AddingNewEventArgs e)
        {
            // The address row is added first so that its ADR_ID exists when the link row copies
            // it.
            var obNewAddress = new Address_Row(mAddressTable.GetTable());
            mAddressTable.NewRow(obNewAddress);

            var obNewSupplierAddress = new Supplier_Address_Row(mCurrentAddresseTable.GetTable());
            obNewSupplierAddress.ADR_ID = obNewAddress.ADR_ID; 
            obNewSupplierAddress.SUP_ID = mRow.SUP_ID;
            // Attaches the address row to the link row, in addition to copying its id above.
            obNewSupplierAddress.SetAddressRow(obNewAddress);
            
            // The link row is added to the table before being handed back to the editor through
            // e.NewObject.
            mCurrentAddresseTable.NewRow(obNewSupplierAddress, false);

            e.NewObject = obNewSupplierAddress;
        }

        /// <summary>
        /// Keeps the contact table in step with deletions made in the editor.
        /// </summary>
        private void contactTable_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Every change except a deletion is ignored.
            if (e.ListChangedType != ListChangedType.ItemDeleted) return;
            // Only acts when the table exposes the removed item; otherwise nothing is removed.
            if (mContactTable.RemovedItem != null)
            {
                mContactTable.Remove(mContactTable.RemovedItem);
            }
        }

        #endregion
        
        #region Subcontractor events



        /// <summary>
        /// User wants to change the supplier type
        /// </summary>
        private void ChbSubcontractInter_Checked(object sender, EventArgs e)
        {
            // Unchecking clears the subcontractor company and the fbk detail flag on the row, then
            // disables the dependent controls; checking only enables them.
            if (form.chbSubcontractInter.Checked == false)
            {
                mRow.SUP_CPY_ID = null;
                mRow.SUP_FBK_DETAIL = 0;

                OnSubcontractorTypeChanged(false);
            }
            else OnSubcontractorTypeChanged(true);
        }
        /// <summary>
        /// Change of SUP_CPY_ID property
        /// </summary>
        private void mRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only to the property whose name equals this string; the controls are enabled
            // when SUP_CPY_ID converts to a value above 0 and disabled otherwise.
            if (e.PropertyName == bl.bfi(16751))
                OnSubcontractorTypeChanged(mRow.SUP_CPY_ID.ToInt32() > 0);
        }

        /// <summary>
        /// Enables/disables some unbound panels and widgets
        /// </summary>
        private void OnSubcontractorTypeChanged(bool enabled)
        {
            // Only these two controls follow the subcontractor type; the checkbox itself is left
            // alone.
            form.dbstbSubcontractorCompany.Enabled = enabled;
            form.chbFbkDet.Enabled = enabled;
        }

        #endregion

        #region CompanyRessources

        /// <summary>
        /// Rebuilds both company lists from mCompanyRessourcesTable and mCompanyTable; it is called
        /// after loading and after a cancel.
        /// </summary>
        private void LoadCompany()
        {
            // Without company resources the lists are left as they are.
            if (mCompanyRessourcesTable != null)
            {
                // Destruction de la liste

                form.lvCompany.Items.Clear();
                // Both lists are cleared so that each company appears once across them.
                form.lvSubcontractingCompany.Items.Clear();
                foreach (Company_Row row in mCompanyRessourcesTable)
                {
                    var item = new ListViewItem(row.CPY_NAM.ToString());
                    // ContainsKey in the insert and remove handlers matches on this name, so items
                    // are told apart by company name rather than by id.
                    item.Name = row.CPY_NAM.ToString();
                    item.Tag = row;
                    // A company goes to the assigned list when a link row has its CPY_ID; for
                    // example with companies 1 and 2 and one link with CPY_ID 2, company 1 is
                    // listed as available and company 2 as assigned.
                    if (mCompanyTable.Select($"CPY_ID = {row.CPY_ID.ToInt32()}").Length == 0) form.lvCompany.Items.Add(item);
                    else form.lvSubcontractingCompany.Items.Add(item);
                }

                                   
            }           
        }

        private void CompanyInsert(object sender, EventArgs e)
        {
            // Walks the selection backwards because removing an item from lvCompany also removes
            // it from SelectedItems, which would shift the indices of a forward loop.
            for (int i = form.lvCompany.SelectedItems.Count - 1; i >= 0; i--)
            {
                var item = form.lvCompany.SelectedItems[i];
                // A company whose name is already in the assigned list is skipped, so no second
                // link row is created for it.
                if (form.lvSubcontractingCompany.Items.ContainsKey(item.Name)) continue;
                // The link row takes the current supplier id and the id of the company stored in
                // the item's Tag.
                var obArticleRoutingTool = new NormeLin.Base.Supplier_Cpy.Supplier_Cpy_Row(mCompanyTable.GetTable());
                obArticleRoutingTool.SUP_ID = mRow.SUP_ID;
                obArticleRoutingTool.CPY_ID = ((Company_Row)item.Tag).CPY_ID;
               
                // Transfer element
                if (obArticleRoutingTool == null)
                    continue;
                // The item is moved between the lists and the link row added in the same pass,
                // keeping the lists and mCompanyTable in step.
                form.lvCompany.Items.Remove(item);
                form.lvSubcontractingCompany.Items.Add(item);
                mCompanyTable.NewRow(obArticleRoutingTool);
            }
        }
        private void CompanyRemove(object sender, EventArgs e)
        {
            // Backward loop for the same reason as in CompanyInsert: each removal shrinks
            // SelectedItems.
            for (int i = form.lvSubcontractingCompany.SelectedItems.Count - 1; i >= 0; i--)
            {
                var item = form.lvSubcontractingCompany.SelectedItems[i];
                CompanyRemove(item);
            }
        }

        /// <summary>
        /// Opérateur de suppression de la ligne d'un fournisseur desseris de la ListView
        /// </summary>
        /// <param name="d"></param>
        private void CompanyRemove(ListViewItem d)
        {
            // Does nothing when an item of that name is already in the available list.
            if (form.lvCompany.Items.ContainsKey(d.Name) == true) return;
            form.lvSubcontractingCompany.Items.Remove(d);

            // Retirer la table fournisseurs outillage
            var obSupplierCompany = mCompanyTable.SelectFirst("CPY_ID=" + ((Company_Row)d.Tag).CPY_ID.ToInt32());

            // The item is moved back to the available list and the link row with the same CPY_ID
            // is removed from mCompanyTable.
            form.lvCompany.Items.Add(d);
            mCompanyTable.Remove(obSupplierCompany);
        }

        /// <summary>
        /// Only the list's Name is put into the drag data; ListOnDragDrop uses it to pick the
        /// action, which then applies to the current selection.
        /// </summary>
        private void CompanyOnItemDrag(object sender, ItemDragEventArgs e) { form.lvCompany.DoDragDrop(form.lvCompany.Name, DragDropEffects.All); }               
        private void CompanyShortcut(object sender, KeyEventArgs e)
        {
            // Insert assigns the selected companies, as a double click on the list does.
            if (e.KeyData == Keys.Insert) CompanyInsert(sender, new EventArgs());
        }

        /// <summary>
        /// Same scheme as CompanyOnItemDrag for the assigned list, whose name leads to a removal on
        /// drop.
        /// </summary>
        private void SubcontractingCompanyOnItemDrag(object sender, ItemDragEventArgs e) { form.lvSubcontractingCompany.DoDragDrop(form.lvSubcontractingCompany.Name, DragDropEffects.All); }
            
        private void CompanySubcontracterShortcut(object sender, KeyEventArgs e)
        {
            // Delete removes the selected companies from the assigned list.
            if (e.KeyData == Keys.Delete) CompanyRemove(sender, new EventArgs());
        }        
        #endregion CompanyRessources

        #region ToolingRessources

        /// <summary>
        /// Rebuilds both tooling lists from the tooling resources and mToolingTable; it needs both
        /// the supplier table and the resources, so it does nothing outside subcontracting mode.
        /// </summary>
        private void LoadTooling()
        {
            if (mTable != null && mToolingRessourcesTable != null)
            {
                // Destruction de la liste

                form.lvSubcontractingTooling.Items.Clear();
                // Both lists are cleared so that each tool appears once across them.
                form.lvTooling.Items.Clear();
                foreach (Tooling_Row row in mToolingRessourcesTable)
                {
                    string info = "";
                    Company_Row obCompanyRow = null;
                    // On affiche la société d'outillage en mode multi-sociétés
                    if (CurrentCompany.Multi)
                    {
                        // In multi-company mode the owning company's name is put before the tool
                        // name; for example company X and tool T1 show as "X / T1".
                        obCompanyRow = mCompanyRessourcesTable.SelectFirst("CPY_ID = " + row.CPY_ID);
                        if (obCompanyRow != null)
                        {
                            info = obCompanyRow.CPY_NAM.ToString() + @" / ";
                        }
                    }
                    var item = new ListViewItem(row.TOL_NAM.ToString());
                    // The Name keeps the bare tool name, so ContainsKey checks ignore the company
                    // prefix shown in the text.
                    item.Name = row.TOL_NAM.ToString();
                    item.Text = info + row.TOL_NAM.ToString();
                    item.Tag = row;

                    // A tool goes to the assigned list when a link row has its TOL_ID, otherwise
                    // to the available list.
                    if (mToolingTable.Select("TOL_ID=" + row.TOL_ID.ToInt32()).Length == 0) form.lvTooling.Items.Add(item);
                    else form.lvSubcontractingTooling.Items.Add(item);
                }
            }            
        }

        private void ToolingInsert(object sender, EventArgs e)
        {
            // Backward loop because each moved item leaves SelectedItems of lvTooling.
            for (int i = form.lvTooling.SelectedItems.Count - 1; i >= 0; i--)
            {
                var item = form.lvTooling.SelectedItems[i];
                // A tool whose name is already assigned is skipped, so no second link row is
                // created for it.
                if (form.lvSubcontractingTooling.Items.ContainsKey(item.Name)) continue;
                var obArticleRoutingTool = new NormeLin.Base.Supplier_Tool.Supplier_Tool_Row(mToolingTable.GetTable());
                obArticleRoutingTool.SUP_ID = mRow.SUP_ID;
                obArticleRoutingTool.TOL_ID = ((Tooling_Row)item.Tag).TOL_ID;

                // Transfer element
                if (obArticleRoutingTool == null)
                    continue;
                // The list move and the new link row happen together, keeping the lists and
                // mToolingTable in step.
                form.lvTooling.Items.Remove(item);
                form.lvSubcontractingTooling.Items.Add(item);
                mToolingTable.NewRow(obArticleRoutingTool);
            }
        }
        /// <summary>
        /// Event adapter for buttons, double clicks and drops; it removes the current selection of
        /// the assigned list.
        /// </summary>
        private void ToolingRemove(object sender, EventArgs e) { ToolingRemove(); }
        private void ToolingRemove(ListViewItem d)
        {
            // Does nothing when an item of that name is already in the available list.
            if (form.lvTooling.Items.ContainsKey(d.Name) == true) return;
            form.lvSubcontractingTooling.Items.Remove(d);
            // Retirer la table fournisseurs outillage
            form.lvTooling.Items.Add(d);

            // Finds the link row with the item's TOL_ID and removes it from mToolingTable.
            var st = mToolingTable.SelectFirst("TOL_ID=" + ((Tooling_Row)d.Tag).TOL_ID.ToInt32());
            mToolingTable.Remove(st);
        }
        /// <summary>
        /// Backward loop because each removal shrinks the selection.
        /// </summary>
        private void ToolingRemove()
        {
            for (int i = form.lvSubcontractingTooling.SelectedItems.Count - 1; i >= 0; i--)
            {
                var item = form.lvSubcontractingTooling.SelectedItems[i];
                ToolingRemove(item);
            }
        }

        /// <summary>
        /// Puts the list's Name into the drag data; the drop then assigns the selected tools.
        /// </summary>
        private void ToolingOnItemDrag(object sender, ItemDragEventArgs e) { form.lvTooling.DoDragDrop(form.lvTooling.Name, DragDropEffects.All); }     

        // ControlPlus - Key shortcuts
        private void ToolingShortcut(object sender, KeyEventArgs e)
        {
            // Insert assigns the selected tools.
            if (e.KeyData == Keys.Insert) ToolingInsert(sender, new EventArgs());
        }

        /// <summary>
        /// Dragging from the assigned list carries its name, which leads to a removal on drop.
        /// </summary>
        private void SubcontractingToolingOnItemDrag(object sender, ItemDragEventArgs e) { form.lvSubcontractingTooling.DoDragDrop(form.lvSubcontractingTooling.Name, DragDropEffects.All); }

        // ControlPlus - Key shortcuts
        private void ToolingSubcontracterShortcut(object sender, KeyEventArgs e)
        {
            // Delete removes the selected tools from the assigned list.
            if (e.KeyData == Keys.Delete) ToolingRemove(sender, new EventArgs());
        }
        #endregion ToolingRessources

        #region Drag and drop events


        /// <summary>
        /// The drop target is not checked: the action is chosen only from the source list name, and
        /// each handler works on that list's selection.
        /// </summary>
        private void ListOnDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                // The four comparisons are independent; only the one matching the source name
                // acts.
                if (e.Data.GetData(typeof(string)).ToString() == form.lvSubcontractingTooling.Name) ToolingRemove(sender, new EventArgs());
                if (e.Data.GetData(typeof(string)).ToString() == form.lvTooling.Name) ToolingInsert(sender, new EventArgs());

                if (e.Data.GetData(typeof(string)).ToString() == form.lvSubcontractingCompany.Name) CompanyRemove(sender, new EventArgs());
                if (e.Data.GetData(typeof(string)).ToString() == form.lvCompany.Name) CompanyInsert(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Shows a drop effect only for drags that carry one of the four list names; any other data
        /// leaves Effect unchanged.
        /// </summary>
        private void ListOnDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(string)))
            {
                if (e.Data.GetData(typeof(string)).ToString() == form.lvSubcontractingTooling.Name
                    || e.Data.GetData(typeof(string)).ToString() == form.lvTooling.Name
                    || e.Data.GetData(typeof(string)).ToString() == form.lvSubcontractingCompany.Name
                    || e.Data.GetData(typeof(string)).ToString() == form.lvCompany.Name)
                    e.Effect = DragDropEffects.All;
            }
        }



        #endregion

    }
}
