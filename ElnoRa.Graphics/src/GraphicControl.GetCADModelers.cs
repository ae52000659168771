/*
 * Collects CAD modelers from the current manager's viewports, tears down managers and dock sites
 * on dispose, and keeps the viewports menu in step with tabs and viewports. Menu items are linked
 * only by name: a tab item is "Mnu_Strip_Tab_" plus the tab's full name, and each viewport item
 * under it adds "_Viewport_" and the viewport name. Duplicate checks and checked-state updates
 * depend on that scheme. A tab's item must exist before UpdateMenuWithNewViewport can add that
 * tab's viewports, because that method does nothing when it finds no tab item.
 */
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using static ValvoNia.UI.Variables;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Graphics {
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents {
        #region Custom Properties
        #region Modeler
        /// <summary>
        /// Gets the CAD modelers.
        /// </summary>
        /// <returns>Returns a List.</returns>
        public List<IGraphicEyeshotCADModeler> GetCADModelers() {
            // Returns null when the current manager is not a GraphicManager or no viewport list
            // comes back. Returns an empty list when there are viewports but none holds an Eyeshot
            // CAD modeler. Callers must handle both results.
            if (GetCurrentManager() is GraphicManager manager) {
                // Passes the 2D and 3D display flags combined in one request.
                List<IGraphicViewport> viewports = manager.GetViewportsByDisplayType(DisplayType.Display2D | DisplayType.Display3D);

                if (viewports != null) {
                    List<IGraphicEyeshotCADModeler> modelers = new List<IGraphicEyeshotCADModeler>();

                    foreach (IGraphicViewport viewport in viewports) {
                        IGraphicModeler modeler = viewport.GetModeler();
                        if (modeler != null) {
                            // Viewports whose modeler is some other kind are skipped, so the
                            // result can be shorter than the viewport list.
                            if (modeler is IGraphicEyeshotCADModeler CADModeler) {
                                modelers.Add(CADModeler);
                            }
                        }
                    }

                    return modelers;
                }
            }
            return null;
        }
        /// <summary>
        /// Gets the CAD modeler.
        /// </summary>
        /// <returns>Returns a first CADModeler for the current manager.</returns>
        public IGraphicEyeshotCADModeler GetCADModeler() {
            // Gives the modeler of the first matching viewport, in the order the manager lists
            // them. It returns null both when the list is null and when it is empty.
            List<IGraphicEyeshotCADModeler> modelers = this.GetCADModelers();

            if (modelers != null) {
                if (modelers.Count > 0) {
                    return modelers[0];
                }
            }
            return null;
        }
        #endregion
        #endregion

        #region Methods
        #region Disposing
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Control events and the menu are released first, so no handler runs while the
            // managers below are being disposed.
            this.UnhandleEvents();
            this.UnloadMenu();
            if (this.managers != null) {
                // Each manager is unhooked from this control's handlers before it is disposed. The
                // loop only reads the dictionary; clearing it waits until enumeration ends, since
                // changing it mid-enumeration would throw.
                using (Dictionary<ManagerType, GraphicManager>.ValueCollection.Enumerator enumerator = this.managers.Values.GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        GraphicManager manager = enumerator.Current;
                        this.UnhandleManagerEvents(manager);
                        manager.Dispose();
                    }
                }
                this.managers.Clear();
                // Setting the field to null makes a second Dispose call skip the manager block.
                this.managers = null;
            }

            this.DisposeDockSites();

            // The base Control dispose runs last, after DisposeDockSites, so this control's own
            // resources are released while the control still exists.
            base.Dispose(disposing);
        }
        #endregion

        #region Control
        #region Style
        /// <summary>
        /// Updates the control style.
        /// </summary>
        protected virtual void UpdateControlStyle() {
            // The background takes the end colour of the tab control's bottom background from the
            // shared colour table.
            this.BackColor = ValvoNia.UI.Variables.ColorTable.TabControl.Default.BottomBackground.End;
        }
        #endregion

        #region Activation
        /// <summary>
        /// Updates the control with active viewport.
        /// </summary>
        /// <param name="viewportName">The name of the viewport.</param>
        protected internal virtual void SetActiveViewport(string viewportName) {
            // Only the first non-empty name is kept. Later calls change nothing while
            // activeViewport already holds a value.
            if (string.IsNullOrEmpty(this.activeViewport)) {
                this.activeViewport = viewportName;
            }
        }
        #endregion
        #endregion

        #region Menu
        #region Action
        /// <summary>
        /// Loads the menu.
        /// </summary>
        protected virtual void LoadMenu() {
            if (this.menu != null) {
                // The menu is built before options are applied and events hooked, because
                // UpdateMenuWithOptions sets state on the built items.
                this.menu.Build();
                this.UpdateMenuWithOptions();
                this.HandleMenuEvents();
                // SwitchMenu is called only when the menu is both enabled and marked visible in
                // the options.
                if (this.options.ControlOptions.MenuOptions.Enabled) {
                    if (this.options.ControlOptions.MenuOptions.IsVisible) {
                        this.SwitchMenu();
                    }
                }
            }
        }
        #endregion

        #region Refreshing
        /// <summary>
        /// Updates the menu with options.
        /// </summary>
        protected virtual void UpdateMenuWithOptions() {
            if (this.menu != null) {
                if (this.options.ControlOptions.MenuOptions.Enabled) {
                    // When the menu is enabled, the check marks mirror the current option values.
                    // The show-tabs item is enabled or disabled to match TabOptions.Enabled.
                    this.menu.MnuMenuAdvancedMode.Checked = this.options.ControlOptions.MenuOptions.IsAdvancedMode;
                    this.menu.MnuMenuDebugMode.Checked = this.options.ControlOptions.MenuOptions.IsDebugMode;
                    this.menu.MnuViewportsShowTabs.Checked = this.options.ControlOptions.TabOptions.IsVisible;
                    if (this.options.ControlOptions.TabOptions.Enabled) {
                        this.menu.MnuViewportsShowTabs.Enabled = true;
                    }
                    else {
                        this.menu.MnuViewportsShowTabs.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the menu with new tab.
        /// </summary>
        /// <param name="tab">The tab.</param>
        protected internal virtual void UpdateMenuWithNewTab(GraphicTab tab) {
            if (this.menu != null) {
                if (this.options.ControlOptions.MenuOptions.Enabled) {
                    if (tab != null) {
                        // Counts the existing tab items, leaving out names containing "_Setting",
                        // to decide whether the new item starts a group. For example, with no tab
                        // items yet the count is 0 and the first tab gets BeginGroup. The second
                        // tab then sees a count of 1 and does not.
                        int settingCount = 0;

                        foreach (ButtonItem item in this.menu.MnuViewports.SubItems)
                            if (item.Name.Contains("Mnu_Strip_Tab_"))
                                if (!item.Name.Contains("_Setting"))
                                    settingCount++;

                        // An item with the same full name means the tab is already listed, so the
                        // method returns without adding a second entry.
                        foreach (ButtonItem item in this.menu.MnuViewports.SubItems) {
                            if (item.Name == "Mnu_Strip_Tab_" + tab.FullName) {
                                return;
                            }
                        }

                        ButtonItem mnuViewport = new ButtonItem();
                        // Tag holds the short tab name while Name uses the full name. The item
                        // starts hidden and unchecked; UpdateMenuActivation later shows and checks
                        // it.
                        mnuViewport.Tag = tab.Name;
                        mnuViewport.Text = tab.Text;
                        mnuViewport.Name = "Mnu_Strip_Tab_" + tab.FullName;
                        mnuViewport.Checked = false;
                        mnuViewport.Visible = false;
                        if (settingCount == 0) { mnuViewport.BeginGroup = true; }
                        mnuViewport.Click += this.MnuViewportsTabClick;

                        this.menu.MnuViewports.SubItems.Add(mnuViewport);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the menu with new viewport.
        /// </summary>
        /// <param name="viewport">The new viewport.</param>
        protected internal virtual void UpdateMenuWithNewViewport(IGraphicViewport viewport) {
            if (this.menu != null) {
                if (this.options.ControlOptions.MenuOptions.Enabled) {
                    if (viewport != null) {
                        GraphicTab tab = viewport.Tab;
                        if (tab != null) {
                            ButtonItem mnuViewportTabItem = null;
                            // Finds the parent tab item by its exact name. If the tab was never
                            // added, the viewport is not added either.
                            foreach (ButtonItem subItem in this.menu.MnuViewports.SubItems) {
                                if (subItem.Name == "Mnu_Strip_Tab_" + tab.FullName) {
                                    mnuViewportTabItem = subItem;
                                    break;
                                }
                            }
                            if (mnuViewportTabItem != null) {
                                foreach (ButtonItem subItem in mnuViewportTabItem.SubItems) {
                                    // The exact composite name serves as the duplicate check, so
                                    // adding the same viewport twice leaves one entry.
                                    if (subItem.Name == "Mnu_Strip_Tab_" + tab.FullName + "_Viewport_" + viewport.Name) {
                                        return;
                                    }
                                }
                                ButtonItem mnuViewport = new ButtonItem();
                                // Tag combines the short tab name with the viewport name, while
                                // Name uses the tab's full name.
                                mnuViewport.Tag = tab.Name + "_Viewport_" + viewport.Name;
                                mnuViewport.Name = "Mnu_Strip_Tab_" + tab.FullName + "_Viewport_" + viewport.Name;
                                mnuViewport.Text = viewport.Name;
                                mnuViewport.Checked = false;
                                mnuViewport.Click += this.MnuViewportsViewportClick;
                                mnuViewportTabItem.SubItems.Add(mnuViewport);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region Activating
        /// <summary>
        /// Updates the menu activation.
        /// </summary>
        protected internal virtual void UpdateMenuActivation() {
            if (this.menu != null) {
                if (this.options.ControlOptions.MenuOptions.Enabled) {
                    // First pass: every tab-level item (name contains "Mnu_Strip_Tab" but not
                    // "_Viewport") is hidden and unchecked, along with its viewport children. The
                    // second pass then sets state from the dock site.
                    foreach (ButtonItem item in this.menu.MnuViewports.SubItems) {
                        if (item.Name.Contains("Mnu_Strip_Tab")) {
                            if (!item.Name.Contains("_Viewport")) {
                                item.Checked = false;
                                item.Visible = false;
                                foreach (ButtonItem subItem in item.SubItems) {
                                    subItem.Checked = false;
                                }
                            }
                        }
                    }

                    int index = default;
                    Bar bar = default;

                    // Walks every control in the fill dock site as a Bar and looks only at dock
                    // container items that are both visible and selected.
                    while (index < fillDockSite.Controls.Count) {
                        bar = fillDockSite.Controls[index] as Bar;
                        if ((bar.Items != null) && (bar.Items.Count > 0)) {
                            foreach (DockContainerItem items in bar.Items) {
                                if (items.Visible) {
                                    if (items.Selected) {
                                        foreach (ButtonItem subItem in this.menu.MnuViewports.SubItems) {
                                            // An item becomes visible when its name contains the
                                            // enum name of currentManager. This matching therefore
                                            // works only if that name appears in the tab item
                                            // names.
                                            string name = System.Enum.GetName(typeof(ManagerType), this.currentManager);
                                            if (subItem.Name.Contains(name)) {
                                                subItem.Visible = true;
                                                // Substring match: the tab item is checked when its
                                                // name contains the selected container's name. If
                                                // that name is also part of another item's name,
                                                // both items are checked.
                                                if (subItem.Name.Contains(items.Name)) {
                                                    subItem.Checked = true;
                                                    if (items.Control != null) {
                                                        if (items.Control.Controls != null) {
                                                            if (items.Control.Controls.Count >= 1) {
                                                                // Takes the container's first child control as the
                                                                // viewport. It then checks the child item whose name
                                                                // is this tab item's name plus "_Viewport_" and the
                                                                // viewport name, the same scheme
                                                                // UpdateMenuWithNewViewport uses.
                                                                Control container = items.Control.Controls[0];
                                                                if (container is IGraphicViewport viewport) {
                                                                    foreach (ButtonItem viewportItem in subItem.SubItems) {
                                                                        if (viewportItem.Name == subItem.Name + "_Viewport_" + viewport.Name) {
                                                                            viewportItem.Checked = true;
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
                            }
                        }
                        index++;
                    }

                    // The display and commands menus are refreshed after the viewport items are
                    // set, and only when the menu exists and is enabled.
                    this.UpdateDisplayMenu();
                    this.UpdateCommandsMenu();
                }
            }
        }
        #endregion
        #endregion
    }
}
