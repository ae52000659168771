namespace Jalvavel.Forms.Base
{
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using NormeLin;
    using NormeLin.Base.Company;
    using NormeLin.Base.Group_ForUsers;
    using NormeLin.Base.Lock;
    using NormeLin.Base.Module;
    using NormeLin.Base.UserGroup;
    using NormeLin.Base.Users;
    using Jalvavel.Forms.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using System.Windows.Forms;
    using MessageBox = ElnoRa.MessageBox;
    using TradCombos = ValvoNia.Base.TradCombos;

    /// <summary>
    /// Manager of the users form
    /// </summary>
    public partial class FormUsersManager : FormStandardManager<FormUsers>
    {
        /// <summary>
        /// Users table
        /// </summary>
        public Users_Table UsersTable
        {
            get { return this.dsUsersTable; }
            set { this.dsUsersTable = value; }
        }

        /// <summary>
        /// Group for users table
        /// </summary>
        public Group_ForUsers_Table GroupForUsersTable
        {
            get { return this.dsGroupUser; }
            set { this.dsGroupUser = value; }
        }

        /// <summary>
        /// Users table given by the caller
        /// </summary>
        private Users_Table dsUsersTable;

        /// <summary>
        /// Users table being edited
        /// </summary>
        private Users_Table dstblgetByid;

        /// <summary>
        /// Group for user table
        /// </summary>
        private Group_ForUsers_Table dsGroupUser;

        /// <summary>
        /// Group for user query
        /// </summary>
        private Group_ForUsers_Table dsGroupUserQuery;

        /// <summary>
        /// Row of user table
        /// </summary>
        private Users_Row drUser;

        /// <summary>
        /// Company table
        /// </summary>
        private Company_Table dsCompany;

        /// <summary>
        /// User group table
        /// </summary>
        private UserGroup_Table dsUserGroup;

        /// <summary>
        /// The function of the manager
        /// </summary>
        private Function function;

        /// <summary>
        /// List of differents modules inside the application
        ///</summary>
        private TradCombos.StartupModuleTypeCollection cmbTradCollection;

        private List<int> bradavanForDel = new List<int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FormUsersManager"/> class.
        /// </summary>
        public FormUsersManager()
        {
            // Champs Obligatoire
            this.ChampObligatoire(this.Form.tbUsrLog);

            // Lock 
            this.LockStandard = new LockStandard(this.Name, Tools.Properties.Resources.bcz(51));

            this.function = CurrentUser.GetFunctionByType(typeof(FormUserGroupManager));
         }

        private void OnSelectedTabChanged(object sender, DevComponents.DotNetBar.TabStripTabChangedEventArgs e)
        {
        }


        ////-- Events -----------------------------------------------------------

        /// <summary>
        /// Called after the user row is inserted in the database.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnAfterOpenEventForSetAllowedModuleState(object sender, EventArgs e)
        {
            // The linked table was owned by this manager, not passed in, so the new user's id is
            // only known once the user row is inserted; each group link still holds the id it was
            // created with until this loop copies the real one in.
            if (this.dsGroupUser == null)
            {
                // Assign the user id to each group link of the user
                Group_ForUsers_Row groupUser = this.dsGroupUserQuery.GetFirst();
                // GetFirst on an empty table is not relied on; the Count check keeps the loop from
                // running when the user has no group links.
                if (this.dsGroupUserQuery.Count > 0)
                {
                    while (groupUser != null)
                    {
                        groupUser.USR_ID = this.drUser.USR_ID;
                        groupUser = this.dsGroupUserQuery.GetNext();
                    }
                }
            }
        }

        /// <summary>
        /// Called when [user group before row data change].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Data.DataRowChangeEventArgs"/> instance containing the event data.</param>
        private void OnUserGroupBeforeRowDataChange(object sender, System.Data.DataRowChangeEventArgs e)
        {
            base.ModificationRow();
        }

        /// <summary>
        /// Called when [ec cle0 enter].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnEcCle0Enter(object sender, EventArgs e)
        {
            this.Form.ecCle0.ModeRequete = true;
            this.Form.ecCle0.Requete = Users_Factory.TBSTBUserVisibleQuery;
        }

        /// <summary>
        /// Verify if this USR_LOG already exist
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void OnEcCle0CreateDataEvent(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string retour = null;
            e.Cancel = Users_Factory.ExistingUser(this.Form.ecCle0.Text.Trim(), out retour);
            if (e.Cancel)
            {
                MessageBox.Show(Traduction.TradWord(retour), string.Empty, SP_Message_Image.Warning, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fires when user clicks on "reinitialisation of the password"
        /// </summary>
        /// <param name="sender">the object</param>
        /// <param name="e">the event args</param>
        private void OnBtnReinitPwdClick(object sender, EventArgs e)
        {
            this.Form.tbUsrPwd.Enabled = true;
            this.Form.tbUsrPwd.Focus();
            this.drUser.UsrPwd = string.Empty;
        }

        /// <summary>
        /// Called when [save certification].
        /// </summary>
        /// <returns>true if the startup module is authorised for the groups of the user</returns>
        private bool OnSaveAccreditation()
        {

            bool bRetour = true;

            // verifier que les droits n'ont pas changés, si oui on boolean = false
            if (this.drUser != null && this.dsGroupUserQuery != null && this.dsUserGroup != null)
            {
               List<int> bradavanIdGroupAdm = this.dsUserGroup.Where(u => u.UGR_ADM.ToBoolean(false)).Select(u => u.UGR_ID.ToInt32(0)).ToList();

                if (!this.dsGroupUserQuery.Any(g => bradavanIdGroupAdm.Contains(g.UGR_ID.ToInt32(-1))))
                {
                    // The startup module is checked only when the user belongs to no group
                    // flagged UGR_ADM; otherwise the result stays true. Every linked group
                    // id is sent, with -1 for an id that does not convert, and an empty MFC_ID is
                    // sent as -1.
                    bRetour = Module_Factory.IsModuleAuthorised(this.dsGroupUserQuery.Select(d => d.UGR_ID.ToInt32(-1)).ToList(), this.drUser.MFC_ID.ToInt32(-1));
                }
            }
            else
            {
                // With no user row, group links or groups loaded yet, nothing can be checked, so
                // the check passes and the state icon is left as it is.
                return true;
            }

            // Affiche le warning si l'utilisateur n'apas droit il faut lui afficher pour qu'il change le module admin de l'utilisateur en cours
            if (!bRetour)
            {
                // The icon and tooltip always follow the result, so every caller that changes
                // groups or the module calls this method to keep the warning up to date.
                this.Form.pbModuleState.Image = this.Form.ilModuleState.Images[(int)StateImage.Warning];
                this.Form.toolTip1.SetToolTip(this.Form.pbModuleState, Traduction.TradWord(Tools.Properties.Resources.bcz(20)));
            }
            else
            {
                this.Form.pbModuleState.Image = this.Form.ilModuleState.Images[(int)StateImage.OK];
                this.Form.toolTip1.SetToolTip(this.Form.pbModuleState, Traduction.TradWord(Tools.Properties.Resources.bcz(18)));
            }
                          
            return bRetour;
        }

        /// <summary>
        ///  Fires when at least one property of an object in the list changes.
        /// </summary>
        /// <param name="sender">the form</param>
        /// <param name="e">the event arguments</param>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.PropertyDescriptor != null)
            {
                // Only a change of one bound column runs the check again, so edits to the other
                // user fields do not query the module rights.
                if (e.PropertyDescriptor.Name == Tools.Properties.Resources.bcz(24))
                {
                    this.OnSaveAccreditation();
                }
            }
         }

        /// <summary>
        /// Get formated text for a user group item
        /// </summary>
        /// <param name="id">the id of the company</param>
        /// <param name="label">the label</param>
        /// <returns>the formated Text</returns>
        private string GetTextComboBox(int id, string label)
        {
            string text;
            Company_Row comRow;     

            if ((comRow = this.dsCompany.FindPrimaryKey(id)) != null)
            {
                text = comRow.CPY_NAM.ToString().Trim() + Tools.Properties.Resources.bcz(9) + label.Trim();
            }
            else
            {
                text = label.Trim();
            }            

            // The text is cut to at most 40 characters after joining, so a long company name can
            // hide part of the group label.
            return StringFunctions.SP_Substring(text, 0, 40).Trim();
        }

        /// <summary>
        /// Called when [add group user of this user].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnUsrGrpAdd(object sender, EventArgs e)
        {
            //- Afficher la fenêtre de choix des groupes utilisateurs ---
            if (new SP_UserControlForm 
            { 
                UserControlType = typeof(FormUserGroupManager), 
                Function = this.function 
            }.ShowModal() != null)
            {
                //- Recupere les groupes utilisateurs disponibles ---
                if (CurrentCompany.Multi)
                {
                    this.dsUserGroup = UserGroup_Factory.GetAllUserGroupForCurentUser(null);
                }
                else
                {
                    this.dsUserGroup = UserGroup_Factory.GetByIdCompany(CurrentCompany.ID, null);
                }

                //- Re Afficher les différents groupes des listes d'affichages ---
                this.FillLVGroup();
            }
        }

        /// <summary>
        /// Method allowing to fill the listivew of all group of user and the listview of all groups of the user
        /// </summary>
        private void FillLVGroup()
        {
            ListViewItem li = null;

            // we clear all of group
            this.Form.lvGroup.Clear();

            // we clear all assigned groups for the user.
            this.Form.lvGroupForUser.Clear();

            foreach (UserGroup_Row drUserGroup in this.dsUserGroup)
            {
                // For all UserGroup Filling the LVGroup
                li = new ListViewItem();
                li.Text = this.GetTextComboBox(drUserGroup.CPY_ID.ToInt32(-1), drUserGroup.UGR_NAM.ToString());
                li.Tag = drUserGroup;

                //- Si le groupe est liée à l'utilisateur alors je l'affiche dans le LVGroupUser ---
                if (this.dsGroupUserQuery.FindPrimaryKey(this.drUser.USR_ID, drUserGroup.UGR_ID) != null)
                {
                    this.Form.lvGroupForUser.Items.Add(li);
                }
                else
                {
                    this.Form.lvGroup.Items.Add(li);
                }
            }
        }

        /// <summary>
        /// Called when [right button click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnBtnAddGrp(object sender, EventArgs e)
        {
            // Keyboard and drag-and-drop also come through here, so the button's Enabled state
            // acts as the permission check for all of them.
            if (this.Form.btnAddGrp.Enabled)
            {
                int count;
                ListViewItem[] arrListViewItem = this.GetSelectedItem(this.Form.lvGroup);
                ListViewItem li = null;
                UserGroup_Row drUserGroup = null;
                Group_ForUsers_Row drGrpUsr = null;
                for (count = 0; count < arrListViewItem.Length; count++)
                {
                    li = arrListViewItem[count];

                    // Ajoute l'élement dans le nouveau ListView.
                    this.Form.lvGroupForUser.Items.Add(li);

                    // Retire l'élement de l'ancien ListView.
                    this.Form.lvGroup.Items.Remove(li);
                    // The Tag holds the UserGroup_Row that FillLVGroup set, and the link row is
                    // built from it.
                    drUserGroup = (UserGroup_Row)li.Tag;

                    //- Créer la relation Utilisateur - Groupe Utilisateur ---
                    drGrpUsr = new Group_ForUsers_Row(this.dsGroupUserQuery.GetTable());
                    drGrpUsr.USR_ID = this.drUser.USR_ID;
                    drGrpUsr.UGR_ID = drUserGroup.UGR_ID;
                    // The link is only added to the table in memory; it is written when the form
                    // saves, and Cancel undoes it through RejectChanges.
                    this.dsGroupUserQuery.NewRow(drGrpUsr);
                }

                this.OnSaveAccreditation();
            }
        }

        /// <summary>
        /// Called when [left button click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnBtnRemoveGrp(object sender, EventArgs e)
        {
            if (this.Form.btnRemoveGrp.Enabled)
            {
                int count;
                ListViewItem[] arrListViewItem = this.GetSelectedItem(this.Form.lvGroupForUser);
                ListViewItem li = null;
                UserGroup_Row drUserGroup = null;
                Group_ForUsers_Row drGrpUsr = null;
                for (count = 0; count < arrListViewItem.Length; count++)
                {
                    li = arrListViewItem[count];
                    drUserGroup = (UserGroup_Row)li.Tag;
                    // A link that is not found is skipped, but the item still moves back to the
                    // list of available groups.
                    drGrpUsr = this.dsGroupUserQuery.FindPrimaryKey(this.drUser.USR_ID, drUserGroup.UGR_ID);

                    // Suppression des relations Utilisateur - Groupe Utilisateur ---
                    if (drGrpUsr != null)
                    {
                        this.dsGroupUserQuery.Remove(drGrpUsr);
                    }

                    // Retire l'élement du ListView d'utilisateur-groupe.
                    this.Form.lvGroupForUser.Items.Remove(li);

                    // Ajoute l'élement dans le ListView de gauche (groupe).
                    this.Form.lvGroup.Items.Add(li);
                }

                this.OnSaveAccreditation();
            }
        }

        /// <summary>
        /// Called when [left button key down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnLvGroupKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Insert)
            {
                this.OnBtnAddGrp(this.Form.btnAddGrp, new EventArgs());
            }
        }

        /// <summary>
        /// Called when [right button key down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void OnLvGroupForUsersKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                this.OnBtnRemoveGrp(this.Form.btnRemoveGrp, new EventArgs());
            }
        }

        /// <summary>
        /// Called when [left button drag drop].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>        
        private void OnLvGroupForUsersDragDrop(object sender, DragEventArgs e)
        {
            // The drop target is the user's list, so the drag came from the list of available
            // groups and means an add; the sender is not used by the add handler.
            this.OnBtnAddGrp(this, new EventArgs());           
        }

        /// <summary>
        /// Called when [right button drag drop].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void OnLvGroupDragDrop(object sender, DragEventArgs e)
        {
            // The drop target is the list of available groups, so the drag came from the user's
            // list and means a remove.
            this.OnBtnRemoveGrp(sender, e);
        }

        /// <summary>
        /// Called when [left button item drag].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemDragEventArgs"/> instance containing the event data.</param>
        private void OnLvGroupItemDrag(object sender, ItemDragEventArgs e)
        {
            if (this.Form.btnAddGrp.Enabled)
            {
                // The ListView itself is the drag data, so OnLvContainerDragOver can compare it
                // with the target and refuse a drop back onto the same list.
                this.Form.lvGroup.DoDragDrop(this.Form.lvGroup, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Called when [right button item drag].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemDragEventArgs"/> instance containing the event data.</param>
        private void OnLvGroupForUserItemDrag(object sender, ItemDragEventArgs e)
        {
            if (this.Form.btnRemoveGrp.Enabled)
            {
                this.Form.lvGroupForUser.DoDragDrop(this.Form.lvGroupForUser, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Called when [lv container drag over].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void OnLvContainerDragOver(object sender, DragEventArgs e)
        {
            // Dropping is only allowed on the other list view
            if (e.Data.GetData(typeof(ListViewEx)) != sender)
            { e.Effect = DragDropEffects.All; }
            else
            { e.Effect = DragDropEffects.None; }
        }

      #region manager methods
        /// <summary>
        /// Load Event
        /// </summary>
        public override void Load()
        {
            base.Load();

            // combo module traduction
            Dictionary<int, string> dicLabel = Module_Factory.GetLabelTraductionForStartupModule();  

            // filled the cmbStartupModule
            this.cmbTradCollection = TradCombos.StartupModuleTypeCollection.GetAll(dicLabel);

            // The display member has to be set before DoTrad and the data source, so the
            // translated labels are shown once the combo is bound.
            this.Form.cbDefaultModule.DisplayMember = Tools.Properties.Resources.bcz(25);
            ((TradComboList<TradCombos.StartupModuleType>)this.cmbTradCollection).DoTrad();
            this.Form.cbDefaultModule.ValueMember = Tools.Properties.Resources.bcz(12);
            ((ComboBox)this.Form.cbDefaultModule).DataSource = this.cmbTradCollection;
        }

        /// <summary>
        /// Creates the new row in the table
        /// </summary>
        /// <param name="nom">the primary key</param>
        protected override void New(string nom)
        {
            // Users
            if (this.dsUsersTable == null)
            {
                // A lookup with id -1 gives an empty table that has the schema, so the new row can
                // be built from it when no table was passed in.
                this.dstblgetByid = Users_Factory.GetById(-1);
            }
            else
            {
                this.dstblgetByid = this.dsUsersTable;
            }

            this.drUser = new Users_Row(this.dstblgetByid.GetTable());

            // Setting the log
            if (nom != null)
            {
                // The login is cut to the column length, so a longer name typed in the key field
                // still fits the USR_LOG column.
                if (nom.Length > this.dstblgetByid.USR_LOG_LENGTH)
                {
                    nom = nom.Substring(0, this.dstblgetByid.USR_LOG_LENGTH);
                }
            }

            this.drUser.USR_LOG = nom;

            // Stockage de la ligne.
            this.dstblgetByid.NewRow(this.drUser);

            if (this.dsGroupUser == null)
            {
                // As with the users table, -1 gives an empty link table to hold the new user's
                // groups.
                this.dsGroupUserQuery = Group_ForUsers_Factory.GetByUserId(-1);
            }
            else
            {
                this.dsGroupUserQuery = this.dsGroupUser;
            }

            this.DisableBtnDelete = false;

            this.OnSaveAccreditation();

            this.Form.chbUsrAct.Enabled = true;
        }

        /// <summary>
        /// Open user and associated group user rows
        /// </summary>
        /// <param name="key">the primary key</param>
        protected override void Open(string key)
        {
            // Users
            if (this.dsUsersTable == null)
            {
                // The key must be a number; Convert.ToInt32 throws on text that is not an integer.
                this.dstblgetByid = Users_Factory.GetById(System.Convert.ToInt32(key));
                this.drUser = this.dstblgetByid.GetFirst();
            }
            else
            {
                this.dstblgetByid = this.dsUsersTable;
                this.drUser = this.dsUsersTable.FindPrimaryKey(System.Convert.ToInt32(key));
            }

            // Groups of the user
            if (this.dsGroupUser == null)
            {
                this.dsGroupUserQuery = Group_ForUsers_Factory.GetByUserId(System.Convert.ToInt32(key));
            }
            else
            {
                this.dsGroupUserQuery = this.dsGroupUser;
            }

            // The lock uses the user id, so two forms cannot edit the same user at once.
            this.LockStandard.Key = LockKey.Key(this.drUser.USR_ID.ToString());

            //- ne pas pouvoir se dé-desactiver soit-meme ---
            if (this.drUser.USR_ID.ToInt32(-1) == CurrentUser.ID)
            {
                this.Form.chbUsrAct.Enabled = false;

                // Disable the delete 
                this.DisableBtnDelete = true;
            }
            else
            {
                this.DisableBtnDelete = false;
                this.Form.chbUsrAct.Enabled = true;
            }

            this.OnSaveAccreditation();
        }

        /// <summary>
        /// Afters the open and new.
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // Bind the user row with the controls
            this.Form.bsUsersRow.DataSource = this.drUser;

            // Add table in Data Base
            SpDatabase.Add(this.dsGroupUserQuery);
            // Both tables are added so they are saved together; the link rows depend on the user
            // id that is set after the insert.
            SpDatabase.Add(this.dstblgetByid);
            // Any change to a group link marks the form as modified, so the change can be saved
            // even when no user field was edited.
            this.dsGroupUserQuery.DataRowChange += new System.Data.DataRowChangeEventHandler(this.OnUserGroupBeforeRowDataChange);

            // Valeur par default
            this.Form.tbUsrPwd.MaxLength = this.dstblgetByid.USR_PWD_LENGTH;

            this.Form.tbUsrNam.MaxLength = 31;

            this.Form.tbUsrLog.MaxLength = this.dstblgetByid.USR_LOG_LENGTH;

            if (CurrentCompany.Multi)
            {
                this.dsCompany = Company_Factory.GetAllCompanyForCurrentUser();
            }
            else
            {
                this.dsCompany = Company_Factory.GetById(CurrentCompany.ID);
            }

            // The insert event is handled so that group links made for a new user get the id the
            // database gives it.
            this.dstblgetByid.OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(this.OnAfterOpenEventForSetAllowedModuleState);

            this.Form.tbUsrFnm.MaxLength = 31;

            //- Récupère les groupes utilisateurs par companie ---
            if (CurrentCompany.Multi)
            {
                this.dsUserGroup = UserGroup_Factory.GetAllUserGroupForCurentUser();
            }
            else
            {
                this.dsUserGroup = UserGroup_Factory.GetByIdCompany(CurrentCompany.ID);
            }

            // Charge les listes des groupes utilisateurs
            this.FillLVGroup();

            //- Verifie le champs input si user appartient au group ayant tout les droits d'affichage sinon  afficher de problème ---
            this.OnSaveAccreditation();
        }

        /// <summary>
        /// Deletes the row in the database
        /// </summary>
        /// <param name="e"><see cref="CancelEventArgs"/> instance containing the event data.</param>
        protected override void Delete(CancelEventArgs e)
        {
            int i;
            Group_ForUsers_Row drGU_UG = null;
            // Every link row of this user is removed before the user row, so no group link is left
            // pointing at a deleted user.
            DataRow[] drAll = this.dsGroupUserQuery.SelectDataRows(string.Format(Tools.Properties.Resources.bcz(53), this.drUser.USR_ID));

            for (i = 0; i < drAll.Length; i++)
            {
                // getting all this row of group user for this user
                drGU_UG = drAll[i].ToSpRow<Group_ForUsers_Row>();
                if (drGU_UG != null)
                {
                    this.dsGroupUserQuery.Remove(drGU_UG);
                }
            }

            // supprime le user sélectionné.
            this.dstblgetByid.Remove(this.drUser);
        }

        /// <summary>
        /// Gérer l'affichage des objets lors de l'événément OnFormLoad.
        /// </summary>
        protected override void FormVisible()
        {
            this.Form.btnCreGrpUtl.Visible = this.function != null && this.function.bCreation;
            // The current user cannot change their own groups, which also keeps them from removing
            // their own rights; read-only mode turns off both directions.
            this.Form.btnAddGrp.Enabled = this.drUser.USR_ID.ToInt32(-1) != CurrentUser.ID && !this.isReadOnly;
            this.Form.btnRemoveGrp.Enabled = this.drUser.USR_ID.ToInt32(-1) != CurrentUser.ID && !this.isReadOnly;
            // Users linked to a directory account have no local password, so the reset button is
            // shown only for local users that are not being created, and the password box is
            // enabled only for local users being created.
            this.Form.btnReinitPwd.Visible = !this.bEnCreation && this.drUser.USR_AD_GUID.IsNullOrDbNull();
            this.Form.tbUsrPwd.Enabled = this.bEnCreation && this.drUser.USR_AD_GUID.IsNullOrDbNull();
            
            // Starting active domain tab if exists
            if (!this.drUser.USR_AD.IsNullOrDbNull() && !this.drUser.USR_AD_GUID.IsNullOrDbNull())
            {
                // ACTIVE DIRECTORY
                try
                {
                    //establish domain context
                    using (PrincipalContext domainCtx = new PrincipalContext(ContextType.Domain, this.drUser.USR_AD.ToString()))
                    {
                        // find the user account.
                        using (UserPrincipal userAccount = UserPrincipal.FindByIdentity(domainCtx, IdentityType.Guid, this.drUser.USR_AD_GUID.ToString()))
                        {
                            if (userAccount != null)
                            {
                                // AD
                                this.Form.tiDomain.Visible = true;
                                this.Form.tbDomainName.Text = this.drUser.USR_AD.ToString();
                                this.Form.tbDomainUserLogin.Text = userAccount.SamAccountName;
                                this.Form.tbDomainUserName.Text = userAccount.Surname;
                                this.Form.tbDomainUserDescription.Text = userAccount.Description;
                                this.Form.tbDomainUserEmail.Text = userAccount.EmailAddress;
                                this.Form.tbDomainUserFirstName.Text = userAccount.GivenName;
                            }
                            else
                            {
                                this.Form.tiDomain.Visible = false;
                            }
                        }
                    }
                }
                catch
                {
                    // AD
                    this.Form.tiDomain.Visible = false;
                }
            }
            else
            {
                // AD
                this.Form.tiDomain.Visible = false;
            }

            // USer Tab First
            this.Form.tsGeneral.SelectedTab = this.Form.tiGeneral;
            this.Form.tbUsrLog.Focus();
        }

        /// <summary>
        /// Realises the cancel action
        /// </summary>        
        protected override void Cancel()
        {
            //- Retour a zero le group utilisateurs lors du cancel ---
            this.dsGroupUserQuery.RejectChanges();

            // Cancel is turned off while the group lists are reloaded and the password is cleared,
            // then set back on at the end; the row's reset keeps it in step with these changes.
            this.drUser.Cancel = false;
            this.Form.tbUsrPwd.Enabled = false;

            // Recharger la liste des groupes pour cette utilisateur
            this.FillLVGroup();

            // Clear the password text
            this.Form.tbUsrPwd.Text = string.Empty;
            this.drUser.Cancel = true;
        }

        /// <summary>
        /// Realises the cancel new specific actions
        /// </summary>
        protected override void BeforeCancelNew()
        {
            if (this.dsUsersTable != null)
            {
                // A row added to a table given by the caller would stay in that table, so it is
                // taken out again when the new user is cancelled.
                this.dsUsersTable.Remove(this.drUser);
            }

            base.BeforeCancelNew();
        }

        /// <summary>
        /// Befores the save event
        /// </summary>
        /// <param name="e"><see cref="CancelEventArgs"/> instance containing the event data.</param>
        protected override void BeforeSave(CancelEventArgs e)
        {
            base.BeforeSave(e);

            // The name is required to be filled, so the login is used when no name was typed.
            if (this.drUser.USR_NAM.ToString().Trim() == string.Empty)
            {
                this.drUser.USR_NAM = this.drUser.USR_LOG;
            }

            // Verif du moduel
            e.Cancel = !this.OnSaveAccreditation();
        }

        /// <summary>
        /// Actions after the save
        /// </summary>                
        protected override void AfterSave()
        {
            // A new user only gets an id once saved, so the lock key is moved to that id here; the
            // current-user update below does not apply to a new user.
            if (this.bEnCreation)
            {
                // Lock on the key of the new user
                this.LockStandard.Key = LockKey.Key(this.drUser.USR_ID.ToString());
                return;
            }

            //- Si on modifie les propriéte de l'utilisateurs actuels (de l'application)
            if (this.drUser.USR_ID.ToInt32(-1) == CurrentUser.ID)
            {
                CurrentUser.Login = this.drUser.USR_LOG.ToString();
                CurrentUser.Name = this.drUser.USR_FNM.ToString().Trim() + Tools.Properties.Resources.bcz(46) + this.drUser.USR_NAM.ToString().Trim();
                CurrentUser.IsUserMultiCompany = this.drUser.USR_MULTI_CPY.ToString().Trim() == Tools.Properties.Resources.bcz(8);
            }
        }

        /// <summary>
        /// Manage before closing event
        /// </summary>
        protected override void BeforeClose()
        {
            // UNDO les actions sur les View Data.
            base.BeforeClose();

            // The binding is reset to the row type so the controls let go of this row before the
            // handlers are removed.
            this.Form.bsUsersRow.DataSource = typeof(Users_Row);
            this.dsGroupUserQuery.DataRowChange -= new System.Data.DataRowChangeEventHandler(this.OnUserGroupBeforeRowDataChange);
            this.dstblgetByid.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(this.OnAfterOpenEventForSetAllowedModuleState);
        }
        #endregion

        #region events

        /// <summary>
        /// Handle Events
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.lvGroupForUser.ItemDrag += this.OnLvGroupForUserItemDrag;
            this.Form.btnAddGrp.Click += this.OnBtnAddGrp;
            this.Form.lvGroup.ItemDrag += this.OnLvGroupItemDrag;
            this.Form.btnReinitPwd.Click += this.OnBtnReinitPwdClick;
            this.Form.lvGroup.DragDrop += this.OnLvGroupDragDrop;
            this.Form.tsGeneral.SelectedTabChanged += this.OnSelectedTabChanged;

            this.Form.lvGroup.DragOver += this.OnLvContainerDragOver;
            this.Form.lvGroupForUser.DragDrop += this.OnLvGroupForUsersDragDrop;
            this.Form.btnCreGrpUtl.Click += this.OnUsrGrpAdd;
            this.Form.lvGroupForUser.DragOver += this.OnLvContainerDragOver;

            this.Form.bsUsersRow.ListChanged += this.OnListChanged;
            this.Form.ecCle0.Enter += this.OnEcCle0Enter;
            this.Form.lvGroup.KeyDown += this.OnLvGroupKeyDown;
            this.Form.btnRemoveGrp.Click += this.OnBtnRemoveGrp;
            this.Form.lvGroupForUser.KeyDown += this.OnLvGroupForUsersKeyDown;
            this.Form.ecCle0.CreateNewData += this.OnEcCle0CreateDataEvent;
        }

        #endregion

        /// <summary>
        /// Handle Unhandle
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.lvGroup.ItemDrag -= this.OnLvGroupItemDrag;            
            this.Form.lvGroup.DragDrop -= this.OnLvGroupDragDrop;
            this.Form.tsGeneral.SelectedTabChanged -= this.OnSelectedTabChanged;
            this.Form.lvGroup.DragOver -= this.OnLvContainerDragOver;            
            this.Form.lvGroupForUser.DragDrop -= this.OnLvGroupForUsersDragDrop;
            this.Form.btnRemoveGrp.Click -= this.OnBtnRemoveGrp;
            this.Form.ecCle0.CreateNewData -= this.OnEcCle0CreateDataEvent;
            this.Form.btnCreGrpUtl.Click -= this.OnUsrGrpAdd;
            this.Form.lvGroup.KeyDown -= this.OnLvGroupKeyDown;
            this.Form.lvGroupForUser.KeyDown -= this.OnLvGroupForUsersKeyDown;
            this.Form.lvGroupForUser.ItemDrag -= this.OnLvGroupForUserItemDrag;
            this.Form.btnReinitPwd.Click -= this.OnBtnReinitPwdClick;
            this.Form.ecCle0.Enter -= this.OnEcCle0Enter;
            this.Form.lvGroupForUser.DragOver -= this.OnLvContainerDragOver;
            this.Form.btnAddGrp.Click -= this.OnBtnAddGrp;
            this.Form.bsUsersRow.ListChanged -= this.OnListChanged;
        }

        /// <summary>
        /// provides a relationship between collection of item selected and array of item selected
        /// </summary>
        /// <param name="lvSelectedinput">the listView</param>
        /// <returns>the array of selectitem</returns>
        private ListViewItem[] GetSelectedItem(ListView lvSelectedinput)
        {
            int i;

            // The selection is copied into an array because the callers move items between lists,
            // which changes SelectedItems while looping.
            ListViewItem[] listitem = new ListViewItem[lvSelectedinput.SelectedItems.Count];
            for (i = 0; i < lvSelectedinput.SelectedItems.Count; i++)
            {
                listitem[i] = lvSelectedinput.SelectedItems[i];
            }

            return listitem;
        }

        /// <summary>
        /// class representing a module combo
        /// </summary>
        private class ModuleComboItem
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ModuleComboItem" /> class.
            /// </summary>
            public ModuleComboItem()
                : this(ModuleState.ays(54), -1)
            {
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="ModuleComboItem" /> class.
            /// </summary>
            /// <param name="text">The text.</param>
            /// <param name="value">The value.</param>
            public ModuleComboItem(string text, int value)
            {
                this.Text = text;
                this.Value = value;
            }

            /// <summary>
            /// Gets or sets the text.
            /// </summary>
            public string Text { get; set; }

            /// <summary>
            /// Gets or sets the value.
            /// </summary>
            public int Value { get; set; }

            /// <summary>
            /// Gets or sets a value indicating whether this instance have autorisation.
            /// </summary>
            public bool HaveAutorisation { get; set; }

            /// <summary>
            /// Returns a string that represents the current object.
            /// </summary>
            /// <returns>
            /// A string that represents the current object.
            /// </returns>
            public override string ToString()
            {
                return this.Text;
            }
        }
    }
}
