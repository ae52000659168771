/*
 * Runs the company edit form. New builds a fresh row on a table fetched with id -1, and Open loads
 * an existing company from its key. AfterOpenAndNew then binds either result to the form, loads or
 * creates the address, and registers the tables with SpDatabase. The fields companyTable and
 * companyRow are shared by every later step (Cancel, Delete, AfterSave and the copy actions), so
 * New or Open must run before AfterOpenAndNew. For a saved company, the material and profile
 * equivalence editors are loaded, and in multi-company mode menus are built to copy equivalences
 * to other companies. Creating a company is limited by feature rights and by a company count
 * derived from license seats.
 */
#region Utilisation de
using System;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;
#endregion
namespace Jalvavel.Forms.Base
{
    public class FormCompanyManager : Jalvavel.Forms.Data.FormStandardManager<FormCompany>
    {
        #region Attributs
        /// <summary>
        /// Table holding the company being edited; set by New or Open and reused by Delete, Cancel,
        /// AfterOpenAndNew and both equivalence editors.
        /// </summary>
        private NormeLin.Base.Company.Company_Table companyTable;
        /// <summary>
        /// Row bound to bsCompany_Row; every id used by the lock, schedule query, address and
        /// equivalence loads is read from it.
        /// </summary>
        private NormeLin.Base.Company.Company_Row companyRow;
        /// <summary>
        /// Filled only when the material upgrade tab is visible and the factory returns a table,
        /// and then registered with SpDatabase.
        /// </summary>
        private NormeLin.Base.Equivalence.Equivalence_Table materialEquivalenceTable;
        /// <summary>
        /// Filled under the same conditions as the material table, but for the profile upgrade tab.
        /// </summary>
        private NormeLin.Base.Equivalence.Equivalence_Table profileEquivalenceTable;
        /// <summary>
        /// Loaded or created in AfterOpenAndNew and linked to companyTable through an SpDatabase
        /// dependency.
        /// </summary>
        private NormeLin.Base.Address.Address_Table addressTable;
        #endregion
        #region Constructeur/destructeur
        /// <summary>
        /// The lock is created without a key here; Open sets the key for an existing company, and
        /// AfterSave sets it for a new one once it has an id. The address picker gets the manager
        /// types it opens to create countries and address types.
        /// </summary>
        public FormCompanyManager() : base()
        {
            ChampObligatoire(Form.tbCompany);
            LockStandard = new NormeLin.Base.Lock.LockStandard(Name, bl.bfi(11860));
            Form.spAddress.CountryCreationType = typeof(FormCountryManager);
            Form.spAddress.AddressTypeCreationType = typeof(FormAddressTypeManager);
            Form.ecCle0.ModeRequete = true;
            Form.ecCle0.Requete = NormeLin.Base.Company.Company_Factory.QueryGetForDbSearchTextBox();
        }
        #endregion
        #region Méthodes protégées
        /// <summary>
        /// Without the production manager feature, creation is switched off in the given rights
        /// before the base class applies them; a null function is passed on unchanged.
        /// </summary>
        public override void SetDroits(ValvoNia.Base.Function function)
        {
            if (!VelviLor.Manager.HaveAutorisation(Core.Base.Features.ProductionManager))
            {
                if (function != null)
                {
                    function.bCreation = false;
                }
            }
            base.SetDroits(function);
        }
        /// <summary>
        /// The table is fetched with id -1, and the new row is built from that table's schema and
        /// appended to it.
        /// </summary>
        protected override void New(string nom)
        {
            //Table
            companyTable = NormeLin.Base.Company.Company_Factory.GetById(-1);
            //Ligne globale
            companyRow = new NormeLin.Base.Company.Company_Row(companyTable.GetTable());
            // Names longer than 31 characters are cut to fit the MaxLength of 31 set on tbCompany;
            // a 40-character name keeps its first 31. A null name is stored as null.
            if (nom != null && nom.Length > 31)
            {
                nom = nom.Substring(0, 31);
            }
            companyRow.CPY_NAM = nom;
            //Nouvelle ligne
            companyTable.NewRow(companyRow);
        }
        /// <summary>
        /// The key is the company id as text; Convert.ToInt32 throws on a non-numeric key.
        /// </summary>
        protected override void Open(string key)
        {
            companyTable = NormeLin.Base.Company.Company_Factory.GetById(Convert.ToInt32(key));
            companyRow = companyTable.GetFirst();
            // Deleting is blocked for the company currently in use and when only one company
            // remains, so the list is never emptied from here.
            DisableBtnDelete = ((int)companyRow.CPY_ID == Core.Base.CurrentCompany.ID || NormeLin.Base.Company.Company_Factory.NbEnregistrement() == 1);
            // The lock key uses the id of the opened row, so the lock applies to this record only.
            LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(companyRow.CPY_ID.ToString());
        }
        protected override void AfterOpenAndNew()
        {
            Form.bsCompany_Row.DataSource = companyRow;
            // These limits match the truncation in New: 31 characters for most text fields and 15
            // for tbCpyCod.
            Form.tbCompany.MaxLength = (31);
            Form.tbDescription.MaxLength = (31);
            Form.tbCpyId1.MaxLength = (31);
            Form.tbCpyId2.MaxLength = (31);
            Form.tbCpyCod.MaxLength = (15);
            Form.tbAteNum.MaxLength = (31);
            Form.tbCertNum.MaxLength = (31);
            Form.tbOrgNumId.MaxLength = (31);
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
            // The schedule field and its label show only when the production scheduling feature is
            // licensed.
            if (VelviLor.Manager.HaveAutorisation(ValvoNia.Base.Features.ProductionScheduling))
            {
                Form.dbstbSchedule.Visible = true;
                Form.lblSchedule.Visible = true;
            }
            else
            {
                Form.dbstbSchedule.Visible = false;
                Form.lblSchedule.Visible = false;
            }
            // Both copy buttons start hidden; LoadMaterialUpgrade or LoadProfileUpgrade shows them
            // again only when there is another company to copy to.
            Form.btnMaterialCopyTo.Visible = false;
            Form.btnProfileCopyTo.Visible = false;
            // The equivalence editors and the schedule query need a saved company id. A new
            // company therefore keeps the schedule box disabled until AfterSave enables it.
            if (!bEnCreation)
            {
                LoadMaterialUpgrade();
                LoadProfileUpgrade();
                SetScheduleQuery(companyRow.CPY_ID.ToInt32(0));
                Form.dbstbSchedule.Enabled = true;
            }
            else
            {
                Form.dbstbSchedule.Enabled = false;
            }
            Form.tiCeMarking.Visible = Core.Base.Param.GestionNormeEN1090;
            // ToInt32(-1) gives -1 when the company has no address id. When the table comes back
            // empty, a new address row is added and its id is written onto the company so the two
            // stay linked.
            addressTable = NormeLin.Base.Address.Address_Factory.GetById(companyRow.ADR_ID.ToInt32(-1));
            SpDatabase.Add(addressTable);
            if (addressTable.Count == 0)
            {
                NormeLin.Base.Address.Address_Row adr = new NormeLin.Base.Address.Address_Row(addressTable.GetTable());
                addressTable.NewRow(adr);
                companyRow.ADR_ID = adr.ADR_ID;
            }
            Form.bsAddress_Row.DataSource = addressTable.GetFirst();
            // The company table is registered after the address table, and the dependency ties the
            // two on the same named column in each.
            SpDatabase.Add(companyTable);
            SpDatabase.AddDependency(companyTable, new string[] { bl.bfi(11868) }, addressTable, new string[] { bl.bfi(11868) });
        }
        /// <summary>
        /// Only the current row of companyTable is removed; the cancel argument is left untouched.
        /// </summary>
        protected override void Delete(System.ComponentModel.CancelEventArgs e)
        {
            companyTable.DeleteRowCourant();
        }
        protected override void BeforeClose()
        {
            base.BeforeClose();
        }
        /// <summary>
        /// A row from New that was never attached to the table is dropped by rebinding the form to
        /// the table's first row; an opened company's row is attached, so nothing changes for it.
        /// </summary>
        protected override void Cancel()
        {
            if (companyRow.State == System.Data.DataRowState.Detached)
            {
                companyRow = companyTable.GetFirst();
                Form.bsCompany_Row.DataSource = companyRow;
            }
        }
        protected override void FormVisible()
        {
            // Focus goes to the required name field when the form appears.
            Form.tbCompany.Focus();
        }
        protected override void AfterSave()
        {
            // The lock key and schedule query that Open and AfterOpenAndNew set for existing
            // companies can only be set here for a new one, after saving gives it an id.
            if (bEnCreation)
            {
                LockStandard.Key = NormeLin.Base.Lock.LockKey.Key(companyRow.CPY_ID.ToString());
                SetScheduleQuery(companyRow.CPY_ID.ToInt32(0));
                Form.dbstbSchedule.Enabled = true;
            }
        }
        protected override void HandleEvents()
        {
            // The key box's create request is checked against license limits by
            // EcCle0_CreateNewData; UnhandleEvents must detach the same handler.
            Form.ecCle0.CreateNewData += new System.ComponentModel.CancelEventHandler(EcCle0_CreateNewData);
            base.HandleEvents();
        }
        protected override void UnhandleEvents()
        {
            Form.ecCle0.CreateNewData -= new System.ComponentModel.CancelEventHandler(EcCle0_CreateNewData);
            base.UnhandleEvents();
        }
        #endregion
        #region Méthodes privées
        private void MaterialCopyToItem_Click(object sender, EventArgs e)
        {
            // The clicked item's Tag holds the target company id stored when LoadMaterialUpgrade
            // built the menu.
            DevComponents.DotNetBar.ButtonItem btn = sender as DevComponents.DotNetBar.ButtonItem;
            CopyEquivalenceTo(EquivalenceKind.Material, btn);
        }
        private void ProfileCopyToItem_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem btn = sender as DevComponents.DotNetBar.ButtonItem;
            CopyEquivalenceTo(EquivalenceKind.Profile, btn);
        }
        private void BtnMaterialCopyTo_PopupOpen(object sender, EventArgs e)
        {
            // Opening either copy menu with unsaved edits first asks the user to save.
            DevComponents.DotNetBar.PopupOpenEventArgs ev = e as DevComponents.DotNetBar.PopupOpenEventArgs;
            CheckSavedBeforePopup(ev);
        }
        private void BtnProfileCopyTo_PopupOpen(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.PopupOpenEventArgs ev = e as DevComponents.DotNetBar.PopupOpenEventArgs;
            CheckSavedBeforePopup(ev);
        }
        /// <summary>
        /// An enabled tsBtnCancel is taken as the sign of unsaved edits. AskUserToSave is called
        /// and the check is repeated, and the popup is cancelled if edits remain, so a copy never
        /// runs against unsaved data. Null args do nothing.
        /// </summary>
        private void CheckSavedBeforePopup(DevComponents.DotNetBar.PopupOpenEventArgs args)
        {
            if (args != null)
            {
                if (Form.tsBtnCancel.Enabled)
                {
                    AskUserToSave();
                    if (Form.tsBtnCancel.Enabled)
                    {
                        args.Cancel = true;
                    }
                    return;
                }
                return;
            }
            return;
        }
        /// <summary>
        /// Nothing is copied until the user confirms with OK. The current company id is the source
        /// and the id in button.Tag is the target, and kind picks the material or profile factory
        /// method. Any exception from the copy is caught and reported by message instead of
        /// propagating. A null button throws.
        /// </summary>
        private void CopyEquivalenceTo(EquivalenceKind kind, DevComponents.DotNetBar.ButtonItem button)
        {
            int val = default;
            if (button != null)
            {
                if (ElnoRa.MessageBox.Show(bl.bfi(11963), bl.bfi(11990), Core.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    val = System.Convert.ToInt32(companyRow.CPY_ID);
                    Boolean rslt;
                    Int32 index = System.Convert.ToInt32(button.Tag);
                    try
                    {
                        if (kind == EquivalenceKind.Material)
                        {
                            NormeLin.Base.Equivalence.Equivalence_Factory.CopieMaterialForCompany(val, index);
                        }
                        else
                        {
                            NormeLin.Base.Equivalence.Equivalence_Factory.CopieProfileForCompany(val, index);
                        }
                        rslt = true;
                    }
                    catch
                    {
                        rslt = false;
                    }
                    if (rslt)
                    {
                        ElnoRa.MessageBox.Show(bl.bfi(11541), bl.bfi(11990), ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    else
                    {
                        ElnoRa.MessageBox.Show(bl.bfi(11521), bl.bfi(11990), ValvoNia.Base.Enums.SP_Message_Image.Information, System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                }
                return;
            }
            else
            {
                throw (new Exception(bl.bfi(11629)));
            }
        }
        /// <summary>
        /// The tab follows the EquivNuance parameter, but in multi-company mode only companies
        /// returned by GetCompanyWithEquivalenceNuance get it.
        /// </summary>
        private void LoadMaterialUpgrade()
        {
            Form.tiMaterialUpgrade.Visible = Core.Base.Param.EquivNuance;
            NormeLin.Base.Company.Company_Table compNuanceEquiv = NormeLin.Base.Company.Company_Factory.GetCompanyWithEquivalenceNuance();
            if (ValvoNia.Base.CurrentCompany.Multi)
            {
                Form.tiMaterialUpgrade.Visible = compNuanceEquiv.FindPrimaryKey(Convert.ToInt32(companyRow.CPY_ID)) != null;
            }
            if (Form.tiMaterialUpgrade.Visible)
            {
                materialEquivalenceTable = NormeLin.Base.Equivalence.Equivalence_Factory.GetEquivMaterialForCompany(Convert.ToInt32(companyRow.CPY_ID));
                // When the factory returns null, the editor is left unconfigured and no copy menu
                // is built, even though the tab may be visible.
                if (materialEquivalenceTable != null)
                {
                    SpDatabase.Add(materialEquivalenceTable);
                    Form.materialUpgradeEditor.Type = NormeLin.Base.Equivalence.EquivalenceType.Material;
                    Form.materialUpgradeEditor.Mode = NormeLin.Base.Equivalence.ExplorerModeEquivalence.Company;
                    Form.materialUpgradeEditor.CompanyTable = companyTable;
                    Form.materialUpgradeEditor.MaterialTable = NormeLin.Base.Material.Material_Factory.GetMaterialWithEquivalenceUse(Convert.ToInt32(companyRow.CPY_ID));
                    Form.materialUpgradeEditor.ID = Convert.ToInt32(companyRow.CPY_ID);
                    Form.materialUpgradeEditor.EquivalenceTable = materialEquivalenceTable;
                    Form.materialUpgradeEditor.LoadEditor();
                    if (ValvoNia.Base.CurrentCompany.Multi)
                    {
                        // The menu is cleared and rebuilt on every load, listing each equivalence
                        // company except this one, with its id in Tag. Clearing prevents items
                        // from a previously opened company from piling up.
                        Form.btnMaterialCopyTo.SubItems.Clear();
                        foreach (var item in compNuanceEquiv)
                        {
                            if (Convert.ToInt32(item.CPY_ID) != Convert.ToInt32(companyRow.CPY_ID))
                            {
                                var m = new DevComponents.DotNetBar.ButtonItem();
                                m.Name = item.CPY_NAM.ToString();
                                m.Text = item.CPY_NAM.ToString();
                                m.Tag = item.CPY_ID;
                                m.Click += new EventHandler(MaterialCopyToItem_Click);
                                Form.btnMaterialCopyTo.SubItems.Add(m);
                            }
                        }
                        // With no other company listed, the button stays hidden from
                        // AfterOpenAndNew.
                        if (Form.btnMaterialCopyTo.SubItems.Count > 0)
                        {
                            Form.btnMaterialCopyTo.Visible = true;
                            // The handler is removed before being added, so opening several
                            // companies keeps it attached only once.
                            Form.btnMaterialCopyTo.PopupOpen -= new EventHandler(BtnMaterialCopyTo_PopupOpen);
                            Form.btnMaterialCopyTo.PopupOpen += new EventHandler(BtnMaterialCopyTo_PopupOpen);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same steps as LoadMaterialUpgrade for profiles, using EquivProfile and
        /// GetCompanyWithEquivalenceProfile; the editor also receives the full material table
        /// alongside the profiles.
        /// </summary>
        private void LoadProfileUpgrade()
        {
            Form.tiProfileUpgrade.Visible = Core.Base.Param.EquivProfile;
            NormeLin.Base.Company.Company_Table compUpgEquiv = NormeLin.Base.Company.Company_Factory.GetCompanyWithEquivalenceProfile();
            if (ValvoNia.Base.CurrentCompany.Multi)
            {
                Form.tiProfileUpgrade.Visible = compUpgEquiv.FindPrimaryKey(Convert.ToInt32(companyRow.CPY_ID)) != null;
            }
            if (Form.tiProfileUpgrade.Visible)
            {
                profileEquivalenceTable = NormeLin.Base.Equivalence.Equivalence_Factory.GetEquivProfileForCompany(Convert.ToInt32(companyRow.CPY_ID));
                if (profileEquivalenceTable != null)
                {
                    SpDatabase.Add(profileEquivalenceTable);
                    Form.profileUpgradeEditor.Type = NormeLin.Base.Equivalence.EquivalenceType.Profile;
                    Form.profileUpgradeEditor.Mode = NormeLin.Base.Equivalence.ExplorerModeEquivalence.Company;
                    Form.profileUpgradeEditor.CompanyTable = companyTable;
                    Form.profileUpgradeEditor.ProfileTable = NormeLin.Base.Profile.Profile_Factory.GetProfileWithEquivalenceUse(Convert.ToInt32(companyRow.CPY_ID), string.Empty);
                    Form.profileUpgradeEditor.MaterialTable = NormeLin.Base.Material.Material_Factory.GetAll().GetTable();
                    Form.profileUpgradeEditor.ID = Convert.ToInt32(companyRow.CPY_ID);
                    Form.profileUpgradeEditor.EquivalenceTable = profileEquivalenceTable;
                    Form.profileUpgradeEditor.LoadEditor();
                    if (ValvoNia.Base.CurrentCompany.Multi)
                    {
                        Form.btnProfileCopyTo.SubItems.Clear();
                        foreach (var item in compUpgEquiv)
                        {
                            if (Convert.ToInt32(item.CPY_ID) != Convert.ToInt32(companyRow.CPY_ID))
                            {
                                var m = new DevComponents.DotNetBar.ButtonItem();
                                m.Name = item.CPY_NAM.ToString();
                                m.Text = item.CPY_NAM.ToString();
                                m.Tag = item.CPY_ID;
                                m.Click += new EventHandler(ProfileCopyToItem_Click);
                                Form.btnProfileCopyTo.SubItems.Add(m);
                            }
                        }
                        if (Form.btnProfileCopyTo.SubItems.Count > 0)
                        {
                            Form.btnProfileCopyTo.Visible = true;
                            // Removing the handler before adding it keeps it attached once, as for
                            // the material button.
                            Form.btnProfileCopyTo.PopupOpen -= new EventHandler(BtnProfileCopyTo_PopupOpen);
                            Form.btnProfileCopyTo.PopupOpen += new EventHandler(BtnProfileCopyTo_PopupOpen);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Filters the schedule box query by company id; callers pass 0 when the id cannot be
        /// converted.
        /// </summary>
        private void SetScheduleQuery(int companyId)
        {
            Form.dbstbSchedule.Requete = NormeLin.Base.Company.Company_Factory.QueryGetByCompany(companyId);
        }
        /// <summary>
        /// With the multi-facilities feature, creation is cancelled once the company count reaches
        /// three times the seat count, and a seat count of zero or less counts as one. For example,
        /// 2 seats allow 6 companies, so creating is refused when 6 already exist. Without the
        /// feature, creation is always cancelled and the message reports a limit of 1.
        /// </summary>
        private void EcCle0_CreateNewData(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int nb;
            Int32 nbLicenceMultiFact = 0;
            if (VelviLor.Manager.HaveAutorisation(Core.Base.Features.MultiFacilities))
            {
                Int32 maxLicenceMultiFact = VelviLor.Manager.GetMaxSeat(Core.Base.Features.MultiFacilities);
                if (maxLicenceMultiFact <= 0)
                {
                    maxLicenceMultiFact = 1;
                }
                nbLicenceMultiFact = maxLicenceMultiFact * 3;
                nb = NormeLin.Base.Company.Company_Factory.GetAll().Count;
                e.Cancel = nb >= nbLicenceMultiFact;
            }
            else
            {
                nbLicenceMultiFact = 1;
                e.Cancel = true;
            }
            if (e.Cancel)
            {
                // The message shows the computed limit in nbLicenceMultiFact, so it matches the
                // count that was checked.
                ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord(bl.bfi(11773)) + bl.bfi(11725) + ValvoNia.Base.Traduction.TradWord(bl.bfi(11721)) + bl.bfi(11326) + nbLicenceMultiFact.ToString() + Environment.NewLine + Environment.NewLine + ValvoNia.Base.Traduction.TradWord(bl.bfi(11443)), "", ValvoNia.Base.Enums.SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            else
            {
                return;
            }
        }
        #endregion
        /// <summary>
        /// Chooses which factory copy method CopyEquivalenceTo calls; the two copy-menu click
        /// handlers pass these values.
        /// </summary>
        private enum EquivalenceKind
        {
            Material = 1,
            Profile = 2,
        }
    }
}
