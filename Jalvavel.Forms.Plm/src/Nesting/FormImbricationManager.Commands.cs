/*
 * Restores and saves the nesting manager's window layout and user choices through the
 * configuration store, and builds the 2D preview control. loadLayout suspends the bar manager's
 * layout, applies the stored docking definition, creates the preview and tree dock panels, fills
 * them with their controls and calls aabr, then resumes layout. After that it sets the usage
 * filter buttons, level tab, state filter selector and stock button from stored values. saveLayout
 * writes matching keys inside one mass update, with the docking definition written last.
 * create2DPreview builds the preview control once and reuses it until destroy2DPreview saves its
 * options and disposes it.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Variables;
using NormeLin.Base;
using NormeLin.Base.Enums;
using Jalvavel.Forms.Plm.Plan;
using Jalvavel.Forms.Plm.Ship;
using Jalvavel.Pni.Base;
using static Jalvavel.Processes.Base.Files;
using System;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager
    {
        /// <summary>
        /// Bar manager layout stays suspended across the four docking steps, which run in
        /// dependency order: the stored definition is applied before the panels are created, and
        /// the panels must exist before injectPanels assigns their controls.
        /// </summary>
        private void loadLayout()
        {
            GetBarManager().ParentForm.SuspendLayout();
            GetBarManager().SuspendLayout = true;

            loadBarDefinition();
            createMainDockPanels();
            injectPanels();
            aabr();

            GetBarManager().SuspendLayout = false;
            GetBarManager().ParentForm.ResumeLayout();

            // The "any" key is read with a default of -1 only to tell whether the filter keys were
            // ever stored; while it is absent, the filter buttons keep their designer states and
            // selectedButton is not assigned.
            if (ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("NestingManager_UsageFilter_any", true).ToInt32(-1) != -1)
            {
                Form.btnAnyFilter.Checked = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("NestingManager_UsageFilter_any", true).ToInt32(0) == 1;
                Form.btnProfileFilter.Checked = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("NestingManager_UsageFilter_prof", true).ToInt32(0) == 1;
                Form.btnProjectFilter.Checked = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("NestingManager_UsageFilter_proj", true).ToInt32(0) == 1;
                Form.btnCustomerFilter.Checked = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("NestingManager_UsageFilter_cust", true).ToInt32(0) == 1;
                Form.btnStatusFilter.Checked = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("NestingManager_UsageFilter_stat", true).ToInt32(0) == 1;

                // selectedButton takes the first checked button in the order any, profile, project, customer,
                // status. If none is checked, it falls through to the status button.
                selectedButton = Form.btnAnyFilter.Checked ? Form.btnAnyFilter : Form.btnProfileFilter.Checked ? Form.btnProfileFilter : Form.btnProjectFilter.Checked ? Form.btnProjectFilter : Form.btnCustomerFilter.Checked ? Form.btnCustomerFilter : Form.btnStatusFilter;
            }

            // isLocked is held true while the stored selections are written back to the controls, and
            // is cleared before SelectLevelNav(true) runs.
            isLocked = true;

            // The additional-information button is restored only when KeepFabjobManagerConfig is
            // set. It is checked only when the stored value, trimmed, equals "Customer", and a
            // missing or empty value leaves it unchecked.
            if (ValvoNia.Base.Variables.LocalSettings.GlobalOptions.KeepFabjobManagerConfig)
            {
                var memberDefaultSelection = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("FabjobManager/MemberDynamicColumn", true);
                Form.btnAdditionalsInformations.Checked = !string.IsNullOrEmpty(memberDefaultSelection) && memberDefaultSelection.Trim() == "Customer";
            }

            // The level tab is shown only when a specific filter is active. Its icon, text, mefFilter
            // and filter tab follow the first of profile, project, customer or status that is
            // checked.
            if (!Form.btnAnyFilter.Checked)
            {
                Form.btnLevelFilter.Visible = true;
                Form.spTabStrip1.SelectedTab = Form.btnLevelFilter;

                if (Form.btnProfileFilter.Checked)
                {
                    Form.btnLevelFilter.Icon = Jalvavel.Forms.Plm.Nesting.Resources.DATA_Profiles;
                    Form.btnLevelFilter.LevelText = "Filtre Profilé";
                    mefFilter = TvMefFilter.ProfileFilter;
                    Form.tsFilter.SelectedTab = Form.tiProfileFilter;
                }
                else if (Form.btnProjectFilter.Checked)
                {
                    Form.btnLevelFilter.Icon = Jalvavel.Forms.Plm.Nesting.Resources.LISTS_TABS_Project;
                    Form.btnLevelFilter.LevelText = "Filtre Projet";
                    mefFilter = TvMefFilter.ProjectFilter;
                    Form.tsFilter.SelectedTab = Form.tiProjectFilter;
                }
                else if (Form.btnCustomerFilter.Checked)
                {
                    Form.btnLevelFilter.Icon = Jalvavel.Forms.Plm.Nesting.Resources.customer;
                    Form.btnLevelFilter.LevelText = "Filtre Client";
                    mefFilter = TvMefFilter.CustomerFilter;
                    Form.tsFilter.SelectedTab = Form.tiCustomerFilter;
                }
                else if (Form.btnStatusFilter.Checked)
                {
                    Form.btnLevelFilter.Icon = Jalvavel.Forms.Plm.Nesting.Resources.Status;
                    Form.btnLevelFilter.LevelText = "Filtre Status";
                    mefFilter = TvMefFilter.StatusFilter;
                    Form.tsFilter.SelectedTab = Form.tiStatusFilter;
                }
            }



            // With DrawingStatus false, the stored text is parsed as an int and cast to
            // MefArchiveStatusFilter, so "3" selects the member whose value is 3. A missing or
            // non-numeric value selects None.
            int lastFilter = -1;
            if (Param.DrawingStatus==false)
            {
                var lastSelection = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("MefManager/MefArchiveStatusFilter", true);

                if (!string.IsNullOrEmpty(lastSelection) && int.TryParse(lastSelection, out lastFilter))
                {
                    Form.mefStateFilterSelector.Value = (MefArchiveStatusFilter)lastFilter;
                }
                else
                {
                    Form.mefStateFilterSelector.Value = MefArchiveStatusFilter.None;
                }

                // mefExplorer must receive the same state the selector shows, so this is assigned after
                // both branches above have set the selector.
                mefExplorer.MefArchiveStateFilter = Form.mefStateFilterSelector.Value;
            }
            else
            {
                // Otherwise the fabjob state selector reloads the selection saved under the same
                // key prefix that saveLayout passes to SaveLastSelectionUser.
                Form.fabjobStateFilterSelector.SetSelectedValues(Form.fabjobStateFilterSelector.GetLastSelectionUser("FabjobManager/FabjobManager/"));    
            }

            isLocked = false;
            // SelectLevelNav(true) runs only after the filter tab, mefFilter and the state
            // selector hold their restored values.
            SelectLevelNav(true);


            bool isStock = false;
            // saveLayout stores this key with bool.ToString ("True"/"False"), which bool.TryParse
            // reads back case-insensitively. A missing or unparsable value leaves the stock button
            // unchecked.
            var LastStockselection = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("FabjobManager/IsStock", true);
            if (!string.IsNullOrEmpty(LastStockselection) && bool.TryParse(LastStockselection, out isStock))
            {
                Form.btnStock.Checked = isStock;
            }
            else
            {
                Form.btnStock.Checked = false;
            }
        }

        private void saveLayout()
        {
            // Every write below sits inside one mass update that EndMassUpdate closes at the end
            // of the method.
            ValvoNia.Base.Configuration.SpConfiguration.BeginMassUpdate(true);

            // Panel sizes go under keys ending in "W", separate from the panel ids "dockPreview"
            // and "dockTree". createMainDockPanels reads them back only for panels that were
            // reloaded.
            saveDockPanelSize("dockPreviewW", mainDockPanel.Size);
            saveDockPanelSize("dockTreeW", secondaryDockPanel.Size);

            if (Param.DrawingStatus==false)
            {
                // The archive filter is stored as the enum's integer value, which is the form
                // loadLayout parses with int.TryParse.
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("MefManager/MefArchiveStatusFilter", ((int)Form.mefStateFilterSelector.Value).ToString(), true);
            }
            else
            {
                Form.fabjobStateFilterSelector.SaveLastSelectionUser("FabjobManager/FabjobManager/");
            }

            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("NestingManager_UsageFilter_any", Form.btnAnyFilter.Checked ? "TRUE" : "FALSE", true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("NestingManager_UsageFilter_prof", Form.btnProfileFilter.Checked ? "TRUE" : "FALSE", true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("NestingManager_UsageFilter_proj", Form.btnProjectFilter.Checked ? "TRUE" : "FALSE", true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("NestingManager_UsageFilter_cust", Form.btnCustomerFilter.Checked ? "TRUE" : "FALSE", true);
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("NestingManager_UsageFilter_stat", Form.btnStatusFilter.Checked ? "TRUE" : "FALSE", true);

            if (ValvoNia.Base.Variables.LocalSettings.GlobalOptions.KeepFabjobManagerConfig)
            {
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("FabjobManager/MemberDynamicColumn", Form.btnAdditionalsInformations.Checked.ToString(), true);
            }
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("FabjobManager/IsStock", Form.btnStock.Checked.ToString(), true);

            // The docking definition is written after aabs, so it captures the bar state as it
            // stands at that point.
            aabs();
            saveBarDefinition();

            ValvoNia.Base.Configuration.SpConfiguration.EndMassUpdate();
        }

        #region docking tools

        /// <summary>
        /// Nothing is applied when there is no bar manager or no stored definition. An exception
        /// raised while assigning the definition is swallowed, so the bars keep their current
        /// arrangement.
        /// </summary>
        private void loadBarDefinition()
        {
            if (GetBarManager() != null)
            {
                var definition = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute("NestingManager_DockingDefinition", true);
                if (!string.IsNullOrEmpty(definition))
                {
                    try
                    {
                        GetBarManager().Definition = definition;
                    }
                    catch { }
                }
            }
        }

        private void saveBarDefinition()
        {
            if (GetBarManager() != null)
            {
                ValvoNia.Base.Configuration.SpConfiguration.SetAttribute("NestingManager_DockingDefinition", GetBarManager().Definition, true);
            }
        }

        private void createMainDockPanels()
        {

            // The preview panel prefers the right side with horizontal orientation. On a reload it
            // takes its stored visibility and size. Otherwise it may dock only at the bottom and
            // is placed there.
            mainDockPanel = new ElnoRa.DockPanel(GetBarManager(), "dockPreview", Traduction.TradWord("Aperçu"));
            mainDockPanel.Initialize((int)ElnoRa.DockPreference.RightPreferred, eOrientation.Horizontal);

            if (mainDockPanel.HasBeenReloaded)
            {
                Form.btnShowPreview.Checked = mainDockPanel.DockItem.Visible;
                mainDockPanel.SetDockPanelSize(loadDockPanelSize("dockPreviewW"));
            }
            else
            {
                mainDockPanel.CanDockLeft = false;
                mainDockPanel.CanDockTop = false;
                mainDockPanel.CanDockBottom = true;
                mainDockPanel.CanDockRight = false;
                mainDockPanel.DockBottom(null);
            }

            // The tree panel prefers the left side with vertical orientation. On a reload it takes
            // its stored visibility and size. Otherwise it may dock left or right and is placed on
            // the left.
            secondaryDockPanel = new ElnoRa.DockPanel(GetBarManager(), "dockTree", Traduction.TradWord("Arbre"));
            secondaryDockPanel.Initialize((int)ElnoRa.DockPreference.LeftPreferred, eOrientation.Vertical);

            if (secondaryDockPanel.HasBeenReloaded)
            {
                Form.btnShowTree.Checked = secondaryDockPanel.DockItem.Visible;
                secondaryDockPanel.SetDockPanelSize(loadDockPanelSize("dockTreeW"));
            }
            else
            {
                secondaryDockPanel.CanDockLeft = true;
                secondaryDockPanel.CanDockTop = false;
                secondaryDockPanel.CanDockBottom = false;
                secondaryDockPanel.CanDockRight = true;
                secondaryDockPanel.DockLeft(null);
            }
        }

        /// <summary>
        /// The preview control and the explorer replace the panels' contents, and each panel's bar
        /// is then recalculated so it lays out around its new control.
        /// </summary>
        private void injectPanels()
        {
            mainDockPanel.DockItem.Control = create2DPreview();
            secondaryDockPanel.DockItem.Control = GetExplorerNestDorrevik();
            GetBarManager().GetItemBar(mainDockPanel.DockItem).RecalcLayout();
            GetBarManager().GetItemBar(secondaryDockPanel.DockItem).RecalcLayout();
        }

        /// <summary>
        /// The stored text is split on commas and needs exactly two parts. "640, 480" gives 640 by
        /// 480, because Convert.ToInt32 accepts the leading space that saveDockPanelSize writes. A
        /// missing value, a wrong part count or a conversion error returns 0 by 0.
        /// </summary>
        private System.Drawing.Size loadDockPanelSize(string attributeName)
        {
            var  retour = new System.Drawing.Size(0, 0);
            int w, h;
            var size = ValvoNia.Base.Configuration.SpConfiguration.GetAttribute(attributeName, true);
            if (!string.IsNullOrEmpty(size))
            {
                var wh = size.Split(',');
                if (wh.Length == 2)
                {
                    try
                    {
                        w = Convert.ToInt32(wh[0]);
                        h = Convert.ToInt32(wh[1]);
                        retour = new System.Drawing.Size(w, h);

                    }
                    catch { }
                }
            }

            return retour;
        }

        private void saveDockPanelSize(string attributeName, System.Drawing.Size size)
        {
            // Writes "width, height" with a comma and a space, for example "640, 480". This is the
            // format loadDockPanelSize expects.
            string toSaveSize = size.Width.ToString() + ", " + size.Height.ToString();
            ValvoNia.Base.Configuration.SpConfiguration.SetAttribute(attributeName, toSaveSize, true);
        }

        #endregion

        #region Preview

        /// <summary>
        /// Everything inside the null check runs only on first creation. Later calls return the
        /// same control unchanged, so representation2DOptions and the viewports are not rebuilt.
        /// </summary>
        private System.Windows.Forms.Control create2DPreview()
        {
            ElnoRa.Graphics.Options.Preview2DOptions previewOptions = null;

            if (previewControl == null)
            {
                previewControl = new PreviewControl();

                // Options load from the same local settings key that destroy2DPreview saves them
                // to.
                previewControl.Options.LoadFromLocalSettings("PreviewControlOptions", true, true, true);

                // When the company has no usable 2D options, representation2DOptions falls back to an Immediat
                // representation.
                previewOptions = ElnoRa.Graphics.Options.Preview2DOptions.Deserialize(CurrentCompany.Preview2DOptions);

                if (previewOptions != null)
                {
                    representation2DOptions = previewOptions.RepresentationOptions;
                }

                // The fallback also applies when the deserialized options exist but carry no
                // representation options.
                if (representation2DOptions == null)
                {
                    representation2DOptions = new ValvoNia.Cad.Graphics.Options.Representation2DOptions(ValvoNia.Base.Enums.RepresentationMode.Immediat);
                }

                previewControl.Initialize();

                previewControl.DoubleClick += aabt;

                // All three managers are registered before any viewport is created that references
                // them.
                previewControl.AddManager(ManagerType.SpPreviewManager);
                previewControl.AddManager(ManagerType.Manager3D);
                previewControl.AddManager(ManagerType.BarNestingPreview);

                previewControl.CreateViewports(ViewportType.AnyInformations, ManagerType.SpPreviewManager, "", DataType.None, "", ""); // attention ordre de création

                // PreviewEyeshot2D chooses between the secondary and main layout for the main
                // component. The same choice is applied to the SpPreviewManager viewport and to
                // the Manager3D viewport.
                if (Param.PreviewEyeshot2D)
                {
                    previewControl.CreateViewports(ViewportType.MainComponentSecondaryLayout, ManagerType.SpPreviewManager, "", DataType.None, "", "");
                }
                else
                {
                    previewControl.CreateViewports(ViewportType.MainComponentMainLayout, ManagerType.SpPreviewManager, "", DataType.None, "", "");
                }

                if (Param.PreviewEyeshot2D)
                {
                    previewControl.CreateViewports(ViewportType.MainComponentSecondaryLayout, ManagerType.Manager3D, "", DataType.None, "", "");
                }
                else
                {
                    previewControl.CreateViewports(ViewportType.MainComponentMainLayout, ManagerType.Manager3D, "", DataType.None, "", "");
                }

                previewControl.CreateViewports(ViewportType.SecondaryComponentMainLayout, ManagerType.Manager3D, "", DataType.None, "", "");
                previewControl.CreateViewports(ViewportType.CAM2D, ManagerType.BarNestingPreview, "", DataType.None, "", "");
            }

            return previewControl;
        }

        private void destroy2DPreview()
        {
            // The aabt handler is detached and the options are saved before disposal.
            // previewControl is then set to null so the next create2DPreview call builds a new
            // control.
            previewControl.DoubleClick -= aabt;
            previewControl.Options.SaveToLocalSettings("PreviewControlOptions", true, true, true);

            if (previewControl != null)
            {
                previewControl.Dispose();
                previewControl = null;
            }
        }

        #endregion 
       
    }

}
