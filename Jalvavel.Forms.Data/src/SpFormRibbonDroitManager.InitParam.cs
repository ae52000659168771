/*
 * Rebuilds the main form's ribbon from the current module's menu table and holds overridable
 * start-up hooks, whose base versions are empty, call the parameter factory, or log and return
 * true. CreateMenu walks the menu rows in order. It opens a hidden tab and panel when the category
 * value changes and a new ribbon bar when the group value changes, then adds the row's button to
 * that bar; a tab becomes visible only once one of its bars holds an item. In multi-company mode,
 * rows that repeat the previous row's module build no controls and instead register functions or
 * widen the user's rights. After the loop the last panel is finished, AssignKeyTips lettering its
 * buttons, and the tab that was selected before the rebuild is reselected by name.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Configuration;
using NormeLin.Base.Module;
using NormeLin.Base.Param;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        protected virtual void InitParam()
        {
            // Loads the general parameters first and then the company table list, in that order.
            Param_Factory.InitParam(true);
            Param_Factory.SetTblCpyList();
        }

        protected virtual void InitParamCompany()
        {
            Param_Factory.InitParamCompany();
        }

        /// <summary>
        /// The base check only writes an info log entry and accepts; overrides can return false to
        /// report a failed company check.
        /// </summary>
        protected virtual bool CheckParamCompany()
        {
            Log.WriteLog(LogEventType.Info, ck.bhx(62396), ck.bhx(62401), "");
            return true;
        }

        protected virtual void ActionMenu()
        {
            // The import button is optional, so refreshing is skipped when it was never created.
            if (ButtonImport != null)
            {
                ButtonImport.Refresh(LinkType.ImportAlm);
                // After refreshing with the import links, the button is hidden when it ended up
                // with no sub-items, so an empty drop-down is never shown.
                ButtonImport.BtnImport.Visible = ButtonImport.BtnImport.SubItems.Count > 0;
            }
        }

        protected virtual void TraiteEvtFunctionSpec(ButtonItem btn, int iFonction)
        {
        }

        protected virtual bool CheckSpecificLibraires()
        {
            Log.WriteLog(LogEventType.Info, ck.bhx(62433), ck.bhx(62457), "");
            return true;
        }

        protected virtual void DefineMessagerieUser(string userName)
        {
        }

        /// <summary>
        /// The base splash-screen steps do nothing and report success; overrides do the real import
        /// or initialisation work.
        /// </summary>
        protected virtual bool PlateOffcutsImport(FormSplashScreen splash, SplashScreenLoadingEventArgs e)
        {
            return true;
        }

        protected virtual bool IniInterfaceImport(FormSplashScreen splash, SplashScreenLoadingEventArgs e)
        {
            return true;
        }

        protected virtual bool InitGapCoefficientProcess(FormSplashScreen splash, SplashScreenLoadingEventArgs e)
        {
            return true;
        }

        protected virtual void CheckFeebackLate()
        {
        }

        protected virtual void CheckActcutRegistry()
        {
        }

        /// <summary>
        /// Rebuilds the whole ribbon from scratch, so it can be called again after a user, company
        /// or rights change.
        /// </summary>
        protected virtual void CreateMenu()
        {
            // The selected tab's name is captured before the items are cleared, because clearing
            // removes the tab object that held the selection.
            string selectedTabName = null;
            if (base.Form.ribbonControl.SelectedRibbonTabItem != null)
            {
                selectedTabName = base.Form.ribbonControl.SelectedRibbonTabItem.Name;
            }
            RibbonTabItem tabItem = null;
            RibbonPanel panel = null;
            RibbonBar bar = null;
            // Tab key tips start at 65, the code of 'A', and rise by one per created tab, giving
            // A, B, C and so on.
            int tabKeyTip = 65;
            // Every collection filled during the rebuild is emptied first, so buttons, disabled
            // items and user functions from the previous menu do not pile up.
            RemoveManagedQuickAccessItems();
            bradavanButtonItem.Clear();
            disabledRibbonItems.Clear();
            CurrentUser.BradavanUserFunction.Clear();
            base.Form.ribbonControl.SuspendLayout();
            // Clearing Controls also removes the ribbon strip, and clearing Items removes the
            // start button, so both are added back before any tab.
            base.Form.ribbonControl.Controls.Clear();
            base.Form.ribbonControl.Items.Clear();
            base.Form.ribbonControl.Items.Add(base.Form.office2007StartButton1);
            base.Form.office2007StartButton1.Style = (eDotNetBarStyle)7;
            base.Form.buttonStyle.Style = (eDotNetBarStyle)7;
            base.Form.ribbonControl.Controls.Add(base.Form.ribbonControl.RibbonStrip);
            int currentCategory = -1;
            int currentGroup = -1;
            int currentModule = -1;
            DataTable menu = Module_Factory.GetMenuCategory(ThisModule);
            for (int i = 0; i < menu.Rows.Count; i++)
            {
                // A row builds ribbon controls unless the company is the multi-company one and the
                // row repeats the module of the last row handled here; those repeated rows fall to
                // the function branches below.
                if (CurrentCompany.ID != Constants.IdMultiSociete || currentModule != Convert.ToInt32(menu.Rows[i][ck.bhx(61513)]))
                {
                    currentModule = Convert.ToInt32(menu.Rows[i][ck.bhx(61513)]);
                    // A category change first finishes the previous panel, dropping an empty last
                    // bar and lettering its buttons, before the new category is authorised.
                    if (currentCategory != Convert.ToInt32(menu.Rows[i][ck.bhx(61567)]))
                    {
                        RemoveEmptyRibbonBar(panel, bar);
                        AssignKeyTips(panel);
                        bool authorized = true;
                        // A null feature column, or one that does not parse as an integer, leaves
                        // the category authorised.
                        if (menu.Rows[i][ck.bhx(61558)] != (object)DBNull.Value)
                        {
                            int featureId;
                            if (int.TryParse(menu.Rows[i][ck.bhx(61558)].ToString().Trim(), out featureId))
                            {
                                authorized = VelviLor.Manager.HaveAutorisation(Features.GetFeatureFromOldID(featureId));
                                if (authorized)
                                {
                                    // Supplies management also needs stock management to be
                                    // enabled for the current company.
                                    if (Features.GetFeatureFromOldID(featureId) == Features.SuppliesManagement)
                                    {
                                        authorized = CurrentCompany.StockManagement;
                                    }
                                }
                            }
                        }
                        if (!authorized)
                        {
                            // currentCategory keeps its old value for a refused category, so each
                            // following row of that category passes the change test again and is
                            // re-checked and skipped the same way.
                            continue;
                        }
                        currentCategory = Convert.ToInt32(menu.Rows[i][ck.bhx(61567)]);
                        currentGroup = -1;
                        tabItem = new RibbonTabItem();
                        panel = new RibbonPanel();
                        tabItem.Tag = authorized;
                        // The tab and panel start hidden and are shown only once a bar of theirs
                        // receives a button, so categories with no buttons never appear.
                        tabItem.Visible = false;
                        panel.Visible = false;
                        base.Form.ribbonControl.Items.Add(tabItem);
                        tabItem.Panel = panel;
                        base.Form.ribbonControl.Controls.Add(panel);
                        tabItem.Checked = true;
                        tabItem.Name = menu.Rows[i][ck.bhx(61571)].ToString().Trim();
                        tabItem.Text = menu.Rows[i][ck.bhx(61571)].ToString().Trim();
                        tabItem.KeyTips = Convert.ToChar(tabKeyTip++).ToString();
                        panel.ColorSchemeStyle = (eDotNetBarStyle)9;
                        panel.Dock = DockStyle.Fill;
                        panel.Location = new Point(0, 57);
                        panel.Name = ck.bhx(61582);
                        panel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
                        panel.Style.Class = "";
                        panel.Style.CornerType = eCornerType.Square;
                        panel.StyleMouseDown.Class = "";
                        panel.StyleMouseDown.CornerType = eCornerType.Square;
                        panel.StyleMouseOver.Class = "";
                        panel.StyleMouseOver.CornerType = eCornerType.Square;
                    }
                    if (currentGroup != Convert.ToInt32(menu.Rows[i][ck.bhx(61608)]))
                    {
                        // A group row needs a panel; before any authorised category exists no bar
                        // is created, and the row's button is skipped by the null check below.
                        if (panel != null)
                        {
                            RemoveEmptyRibbonBar(panel, bar);
                            currentGroup = Convert.ToInt32(menu.Rows[i][ck.bhx(61608)]);
                            bar = new RibbonBar();
                            bar.LicenseKey = ck.bhx(61639);
                            panel.Controls.Add(bar);
                            // Moving each new bar to index 0 puts the newest bar first in the
                            // panel's controls, so the first-created bar ends up at the highest
                            // index.
                            panel.Controls.SetChildIndex(bar, 0);
                            bar.AutoOverflowEnabled = true;
                            bar.BackgroundMouseOverStyle.Class = "";
                            bar.BackgroundMouseOverStyle.CornerType = eCornerType.Square;
                            bar.BackgroundStyle.Class = "";
                            bar.BackgroundStyle.CornerType = eCornerType.Square;
                            bar.ContainerControlProcessDialogKey = true;
                            bar.Dock = DockStyle.Left;
                            // The bar name joins the category and group values, so each category
                            // and group pair yields a distinct name.
                            bar.Name = ck.bhx(61600) + menu.Rows[i][ck.bhx(61567)].ToString().Trim() + ck.bhx(61627) + menu.Rows[i][ck.bhx(61608)].ToString().Trim();
                            bar.Text = string.Empty;
                            bar.Style = (eDotNetBarStyle)9;
                            bar.TabIndex = currentGroup;
                            bar.TitleVisible = false;
                        }
                    }
                    if (bar != null)
                    {
                        // A null value in this column makes a single ribbon button for the row;
                        // any other value hands the row to apq instead.
                        if (menu.Rows[i][ck.bhx(61664)] == (object)DBNull.Value)
                        {
                            CreateRibbonButton(bar, menu.Rows[i], true);
                        }
                        else
                        {
                            apq(bar, menu.Rows[i]);
                        }
                        if (bar.Items.Count > 0)
                        {
                            // Tag holds the authorisation result set when the tab was created.
                            if ((bool)tabItem.Tag)
                            {
                                tabItem.Visible = true;
                                panel.Visible = true;
                            }
                        }
                    }
                }
                else if (Convert.ToInt32(menu.Rows[i][ck.bhx(61688)]) == 1)
                {
                    // Rows flagged 1 become a function object built from the row and are added to
                    // the current user's functions.
                    ElnoRa.Function_Form functionForm = new ElnoRa.Function_Form(menu.Rows[i]);
                    CurrentUser.BradavanUserFunction.Add(functionForm.Function);
                }
                else
                {
                    // The type is resolved by name without throwing when it is not found, and the
                    // empty catch also leaves functionType null on any other resolution error.
                    string typeName = menu.Rows[i][ck.bhx(65286)].ToString().Trim();
                    Type functionType = null;
                    try
                    {
                        functionType = Type.GetType(typeName, false);
                    }
                    catch
                    {
                    }
                    Function function = CurrentUser.GetFunctionByType(functionType);
                    if (function != null)
                    {
                        // Rights are only ever raised: a flag that is already true stays true, and
                        // a row with 1 grants it, so a function ends with the union of all its
                        // rows.
                        if (!function.bCreation)
                        {
                            function.bCreation = Convert.ToInt32(menu.Rows[i][ck.bhx(65306)]) == 1;
                        }
                        if (!function.bDelete)
                        {
                            function.bDelete = Convert.ToInt32(menu.Rows[i][ck.bhx(65298)]) == 1;
                        }
                        if (!function.bModification)
                        {
                            function.bModification = Convert.ToInt32(menu.Rows[i][ck.bhx(65321)]) == 1;
                        }
                    }
                }
            }
            // The loop finishes a panel only when the next category starts, so the last panel is
            // finished here.
            RemoveEmptyRibbonBar(panel, bar);
            AssignKeyTips(panel);
            // Matches the SuspendLayout above, so the ribbon lays out once after all tabs and bars
            // exist.
            base.Form.ribbonControl.ResumeLayout();
            Trad();
            ActionMenu();
            LoadQuickAccessToolbar();
            bool tabSelected = false;
            // The earlier tab is reselected only if a tab with the same name was rebuilt;
            // otherwise the first visible tab is chosen.
            if (selectedTabName != null)
            {
                foreach (BaseItem item in base.Form.ribbonControl.Items)
                {
                    RibbonTabItem ribbonTab = item as RibbonTabItem;
                    if (ribbonTab != null && ribbonTab.Name == selectedTabName)
                    {
                        base.Form.ribbonControl.SelectedRibbonTabItem = ribbonTab;
                        tabSelected = true;
                        break;
                    }
                }
            }
            if (!tabSelected)
            {
                base.Form.ribbonControl.SelectFirstVisibleRibbonTab();
            }
            ClearQuickAccessTooltip();
            Log.WriteLog(LogEventType.Info, ck.bhx(65313), ck.bhx(64938), "");
        }

        /// <summary>
        /// Letters the buttons of one panel from 'A' upwards, restarting at 'A' for each panel.
        /// </summary>
        void AssignKeyTips(RibbonPanel panel)
        {
            int keyTip = 65;
            if (panel != null)
            {
                // Walking the controls backwards visits the bars in the order they were created,
                // since each new bar was inserted at index 0, so lettering follows bar creation
                // order.
                for (int i = panel.Controls.Count - 1;
                    i >= 0;
                    i--)
                {
                    RibbonBar bar = panel.Controls[i] as RibbonBar;
                    if (bar != null)
                    {
                        foreach (BaseItem item in bar.Items)
                        {
                            (item as ButtonItem).KeyTips = Convert.ToChar(keyTip++).ToString();
                        }
                    }
                }
            }
        }
    }
}
