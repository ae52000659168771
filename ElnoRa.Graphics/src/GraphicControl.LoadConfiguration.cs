/*
 * Saves and restores the configuration of the control's managers as XML, toggles and rebuilds the
 * docked menu, passes graphics and selection changes to the current manager, and collects modelers
 * from viewports. Loading matches each stored manager entry to a live manager by type. Saving asks
 * every manager for its entry, after first unloading the dock elements of any activated manager.
 * The menu mode changes store the new flag in the shared options, unload and reload the menu, and
 * replay every tab and viewport into it before updating activation. The selection calls record the
 * items and a wait flag on the control, and pass them to the current manager only when not
 * waiting.
 */
#region Imported Types

using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Properties;
using ElnoRa.Graphics.Viewports;
using ValvoNia;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Items;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion


using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using devDept.Graphics;


namespace ElnoRa.Graphics
{
	#region Public

	public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
	{
        #region Methods

        /// <summary>
        /// Null or empty input does nothing. Otherwise, for each live manager, every stored entry
        /// whose Type equals its ManagerType is applied. If two entries share a type, both are
        /// applied in list order. Entries with no matching manager are ignored, and managers
        /// without an entry are left as they are. If the XML does not match
        /// GraphicControlConfiguration, Deserialize throws and no manager is touched.
        /// </summary>
        public void LoadConfiguration(string xmlConfiguration)
        {
            object obj = null;
            if (!String.IsNullOrEmpty(xmlConfiguration))
            {
                StringReader stringReader = new StringReader(xmlConfiguration);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(GraphicControlConfiguration));
                obj = xmlSerializer.Deserialize(stringReader);
                stringReader.Close();
                stringReader = null;
                if (obj != null)
                {
                    GraphicControlConfiguration graphicControlConfiguration = (GraphicControlConfiguration)obj;
                    foreach (GraphicManager graphicManager in managers.Values)
                    {
                        for (int i = 0; i < graphicControlConfiguration.Managers.Count; i++)
                        {
                            if (graphicManager.ManagerType == graphicControlConfiguration.Managers[i].Type)
                            {
                                graphicManager.LoadConfiguration(graphicControlConfiguration.Managers[i]);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Every manager contributes an entry, activated or not. The output uses the same
        /// serializer type that LoadConfiguration reads, so the string can be fed back to it.
        /// </summary>
        public string GetConfiguration()
        {
            GraphicControlConfiguration graphicControlConfiguration = new GraphicControlConfiguration();
            foreach (GraphicManager manager in this.managers.Values)
            {
                // For an activated manager, dock elements are unloaded before its configuration is
                // read. The unload is not undone here, so calling this method changes the visible
                // layout.
                if (manager.IsActivated)
                {
                    manager.UnloadDockElements();
                }
                graphicControlConfiguration.Managers.Add(manager.GetConfiguration());
            }
            StringWriter stringWriter = new StringWriter();
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(GraphicControlConfiguration));
            xmlSerializer.Serialize(stringWriter, graphicControlConfiguration);
            String result = stringWriter.ToString();
            stringWriter.Close();
            stringWriter = null;
            return (result);
        }
        /// <summary>
        /// Nothing happens unless both the dock site and the menu exist. The direction of the
        /// toggle comes from whether BarMenu is currently in the dock site, and IsVisible is then
        /// set to match. This keeps the option in step with the actual control tree instead of
        /// flipping it blindly.
        /// </summary>
        public void SwitchMenu()
        {
            if (this.menuDockSite != null && this.menu != null)
            {
                if (this.menuDockSite.Contains(this.menu.BarMenu))
                {
                    this.menuDockSite.Controls.Remove(this.menu.BarMenu);
                    this.options.ControlOptions.MenuOptions.IsVisible = false;
                }
                else
                {
                    this.menuDockSite.Controls.Add(this.menu.BarMenu);
                    this.options.ControlOptions.MenuOptions.IsVisible = true;
                }
                // The dock site is re-laid out after the add or remove so the remaining docked
                // bars take up the freed or needed space.
                this.menuDockSite.RecalcLayout();
                IGraphicViewport activatedViewport = this.GetActivatedViewport();
                // Only an Eyeshot viewport showing 3D or 2D has a toolbar whose "menu" button must
                // mirror the new visibility.
                if (activatedViewport != null && activatedViewport.EngineType == EngineType.EyeshotUltimate)
                {
                    if (activatedViewport.DisplayType == DisplayType.Display3D || activatedViewport.DisplayType == DisplayType.Display2D)
                    {
                        // When the engine type is EyeshotUltimate, the viewport is cast directly
                        // to ViewportEyeshot. Any other implementation reporting that engine would
                        // make this cast throw.
                        ViewportEyeshot viewportEyeshot = (ViewportEyeshot)((object)activatedViewport);
                        if (viewportEyeshot.ActiveViewport != null)
                        {
                            // Only the first button named "menu" is updated; the loop stops there.
                            foreach (devDept.Eyeshot.Control.ToolBarButton toolBarButton in viewportEyeshot.ActiveViewport.ToolBar.Buttons)
                            {
                                if (toolBarButton.Name == "menu")
                                {
                                    toolBarButton.Pushed = this.options.ControlOptions.MenuOptions.IsVisible;
                                    break;
                                }
                            }
                        }
                        // The refresh runs even when ActiveViewport is null, so the Eyeshot view
                        // is redrawn after the layout change either way.
                        viewportEyeshot.RefreshViewport(false);
                    }
                }
            }
        }
        /// <summary>
        /// If there is no menu or the menu is disabled, the flag is not even stored. Leaving
        /// advanced mode hides solids in the activated Eyeshot viewport when its 3D or 2D
        /// SolidsMode is Show.
        /// </summary>
        public void SetMenuAdvancedMode(bool advancedMode)
        {
            if (this.menu != null && this.options.ControlOptions.MenuOptions.Enabled)
            {
                this.options.ControlOptions.MenuOptions.IsAdvancedMode = advancedMode;
                if (!this.options.ControlOptions.MenuOptions.IsAdvancedMode)
                {
                    IGraphicViewport activatedViewport = this.GetActivatedViewport();
                    if (activatedViewport != null && activatedViewport.EngineType == EngineType.EyeshotUltimate)
                    {
                        if (activatedViewport.DisplayType == DisplayType.Display3D)
                        {
                            if (this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode == SolidsMode.Show)
                            {
                                this.SetSolidModelingMode(SolidsMode.Hide);
                            }
                        }
                        else if (activatedViewport.DisplayType == DisplayType.Display2D && this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.SolidsMode == SolidsMode.Show)
                        {
                            this.SetSolidModelingMode(SolidsMode.Hide);
                        }
                    }
                }
                // The menu is rebuilt from scratch, so it starts without entries. Every existing
                // tab and each of its viewports is then replayed into it before activation is
                // updated.
                this.UnloadMenu();
                this.LoadMenu();
                if (this.managers != null && this.managers.Count > 0)
                {
                    foreach (GraphicManager graphicManager in this.managers.Values)
                    {
                        if (graphicManager.Tabs != null && graphicManager.Tabs.Count > 0)
                        {
                            foreach (GraphicTab graphicTab in graphicManager.Tabs.Values)
                            {
                                this.UpdateMenuWithNewTab(graphicTab);
                                foreach (IGraphicViewport graphicViewport in graphicTab.Viewports)
                                {
                                    this.UpdateMenuWithNewViewport(graphicViewport);
                                }
                            }
                        }
                    }
                }
                this.UpdateMenuActivation();
            }
        }
        /// <summary>
        /// Unlike SetMenuAdvancedMode, there is no check on the menu or its Enabled flag here. The
        /// flag is always stored and the menu is always rebuilt. Leaving debug mode turns debug
        /// info off, turns tooling activation on and hides toolings before the rebuild.
        /// </summary>
        public void SetMenuDebugMode(bool debugMode)
        { 
            this.options.ControlOptions.MenuOptions.IsDebugMode = debugMode;
            if (!this.options.ControlOptions.MenuOptions.IsDebugMode)
            {
                this.SetDebugInfo(false);
                this.SetActivationToolings(true);
                this.SetShowToolings(false);
            }
            // As in advanced mode, the menu is unloaded and reloaded, then refilled with every tab
            // and viewport of every manager.
            this.UnloadMenu();
            this.LoadMenu();
            if (this.managers != null && this.managers.Count > 0)
            {
                foreach (GraphicManager graphicManager in this.managers.Values)
                {
                    if (graphicManager.Tabs != null && graphicManager.Tabs.Count > 0)
                    {
                        foreach (GraphicTab graphicTab in graphicManager.Tabs.Values)
                        {
                            this.UpdateMenuWithNewTab(graphicTab);
                            foreach (IGraphicViewport graphicViewport in graphicTab.Viewports)
                            {
                                this.UpdateMenuWithNewViewport(graphicViewport);
                            }
                        }
                    }
                }
            }
            this.UpdateMenuActivation();
        }

        public void ClearGraphics()
        {
            // Passes null, so what clearing means is decided by the current manager's SetGraphics.
            this.SetGraphics(null);
        }
        public void SetGraphics(GraphicsObject graphics)
        {
            // With no current manager nothing happens, and the graphics field keeps its old value.
            GraphicManager graphicManager = this.GetCurrentManager();
            if (graphicManager != null)
            {
                graphicManager.SetGraphics(graphics);
                // The field is read back from the manager instead of being taken from the
                // argument, so it holds whatever the manager kept.
                this.graphics = graphicManager.Graphics;
            }
        }


        /// <summary>
        /// The stored selection is replaced by a new one-item list. A null item is still added as
        /// an entry. When waitSelection is true, the item is only stored and the manager is not
        /// told.
        /// </summary>
        public void SelectItem(Item item, bool waitSelection = false)
        {
            this.selectedItems = new List<Item>();
            this.selectedItems.Add(item);
            this.waitSelection = waitSelection;
            if (!waitSelection)
            {
                GraphicManager graphicManager = this.GetCurrentManager();
                if (graphicManager != null)
                {
                    graphicManager.SelectItem(item);
                }
            }
        }
        public void SelectItems(List<Item> items, bool waitSelection = false)
        {
            // The caller's list is stored by reference, so later changes the caller makes to it
            // show up in selectedItems.
            this.selectedItems = items;
            this.waitSelection = waitSelection;
            if (!waitSelection)
            {
                GraphicManager graphicManager = this.GetCurrentManager();
                if (graphicManager != null)
                {
                    graphicManager.SelectItems(items);
                }
            }
        }
        public void UnselectItems(bool waitSelection = false)
        {
            // The stored selection becomes null, not an empty list. The manager is told only when
            // not waiting.
            this.selectedItems = null;
            this.waitSelection = waitSelection;
            if (!waitSelection)
            {
                GraphicManager graphicManager = this.GetCurrentManager();
                if (graphicManager != null)
                {
                    graphicManager.UnselectItems();
                }
            }
        }


        /// <summary>
        /// Returns null when there is no current manager or no 3D viewport. It returns a list,
        /// possibly empty, when 3D viewports exist. Example: with two 3D viewports where only one
        /// has an Eyeshot modeler, the result holds one modeler.
        /// </summary>
        public List<IGraphicEyeshotModeler> Get3DModelers()
        {
            GraphicManager graphicManager = this.GetCurrentManager();
            if (graphicManager != null)
            {
                List<IGraphicViewport> list = graphicManager.GetViewportsByDisplayType(DisplayType.Display3D);
                if (list != null && list.Count > 0)
                {
                    List<IGraphicEyeshotModeler> list2 = new List<IGraphicEyeshotModeler>();
                    foreach (IGraphicViewport graphicViewport in list)
                    {
                        IGraphicModeler modeler = graphicViewport.GetModeler();
                        if (modeler != null && modeler is IGraphicEyeshotModeler)
                        {
                            list2.Add((IGraphicEyeshotModeler)modeler);
                        }
                    }
                    return list2;
                }
            }
            return null;
        }
        /// <summary>
        /// Mirrors Get3DModelers for 2D viewports, with the same null-versus-empty rules.
        /// </summary>
        public List<IGraphicEyeshotModeler> Get2DModelers()
        {
            GraphicManager graphicManager = this.GetCurrentManager();
            if (graphicManager != null)
            {
                List<IGraphicViewport> list = graphicManager.GetViewportsByDisplayType(DisplayType.Display2D);
                if (list != null && list.Count > 0)
                {
                    List<IGraphicEyeshotModeler> list2 = new List<IGraphicEyeshotModeler>();
                    foreach (IGraphicViewport graphicViewport in list)
                    {
                        IGraphicModeler modeler = graphicViewport.GetModeler();
                        if (modeler != null && modeler is IGraphicEyeshotModeler)
                        {
                            list2.Add((IGraphicEyeshotModeler)modeler);
                        }
                    }
                    return list2;
                }
            }
            return null;
        }


        /// <summary>
        /// When a viewport is activated, its modeler is returned only if it is an Eyeshot modeler.
        /// Its display type is not checked, so a 2D viewport's modeler is returned as well. There
        /// is no fallback in this case. Only when no viewport is activated does it return the first
        /// 3D modeler of the current manager, or null.
        /// </summary>
        public IGraphicEyeshotModeler Get3DModeler()
        {
            IGraphicViewport activatedViewport = this.GetActivatedViewport();
            if (activatedViewport != null)
            {
                IGraphicModeler modeler = activatedViewport.GetModeler();
                if (modeler != null && modeler is IGraphicEyeshotModeler)
                {
                    return (IGraphicEyeshotModeler)modeler;
                }
            }
            else
            {
                List<IGraphicEyeshotModeler> list = this.Get3DModelers();
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }
            }
            return null;
        }


        #endregion
    }
	#endregion
}
