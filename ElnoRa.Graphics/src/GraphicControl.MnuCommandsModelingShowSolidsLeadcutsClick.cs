/*
 * Turns modeling display flags (leadcuts, toolpaths, macros, chamfers, folds, pocketings) on and
 * off for the active viewport, opens OpenGL details from the Help menu, and rebuilds the control's
 * menus through ICustomTradItem. Each show handler reads the activated viewport's display type and
 * picks the 3D or the 2D ModelingOptions, so the two display types keep separate flags. The menu
 * rebuild unloads and reloads the menu, re-adds entries for every tab and viewport held by the
 * managers, and then refreshes menu activation.
 */
using System;
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
	/// <summary>
	/// Base graphic control.
	/// </summary>
	public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
	{
        #region Methods

        #region Show
        /// <summary>
        /// Mnu command modeling show solids leadcuts click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void MnuCommandsModelingShowSolidsLeadcutsClick(object sender, EventArgs e)
        {
            // The handler acts only on the viewport returned by GetActivatedViewport; if that is
            // null, neither branch matches and the click does nothing.
            IGraphicViewport viewport = GetActivatedViewport();

            // 3D and 2D viewports read different ModelingOptions objects, so which flag gets
            // toggled depends on the active viewport's display type; any other display type falls
            // through both checks unchanged.
            if(viewport != null && viewport.DisplayType == DisplayType.Display3D)
            {
                // Passing the negation of the current value makes each click a toggle: with
                // ShowLeadcuts false in the 3D options, SetShowLeadcuts receives true, and the
                // next click sends false.
                SetShowLeadcuts(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowLeadcuts);
            }
            else
            {
                // Reached when the viewport is null or not 3D, so the null test is repeated here
                // before DisplayType is read.
                if(viewport != null && viewport.DisplayType == DisplayType.Display2D)
                {
                    // Same toggle as the 3D branch, but the current value comes from the 2D
                    // modeling options.
                    SetShowLeadcuts(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowLeadcuts);
                }
            }
        }
        /// <summary>
        /// Mnu command modeling show solids toolpaths click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void MnuCommandsModelingShowSolidsToolpathsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();

            // Same dispatch as the leadcuts handler: a 3D viewport selects the 3D ShowToolpaths
            // value, a 2D viewport the 2D one, and null or other types do nothing.
            if(viewport != null && viewport.DisplayType == DisplayType.Display3D)
            {
                SetShowToolpaths(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowToolpaths);
            }
            else
            {
                if(viewport != null && viewport.DisplayType == DisplayType.Display2D)
                {
                    // Inverts the 2D ShowToolpaths value, leaving the 3D setting as it was.
                    SetShowToolpaths(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowToolpaths);
                }
            }
        }
        /// <summary>
        /// Mnu command modeling show solids macros click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void MnuCommandsModelingShowSolidsMacrosClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();

            // The macros flag follows the same 3D/2D selection, so the two display types can show
            // macros independently.
            if(viewport != null && viewport.DisplayType == DisplayType.Display3D)
            {
                SetShowMacros(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMacros);
            }
            else
            {
                if(viewport != null && viewport.DisplayType == DisplayType.Display2D)
                {
                    SetShowMacros(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMacros);
                }
            }
        }
        /// <summary>
        /// Mnu command modeling show solids chamfers click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void MnuCommandsModelingShowSolidsChamfersClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();

            // Chamfers use the same pattern; only the option read and the setter called differ.
            if(viewport != null && viewport.DisplayType == DisplayType.Display3D)
            {
                SetShowChamfers(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowChamfers);
            }
            else
            {
                if(viewport != null && viewport.DisplayType == DisplayType.Display2D)
                {
                    SetShowChamfers(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowChamfers);
                }
            }
        }
        /// <summary>
        /// Mnu command modeling show solids folds click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void MnuCommandsModelingShowSolidsFoldsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();

            // Folds use the same pattern; a click with no activated viewport changes nothing.
            if(viewport != null && viewport.DisplayType == DisplayType.Display3D)
            {
                SetShowFolds(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowFolds);
            }
            else
            {
                if(viewport != null && viewport.DisplayType == DisplayType.Display2D)
                {
                    SetShowFolds(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowFolds);
                }
            }
        }
        /// <summary>
        /// Mnu command modeling show solids pocketings click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void MnuCommandsModelingShowSolidsPocketingsClick(object sender, EventArgs e)
        {
            IGraphicViewport viewport = GetActivatedViewport();

            // Pocketings use the same pattern, toggling the flag for the active viewport's display
            // type only.
            if(viewport != null && viewport.DisplayType == DisplayType.Display3D)
            {
                SetShowPocketings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowPocketings);
            }
            else
            {
                if(viewport != null && viewport.DisplayType == DisplayType.Display2D)
                {
                    SetShowPocketings(!options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowPocketings);
                }
            }
        }
        #endregion
        #region Help
        /// <summary>
        /// Mnu help open GL click.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected virtual void MnuHelpOpenGLClick(object sender, EventArgs e)
        {
            // Needs no viewport; the whole command is handed to ShowOpenGLDetails.
            ShowOpenGLDetails();
        }
        #endregion

        #endregion

        #region ICustomTradItem
        #region Properties
        /// <summary>
        /// Gets a value indicating whether this <see cref="GraphicControl"/> trad sub items.
        /// </summary>
        /// <value><c>true</c> if trad sub items; otherwise, <c>false</c>.</value>
        bool ICustomTradItem.TradSubItems
        {
            // Returns a constant false for every instance.
            get{ return false; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Dose the trad.
        /// </summary>
        void ICustomTradItem.DoTrad()
        {
            // The rebuild runs only when there is at least one manager; with managers null or
            // empty, even UnloadMenu is skipped and the current menu stays as it is.
            if(managers != null && managers.Count > 0)
            {
                // METHOD UNLOAD MENU
                UnloadMenu();

                #region METHOD LOAD MENU
                // Loading comes right after unloading, so the tab and viewport passes below work
                // on the freshly loaded menu.
                LoadMenu();

                // managers is checked again after LoadMenu before it is enumerated.
                if(managers != null && managers.Count > 0)
                {
                    foreach(GraphicManager manager in managers.Values)
                    {
                        // Managers whose Tabs collection is null or empty add no menu entries.
                        if(manager.Tabs != null && manager.Tabs.Count > 0)
                        {
                            // DRAWER
                            foreach(GraphicTab tab in manager.Tabs.Values)
                            {
                                UpdateMenuWithNewTab(tab);
                            }
                        }
                    }
                }

                // Second pass over the same managers: for each tab, UpdateMenuWithNewTab is called
                // first and then UpdateMenuWithNewViewport for each of its viewports, so each
                // tab's entry is updated before its viewports are added.
                if(managers != null && managers.Count > 0)
                {
                    foreach(GraphicManager manager in managers.Values)
                    {
                        if(manager.Tabs != null && manager.Tabs.Count > 0)
                        {
                            // DRAWER
                            foreach(GraphicTab tab in manager.Tabs.Values)
                            {
                                UpdateMenuWithNewTab(tab);
                                foreach(IGraphicViewport v in tab.Viewports)
                                {
                                    // Viewports are passed in the order that tab.Viewports
                                    // enumerates them.
                                    UpdateMenuWithNewViewport(v);
                                }
                            }
                        }
                    }
                }
                #endregion
                // METHOD UPDATE MENU ACTIVATION. . .
                UpdateMenuActivation();
            }
        }
        #endregion
        #endregion
        #region Form designer
        /// <summary>
        /// Initializes the components.
        /// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
        #endregion
	}
}
