/*
 * Runs a profile-management tree form. The constructor attaches the tree's context menu, stores
 * the two replace processes, and loads the user's function, the linked profile tables and a static
 * set of used profile ids. HandleEvents and UnhandleEvents subscribe and unsubscribe the same
 * sixteen control handlers, so each subscription has a matching removal. FormVisible loads the
 * profile tree. Cancel and OnOpenFormClosed rebuild the tree, expand the matching category node
 * and reselect the profile. Cancel and AfterSave also hide the cleaning progress bar by setting
 * its width back to -1.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Profile;
using Jalvavel.Processes.Base.ReplaceProcess;
using System.Windows.Forms;
using ElnoRa;
using DevComponents.DotNetBar;
using ElnoRa.Graphics;
using ValvoNia.Base.Extensions;
using NormeLin;
using ElnoRa.Data;

namespace Jalvavel.Forms.Base
{
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Module;
    using ValvoNia.Base.Profile;
   

    public partial class FormProfileManagementManager : FormStandardManager<FormProfileManagement>
    {
        private Profile_Table profileTable;
        private IReplaceProfileProcess replaceProfileProcess;
        private IReplaceStockArticleProcess replaceStockArticleProcess;
        private ValvoNia.Base.TradCombos.ProfileTypeCollection profileTypes;
        private Profile_Category selectedCategory;
        private Function function;
        private SP_DataTable linkedProfileTables;
        /// <summary>
        /// Static, so every instance shares one set, and each new manager overwrites it in its
        /// constructor.
        /// </summary>
        private static HashSet<Int32> profileIds;
        private bool IsStockManaged => stockManaged;

        private ProfileDimDescriptionList dimDescriptions;

        /// <summary>
        /// Starts true in the constructor.
        /// </summary>
        private Boolean allowRefresh;
        /// <summary>
        /// Starts as an empty string in the constructor.
        /// </summary>
        private String currentFilter;
        /// <summary>
        /// Fixed once in the constructor: true only when the supplies-management module is present
        /// and Param.StockLinkId is zero or negative.
        /// </summary>
        private readonly bool stockManaged;

        public FormProfileManagementManager(IReplaceProfileProcess replaceProcess, IReplaceStockArticleProcess replaceStockArticleProcess)
        {

            this.allowRefresh = true;
            this.currentFilter = String.Empty;

            // pour savoir si le stock est en service
            stockManaged = ModuleManager.Manager.HaveModule(Features.SuppliesManagement) &&
                 !(Param.StockLinkId > 0);


            // The tree's right-click menu comes from cmbEditProfileList.
            base.Form.tvEditProfile.ContextMenuBar = this.Form.cmbEditProfileList;

            this.replaceProfileProcess = replaceProcess;
            this.replaceStockArticleProcess = replaceStockArticleProcess;


            this.function = CurrentUser.GetFunctionByType(typeof(FormProfileManager));
            this.linkedProfileTables = NormeLin.Base.Profile.Profile_Factory.GetTablesLinkedProfile(null);
            
            // Reassigns the shared static set, so any other open instance now sees these ids too.
            profileIds = GetUsedProfileIds();
            
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            
            this.Form.btnEditProfileListOpenProfile.Click += this.BtnOpenProfile_Click;
            this.Form.tvEditProfile.BeforeNodeRemove += this.TvEditProfile_NodeCollectionChanging;
            this.Form.btnFilter.Click += this.BtnFilter_Click;
            this.Form.btnCollapse.Click += this.CollapseAllButton_Click;
            this.Form.btnEditCategoryListAddProfile.Click += this.BtnAddProfile_Click;
            this.Form.btnEditProfileListPrfAuto.Click += this.BtnEditProfileListPrfAuto_Click;
            this.Form.btnExpand.Click += this.ExpandAllButton_Click;
            this.Form.tvEditProfile.NodeDoubleClick += this.TvEditProfile_NodeClick;
            this.Form.btnEditCategoryListDelInused.Click += this.BtnEditCategoryListDelInused_Click;
            this.Form.btnNew.Click += this.BtnAddProfile_Click;
            this.Form.btnEditProfileListRemoveProfile.Click += this.BtnLoadProfile_Click;
            this.Form.btnDel.Click += this.BtnLoadProfile_Click;
            this.Form.btnCleaning.Click += this.CleanProfilesButton_Click;
            this.Form.tvEditProfile.AfterNodeSelect += this.TvEditProfile_SelectionChanged;
            this.Form.btnReplace.Click += this.BtnReplace_Click;
            this.Form.cmEditProfileListProfileNode.PopupOpen += this.ContextMenu_PopupOpen;
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnEditProfileListOpenProfile.Click -= this.BtnOpenProfile_Click;
            this.Form.tvEditProfile.BeforeNodeRemove -= this.TvEditProfile_NodeCollectionChanging;
            this.Form.cmEditProfileListProfileNode.PopupOpen -= this.ContextMenu_PopupOpen;
            this.Form.btnFilter.Click -= this.BtnFilter_Click;
            this.Form.btnCollapse.Click -= this.CollapseAllButton_Click;
            this.Form.btnEditCategoryListAddProfile.Click -= this.BtnAddProfile_Click;
            this.Form.btnEditProfileListPrfAuto.Click -= this.BtnEditProfileListPrfAuto_Click;
            this.Form.btnExpand.Click -= this.ExpandAllButton_Click;
            this.Form.btnReplace.Click -= this.BtnReplace_Click;
            this.Form.btnDel.Click -= this.BtnLoadProfile_Click;
            this.Form.tvEditProfile.NodeDoubleClick -= this.TvEditProfile_NodeClick;
            this.Form.btnCleaning.Click -= this.CleanProfilesButton_Click;
            this.Form.tvEditProfile.AfterNodeSelect -= this.TvEditProfile_SelectionChanged;
            this.Form.btnEditProfileListRemoveProfile.Click -= this.BtnLoadProfile_Click;
            this.Form.btnEditCategoryListDelInused.Click -= this.BtnEditCategoryListDelInused_Click;
            this.Form.btnNew.Click -= this.BtnAddProfile_Click;
        }
        protected override void FormVisible()
        {
            base.FormVisible();
            // The standard new and delete buttons stay disabled on this form before the tree is
            // filled.
            this.DisableBtnDelete = true;
            this.DisableBtnNew = true;
            this.LoadProfilTreeView();

        }


        protected override void Cancel()
        {
            base.Cancel();
            // Restoring applies only when a removed profile is pending and its PRF_ID converts to
            // a number above zero.
            if (this.profileTable.RemovedItem != null && this.profileTable.RemovedItem.PRF_ID.ToInt32(0) > 0)
            {
                // The row is captured before CancelEdit so the same profile can be found and
                // selected again once ReloadTree has rebuilt the nodes.
                Profile_Row row = this.profileTable.RemovedItem.DataRow.ToSpRow() as Profile_Row;
                this.profileTable.RemovedItem.CancelEdit();
                this.ReloadTree();
                // Only the first top-level node whose category matches the restored profile is
                // expanded, so the reselected node is visible.
                foreach (Node node in this.Form.tvEditProfile.Nodes)
                {
                    if (node.Tag.ToProfileCategory() != this.profileTable.RemovedItem.GetCategory())
                        continue;
                    node.Expand();
                    break;
                }
                this.SelectProfileNode(row);
            }
            // A width of -1 marks the cleaning progress bar as hidden. Any larger width means a
            // cleaning run left it shown, so its width and text are reset.
            if (this.Form.pgbClean.Width > -1)
            {
                this.Form.pgbClean.Width = -1;
                this.Form.pgbClean.Text = String.Empty;
            }
        }

        protected override void OnOpenFormShown(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.OnOpenFormShown(formManager, managedForm);

            // Only a FormProfileManager child receives a key, and only when a profile node is
            // selected, not a category node. The profile name becomes its key.
            if (managedForm is FormProfileManager && this.Form.tvEditProfile.SelectedNode != null && !(this.Form.tvEditProfile.SelectedNode.Tag is Profile_Category))
            {
                Profile_Row row = this.Form.tvEditProfile.SelectedNode.Tag as Profile_Row;
                managedForm.SetCle0(row.PRF_NAM.ToString());
            }
            // Save and cancel are blocked while the child form is open. OnOpenFormClosed clears
            // these flags again.
            base.DisableBtnSave = true;
            base.DisableBtnCancel = true;
        }
        protected override void OnOpenFormClosed(SpFormManager<SpForm> formManager, ManagedForm managedForm)
        {
            base.DisableBtnSave = false;
            base.DisableBtnCancel = false;
            // After the flags are cleared, both buttons start disabled, because nothing has been
            // edited on this form yet.
            base.Enable_BtnSave(false);
            base.Enable_BtnCancel(false);
            // A selected node with a parent is a profile row under a category node.
            if (this.Form.tvEditProfile.SelectedNode?.Parent != null)
            {
                Profile_Category parentCategory = this.Form.tvEditProfile.SelectedNode.Parent.Tag.ToProfileCategory();
                Profile_Row row = (Profile_Row)this.Form.tvEditProfile.SelectedNode.Tag;
                // The child form changed the profile's category, so the tree no longer matches the
                // data. For example, a profile moved from category A to B would still show under
                // A.
                if (parentCategory != row.GetCategory())
                {
                    // The table is dropped from SpDatabase and its ListChanged handler removed
                    // before LoadProfilTreeView runs, so the handler does not stay attached to the
                    // old table.
                    SpDatabase.Remove(this.profileTable);
                    this.profileTable.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.ProfileTable_ListChanged);
                    this.LoadProfilTreeView();
                    foreach (Node node in this.Form.tvEditProfile.Nodes)
                    {
                        if (node.Tag.ToProfileCategory() != row.GetCategory())
                            continue;
                        node.Expand();
                        break;
                    }
                    this.SelectProfileNode(row);
                }
            }
            base.OnOpenFormClosed(formManager, managedForm);

        }
       

       
        protected override void AfterSave()
        {
            base.AfterSave();
            // This is the same progress-bar reset as in Cancel, so a finished save also hides the
            // cleaning bar.
            if (this.Form.pgbClean.Width > -1)
            {
                this.Form.pgbClean.Width = -1;
                this.Form.pgbClean.Text = String.Empty;
            }
        }

    }
}
