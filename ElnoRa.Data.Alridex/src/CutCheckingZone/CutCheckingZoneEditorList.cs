/*
 * Hosts a tab strip over a single shared CutCheckingZoneEditor so that cutting zones can be edited
 * once as a default and again per profile category. The default tab keeps its zones in mainConfig,
 * and each category tab keeps its own CuttingZones, so only one editor ever exists. When the
 * selected tab changes, the editor's contents are written back to the old tab and then loaded from
 * the new one. GetOptions and SetOptions turn all tabs to and from a CuttingZoneOptions list in
 * which the default entry has category NULL. While SetOptions runs, refreshingOptions stops change
 * events and close prompts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using Jalvavel.Processes.Plm.CutChecking.Config;
using DevComponents.DotNetBar;
using Traduction = ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Alridex.CutCheckingZone
{
    public class CutCheckingZoneEditorList : SpUserControl
    {
        /// <summary>
        /// Zones for the default tab, stored under Profile_Category.NULL. They are current only
        /// after StoreConfigForCurrentTab has run for that tab.
        /// </summary>
        private CuttingZones mainConfig;

        /// <summary>
        /// True only while SetOptions rebuilds the tabs. It stops OptionsChanged from being raised
        /// and lets tabs close without asking the user.
        /// </summary>
        private bool refreshingOptions;

        private System.ComponentModel.IContainer components;

        private DevComponents.DotNetBar.PanelEx panelExCutChecking;

        private DevComponents.DotNetBar.SuperTabStrip superTabStrip;

        private DevComponents.DotNetBar.SuperTabItem tabItemDefaultTab;

        private DevComponents.DotNetBar.ButtonItem buttonItemAddZonesConfig;

        private DevComponents.DotNetBar.ButtonItem buttonItemAddTab;

        private CutCheckingZoneEditor cutCheckingZoneEditor;

        /// <summary>
        /// Raised for edits in the embedded editor, for added category tabs and for removed tabs,
        /// but never while refreshingOptions is set.
        /// </summary>
        public event EventHandler OptionsChanged;

        public CutCheckingZoneEditorList()
        {
            InitializeComponent();
            cutCheckingZoneEditor.OptionsChanged += cutCheckingZoneEditor_OptionsChanged;
            superTabStrip.CloseButtonOnTabsVisible = true;
            tabItemDefaultTab.CloseButtonVisible = false;
            // Clearing drops the "Autre" item the designer added, so the menu holds only the beam
            // categories built below.
            buttonItemAddZonesConfig.SubItems.Clear();
            foreach (ProfileType beam in ProfileTypeCollection.GetBeams())
            {
                // Three categories get no menu entry. A configuration for one of them can never
                // become a tab, because AddZonesConfig finds no button for it.
                if (beam.ProfileCategory != Profile_Category.PAIRE && beam.ProfileCategory != Profile_Category.REVETEMENT && beam.ProfileCategory != Profile_Category.PROFIL_BOIS)
                {
                    ButtonItem buttonItem = new ButtonItem();
                    buttonItem.Click += buttonItemAddZonesConfig_Click;
                    buttonItem.Text = beam.Text;
                    buttonItem.Icon = beam.Icon24x20;
                    // The category kept in Tag is later read back to choose the button and to
                    // label the tab's configuration.
                    buttonItem.Tag = beam.ProfileCategory;
                    buttonItemAddZonesConfig.SubItems.Add(buttonItem);
                }
            }
        }

        /// <summary>
        /// Copies the edits for the visible tab out of the editor first, because the editor holds
        /// unsaved changes only for that tab. The "+" ButtonItem is not a SuperTabItem, so it is
        /// skipped. The result lists the default entry (NULL) first, then the category tabs in
        /// strip order.
        /// </summary>
        public CuttingZoneOptions GetOptions()
        {
            StoreConfigForCurrentTab(superTabStrip.SelectedTab as SuperTabItem);
            CuttingZoneOptions cuttingZoneOptions = new CuttingZoneOptions();
            cuttingZoneOptions.ConfigurationList = new List<CuttingZoneConfigItem>();
            foreach (object tabItem in superTabStrip.Tabs)
            {
                SuperTabItem tab = tabItem as SuperTabItem;
                if (tab == null)
                {
                    continue;
                }
                Profile_Category category;
                CuttingZones cuttingZones = StoreTabConfig(tab, out category);
                if (cuttingZones != null)
                {
                    CuttingZoneConfigItem item = new CuttingZoneConfigItem
                    {
                        Zones = cuttingZones,
                        Category = category
                    };
                    cuttingZoneOptions.ConfigurationList.Add(item);
                }
            }
            return cuttingZoneOptions;
        }

        /// <summary>
        /// A null options value, or a null list, is treated as empty, which gives a blank default
        /// config and no category tabs.
        /// </summary>
        public void SetOptions(CuttingZoneOptions options)
        {
            refreshingOptions = true;
            try
            {
                if (options == null)
                {
                    options = new CuttingZoneOptions();
                }
                if (options.ConfigurationList == null)
                {
                    options.ConfigurationList = new List<CuttingZoneConfigItem>();
                }
                mainConfig = options.FindConfig(Profile_Category.NULL);
                if (mainConfig == null)
                {
                    mainConfig = new CuttingZones();
                }
                // Collects the category tabs into a separate list before closing them, because
                // each Close removes a tab from superTabStrip.Tabs and would break an enumeration
                // over it.
                List<CuttingZoneEditorTab> list = new List<CuttingZoneEditorTab>();
                foreach (object tab in superTabStrip.Tabs)
                {
                    CuttingZoneEditorTab cuttingZoneEditorTab = tab as CuttingZoneEditorTab;
                    if (cuttingZoneEditorTab != null)
                    {
                        list.Add(cuttingZoneEditorTab);
                    }
                }
                foreach (CuttingZoneEditorTab item in list)
                {
                    // Closing raises TabItemClose while refreshingOptions is true, so no prompt
                    // appears and each category's menu button becomes available again.
                    item.Close();
                }
                foreach (CuttingZoneConfigItem configuration in options.ConfigurationList)
                {
                    // If a category is listed twice, the second AddZonesConfig call finds its
                    // button already hidden and adds nothing.
                    if (configuration.Category != Profile_Category.NULL)
                    {
                        AddZonesConfig(configuration.Category, configuration.Zones);
                    }
                }
            }
            finally
            {
                refreshingOptions = false;
                // The editor is loaded only here, after the flag is cleared, because
                // SelectedTabChanged does nothing while tabs are rebuilt.
                RefreshConfigForCurrentTab(superTabStrip.SelectedTab as SuperTabItem);
            }
        }

        protected virtual void OnOptionsChanged()
        {
            if (this.OptionsChanged != null)
            {
                this.OptionsChanged(this, new EventArgs());
            }
        }

        private void buttonItemAddZonesConfig_Click(object sender, EventArgs e)
        {
            ButtonItem button = sender as ButtonItem;
            if (button != null)
            {
                AddZonesConfig(button);
            }
        }

        /// <summary>
        /// Maps a category to its menu button by comparing each subitem's Tag. No match adds
        /// nothing.
        /// </summary>
        private void AddZonesConfig(Profile_Category category, CuttingZones cuttingZone = null)
        {
            foreach (ButtonItem subItem in buttonItemAddZonesConfig.SubItems)
            {
                if ((Profile_Category)subItem.Tag == category)
                {
                    AddZonesConfig(subItem, cuttingZone);
                }
            }
        }

        /// <summary>
        /// Adds at most one tab per category, because the button is hidden and disabled once its
        /// tab exists. The tab's Tag points back to the button, so closing the tab can restore it
        /// and StoreTabConfig can read the category.
        /// </summary>
        private void AddZonesConfig(ButtonItem button, CuttingZones cuttingZone = null)
        {
            if (cuttingZone == null)
            {
                cuttingZone = new CuttingZones();
            }
            if (button.Tag is Profile_Category && button.Visible)
            {
                CuttingZoneEditorTab cuttingZoneEditorTab = new CuttingZoneEditorTab(cuttingZone);
                cuttingZoneEditorTab.GlobalItem = false;
                cuttingZoneEditorTab.Name = "cuttingZoneEditorTab";
                cuttingZoneEditorTab.Tooltip = button.Text;
                cuttingZoneEditorTab.Icon = button.Icon;
                cuttingZoneEditorTab.TabColor.Default.MouseOver.CloseMarker = Color.Black;
                cuttingZoneEditorTab.TabColor.Default.Normal.CloseMarker = Color.Black;
                cuttingZoneEditorTab.TabColor.Default.Selected.CloseMarker = Color.Black;
                cuttingZoneEditorTab.TabColor.Default.SelectedMouseOver.CloseMarker = Color.Black;
                // Width is fixed at 50 so that only the icon shows, and the height matches the
                // default tab.
                cuttingZoneEditorTab.FixedTabSize = new Size(50, tabItemDefaultTab.Size.Height);
                cuttingZoneEditorTab.CloseButtonVisible = true;
                cuttingZoneEditorTab.Tag = button;
                // Inserts before the last tab, which is the "+" menu button, so the button stays
                // at the end of the strip.
                superTabStrip.Tabs.Insert(superTabStrip.Tabs.Count - 1, cuttingZoneEditorTab);
                button.Visible = false;
                button.Enabled = false;
                if (!refreshingOptions)
                {
                    OnOptionsChanged();
                }
            }
        }

        private void cutCheckingZoneEditor_OptionsChanged(object sender, EventArgs e)
        {
            if (!refreshingOptions)
            {
                OnOptionsChanged();
            }
        }

        private void superTabStrip_TabItemClose(object sender, SuperTabStripTabItemCloseEventArgs e)
        {
            // Only category tabs carry a ButtonItem in Tag. The default tab has no close button,
            // so it never gets here.
            ButtonItem button = e.Tab.Tag as ButtonItem;
            if (button != null)
            {
                // The user confirms with OK. The message includes a character cast from the
                // category's numeric value. Cancel keeps the tab, and OK puts the category back in
                // the "+" menu.
                if (!refreshingOptions && MessageBox.Show(Traduction.TradWord("Fermeture de l'onglet") + string.Format("\n\nLaisser vous ouvert pour en les profil {0}", (char)(int)(Profile_Category)button.Tag), Traduction.TradWord("Confirmation"), SP_Message_Image.Question, System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK)
                {
                    e.Cancel = true;
                }
                else
                {
                    button.Enabled = true;
                    button.Visible = true;
                }
            }
        }

        private void superTabStrip_TabRemoved(object sender, SuperTabStripTabRemovedEventArgs e)
        {
            if (!refreshingOptions)
            {
                OnOptionsChanged();
            }
        }

        /// <summary>
        /// Saves the editor into the tab being left, then loads the tab being entered. This order
        /// keeps edits from being lost when tabs are switched.
        /// </summary>
        private void superTabStrip_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            if (!refreshingOptions)
            {
                if (e.OldValue is SuperTabItem)
                {
                    StoreConfigForCurrentTab((SuperTabItem)e.OldValue);
                }
                if (e.NewValue is SuperTabItem)
                {
                    RefreshConfigForCurrentTab((SuperTabItem)e.NewValue);
                }
            }
        }

        private CuttingZones GetConfigForTab(SuperTabItem tab)
        {
            Profile_Category b;
            return StoreTabConfig(tab, out b);
        }

        /// <summary>
        /// Only reads. A category tab returns its own zones and category, the default tab returns
        /// mainConfig with NULL, and a null tab returns null with NULL.
        /// </summary>
        private CuttingZones StoreTabConfig(SuperTabItem tab, out Profile_Category category)
        {
            category = Profile_Category.NULL;
            CuttingZones result = null;
            if (tab is CuttingZoneEditorTab)
            {
                result = ((CuttingZoneEditorTab)tab).CuttingZones;
                // Relies on every CuttingZoneEditorTab having its ButtonItem in Tag, which
                // AddZonesConfig sets.
                category = (Profile_Category)((ButtonItem)tab.Tag).Tag;
            }
            else if (tab != null)
            {
                result = mainConfig;
            }
            return result;
        }

        /// <summary>
        /// A null tab sends null to the editor's SetOptions.
        /// </summary>
        private void RefreshConfigForCurrentTab(SuperTabItem tab)
        {
            CuttingZones configForTab = GetConfigForTab(tab);
            cutCheckingZoneEditor.SetOptions(configForTab);
        }

        /// <summary>
        /// Replaces the tab's stored zones, or mainConfig, with whatever the editor returns now.
        /// </summary>
        private void StoreConfigForCurrentTab(SuperTabItem tab)
        {
            if (tab is CuttingZoneEditorTab)
            {
                ((CuttingZoneEditorTab)tab).CuttingZones = cutCheckingZoneEditor.GetOptions();
            }
            else if (tab != null)
            {
                mainConfig = cutCheckingZoneEditor.GetOptions();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order set for superTabStrip.Tabs (default tab, then the "+" button) is what the
        /// insert at Count - 1 depends on. ReorderTabsEnabled = false keeps the "+" button last.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CutCheckingZoneEditorList));
            this.superTabStrip = new DevComponents.DotNetBar.SuperTabStrip();
            this.tabItemDefaultTab = new DevComponents.DotNetBar.SuperTabItem();
            this.buttonItemAddZonesConfig = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItemAddTab = new DevComponents.DotNetBar.ButtonItem();
            DevComponents.DotNetBar.Rendering.SuperTabItemColorTable superTabItemColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabColorStates superTabColorStates1 = new DevComponents.DotNetBar.Rendering.SuperTabColorStates();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable1 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable2 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable3 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable superTabItemStateColorTable4 = new DevComponents.DotNetBar.Rendering.SuperTabItemStateColorTable();
            this.panelExCutChecking = new DevComponents.DotNetBar.PanelEx();
            this.cutCheckingZoneEditor = new ElnoRa.Data.Alridex.CutCheckingZone.CutCheckingZoneEditor();
            this.panelExCutChecking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabStrip)).BeginInit();
            this.SuspendLayout();
            // superTabStrip
            this.superTabStrip.AutoSelectAttachedControl = false;
            this.superTabStrip.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.superTabStrip.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.superTabStrip.ContainerControlProcessDialogKey = true;
            this.superTabStrip.ControlBox.CloseBox.Name = "";
            this.superTabStrip.ControlBox.MenuBox.Name = "";
            this.superTabStrip.ControlBox.Name = "";
            this.superTabStrip.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabStrip.ControlBox.MenuBox,
            this.superTabStrip.ControlBox.CloseBox});
            this.superTabStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.superTabStrip.ForeColor = System.Drawing.Color.Black;
            this.superTabStrip.Location = new System.Drawing.Point(0, 0);
            this.superTabStrip.Name = "superTabStrip";
            this.superTabStrip.ReorderTabsEnabled = false;
            this.superTabStrip.SelectedTabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold);
            this.superTabStrip.SelectedTabIndex = 0;
            this.superTabStrip.Size = new System.Drawing.Size(703, 28);
            this.superTabStrip.TabCloseButtonHot = ((System.Drawing.Image)(componentResourceManager.GetObject("superTabStrip.TabCloseButtonHot")));
            this.superTabStrip.TabCloseButtonPressed = ((System.Drawing.Image)(componentResourceManager.GetObject("superTabStrip.TabCloseButtonPressed")));
            this.superTabStrip.TabFont = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.superTabStrip.TabIndex = 0;
            this.superTabStrip.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabItemDefaultTab,
            this.buttonItemAddZonesConfig});
            this.superTabStrip.Text = "superTabStrip";
            this.superTabStrip.TabItemClose += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripTabItemCloseEventArgs>(this.superTabStrip_TabItemClose);
            this.superTabStrip.TabRemoved += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripTabRemovedEventArgs>(this.superTabStrip_TabRemoved);
            this.superTabStrip.SelectedTabChanged += new System.EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(this.superTabStrip_SelectedTabChanged);
            // tabItemDefaultTab
            superTabItemStateColorTable1.CloseMarker = Color.Black;
            superTabColorStates1.MouseOver = superTabItemStateColorTable1;
            superTabItemStateColorTable2.CloseMarker = Color.Black;
            superTabColorStates1.Normal = superTabItemStateColorTable2;
            superTabItemStateColorTable3.CloseMarker = Color.Black;
            superTabColorStates1.Selected = superTabItemStateColorTable3;
            superTabItemStateColorTable4.CloseMarker = Color.Black;
            superTabColorStates1.SelectedMouseOver = superTabItemStateColorTable4;
            superTabItemColorTable1.Default = superTabColorStates1;
            this.tabItemDefaultTab.GlobalItem = false;
            this.tabItemDefaultTab.Name = "tabItemDefaultTab";
            this.tabItemDefaultTab.TabColor = superTabItemColorTable1;
            this.tabItemDefaultTab.Text = "Défault";
            // buttonItemAddZonesConfig
            this.buttonItemAddZonesConfig.AutoExpandOnClick = true;
            this.buttonItemAddZonesConfig.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("buttonItemAddZonesConfig.Icon")));
            this.buttonItemAddZonesConfig.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItemAddZonesConfig.Name = "buttonItemAddZonesConfig";
            this.buttonItemAddZonesConfig.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAddTab});
            this.buttonItemAddZonesConfig.Text = "+";
            // buttonItemAddTab
            this.buttonItemAddTab.Icon = ((System.Drawing.Icon)(componentResourceManager.GetObject("buttonItemAddTab.Icon")));
            this.buttonItemAddTab.Name = "buttonItemAddTab";
            this.buttonItemAddTab.Text = "Autre";
            // panelExCutChecking
            this.panelExCutChecking.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelExCutChecking.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelExCutChecking.Controls.Add(this.cutCheckingZoneEditor);
            this.panelExCutChecking.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelExCutChecking.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExCutChecking.Location = new System.Drawing.Point(0, 28);
            this.panelExCutChecking.Name = "panelExCutChecking";
            this.panelExCutChecking.Padding = new System.Windows.Forms.Padding(20);
            this.panelExCutChecking.Size = new System.Drawing.Size(703, 418);
            this.panelExCutChecking.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelExCutChecking.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelExCutChecking.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelExCutChecking.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelExCutChecking.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelExCutChecking.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelExCutChecking.Style.GradientAngle = 90;
            this.panelExCutChecking.TabIndex = 0;
            // cutCheckingZoneEditor
            this.cutCheckingZoneEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cutCheckingZoneEditor.Location = new System.Drawing.Point(20, 20);
            this.cutCheckingZoneEditor.Name = "cutCheckingZoneEditor";
            this.cutCheckingZoneEditor.Size = new System.Drawing.Size(663, 378);
            this.cutCheckingZoneEditor.TabIndex = 5;
            // CutCheckingZoneEditorList
            this.Controls.Add(this.panelExCutChecking);
            this.Controls.Add(this.superTabStrip);
            this.Name = "CutCheckingZoneEditorList";
            this.Size = new System.Drawing.Size(703, 446);
            this.panelExCutChecking.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabStrip)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// A tab that carries its own CuttingZones. Edits reach it only through
        /// StoreConfigForCurrentTab.
        /// </summary>
        private class CuttingZoneEditorTab : SuperTabItem
        {
            private CuttingZones cuttingZones;

            public CuttingZones CuttingZones
            {
                get
                {
                    return cuttingZones;
                }
                set
                {
                    cuttingZones = value;
                }
            }

            public CuttingZoneEditorTab(CuttingZones cuttingZones)
            {
                CuttingZones = cuttingZones;
            }
        }
    }
}
