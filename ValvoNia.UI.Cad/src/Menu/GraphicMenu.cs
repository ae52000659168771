/*
 * Builds a DotNetBar menu bar for a GraphicControl, with System, Options, Vue and OpenGL menus,
 * plus Propriétés when Variables.IsModeDebug is true. Build must run before HandleEvents,
 * UpdateWithOptions, UnhandleEvents and Dispose, because those fan out to per-menu helpers that
 * use the ButtonItem fields Build fills. Most click handlers flip or select an item's Checked
 * state. They store it in _graphicElement.GraphicsOptions under the control's name and the active
 * viewport's name, then have the viewport apply it. UpdateWithOptions copies option values back
 * into the check marks, and RaiseShortCutEvent turns a key press into an item click.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Controls;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using System;
using System.Drawing;
using System.Windows.Forms;
using SysCtrl = System.Windows.Forms.Control;
using displayType = devDept.Eyeshot.displayType;
using projectionType = devDept.Eyeshot.projectionType;

namespace ValvoNia.UI.Cad.Menu
{
    // ValvoNia.UI (052) holds a Traduction and a Variables of its own that would hide the ones this file calls.
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;

    /// <summary>
    /// Menu bar of the graphic control.
    /// </summary>
    internal sealed class GraphicMenu : IDisposable
    {
        #region Menu elements

        /// <summary>
        /// Root menu item of the debug mode menu
        /// </summary>
        private ButtonItem _menuItemProperties;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewPoints;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewNormales;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewDebug;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewInlines;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewBreaks;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewHoles;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewScribings;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewMacros;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewChamfers;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewPockets;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewMarkings;

        /// <summary>
        /// The bar menu
        /// </summary>
        private Bar _barMenu;

        /// <summary>
        /// The graphic element
        /// </summary>
        private GraphicControl _graphicElement;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemOpenGL;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemOpenGLDetails;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemSystem;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemSystemMenuVisibility;

        /// <summary>
        /// The menu item view point
        /// </summary>
        private ButtonItem _menuItemViewPoint;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRepresentation;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRepresentationLevelStandard;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRepresentationLevelCusps;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRepresentationLevelPaths;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRepresentationLevelPockets;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRepresentationLevelDebug;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewProjection;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewPerspectiveProjection;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewSimpleProjection;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRenderingMode;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRenderingModeWireframe;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRenderingModeFlat;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRenderingModeSmooth;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewRenderingModeHiddenLine;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewShowTransparency;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewShowBoundingBox;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewShowCoordinateSystemIcon;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewShowOriginSymbol;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemViewShowViewCube;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemOptions;

        /// <summary>
        /// Element
        /// </summary>
        private ButtonItem _menuItemOptionShowTabs;

        #region Properties

        /// <summary>
        /// Gets the bar menu.
        /// </summary>
        /// <value>
        /// The bar menu.
        /// </value>
        internal Bar BarMenu => _barMenu;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicMenu"/> class.
        /// </summary>
        /// <param name="control">The graphic control.</param>
        internal GraphicMenu(GraphicControl control) {
            // The control is kept for the object's whole life. HandleEvents, UnhandleEvents and
            // the menu-visibility handler check it for null. The other handlers and the update
            // helpers dereference it directly, so a null control only works as long as no events
            // are attached and no options are pushed.
            _graphicElement = control;
            // The bar starts empty and stays empty until Build adds the top-level items. BarMenu
            // exposes it so the owner can place it on a form.
            _barMenu = new Bar();
            _barMenu.AccessibleDescription = "Menu bar";
            _barMenu.AccessibleName = "_barMenu";
            _barMenu.AccessibleRole = AccessibleRole.MenuBar;
            // The bar is docked to the top edge. MenuBar marks it as a menu strip rather than a
            // toolbar.
            _barMenu.DockSide = eDockSide.Top;
            _barMenu.Location = new Point(0, 0);
            _barMenu.MenuBar = true;
            _barMenu.Name = "_barMenu";
            // The bar has Stretch set so it can span the dock side, so 800 by 24 is only its
            // starting size.
            _barMenu.Size = new Size(800, 24);
            _barMenu.Stretch = true;
            _barMenu.Style = eDotNetBarStyle.Office2003;
            _barMenu.TabIndex = 0;
            _barMenu.TabStop = false;
            // The two-argument TradWord form is used here and for the OpenGL root item. Every
            // other label in this file uses the one-argument form.
            _barMenu.Text = Traduction.TradWord("Menu", "Menu");
            _barMenu.DockTabCloseButtonVisible = true;
            _barMenu.ShowToolTips = true;
            // With CanCustomize off, users can't rearrange or add items. RaiseShortCutEvent's
            // search over the item tree therefore only ever sees the items this class creates.
            _barMenu.CanCustomize = false;
        }

        /// <summary>
        /// The null check on _barMenu makes a second call a no-op, because the bar is set to null
        /// at the end. Each Destroy helper dereferences the fields Build assigned, so calling
        /// Dispose before Build throws. Dispose does not detach the click handlers; UnhandleEvents
        /// is the method that does that.
        /// </summary>
        public void Dispose() {
	        if (_barMenu != null) {
		        DestroyMenuSystem();
		        DestroyMenuViewPoint();
		        DestroyMenuItemOptions();
		        // Variables.IsModeDebug must have the same value here as during Build. If it was
		        // false then and true now, _menuItemProperties is still null and
		        // DestroyMenuModeDebuggage throws.
		        if (Variables.IsModeDebug) {
			        DestroyMenuModeDebuggage();
		        }
		        DestroyMenuItemOpenGL();
		        // The bar is disposed only after every root item has been torn down by its own
		        // helper.
		        _barMenu.Dispose();
		        _barMenu = null;
	        }
        }

        /// <summary>
        /// Builds the menu.
        /// </summary>
        internal void Build() {
            // Clearing first keeps repeated Build calls from stacking duplicate roots on the bar.
            // The old items are only removed here, not disposed, and the fields are then
            // overwritten by the Create helpers.
            _barMenu.Items.Clear();
            // The call order sets the left-to-right order of the bar: Système, Options, Vue, then
            // Propriétés in debug mode, then OpenGL. Options is added before Vue even though
            // UpdateWithOptions touches them in the other order.
            CreateMenuSystem();
            CreateMenuItemOptions();
            CreateMenuViewPoint();
            // The debug menu is created only when the flag is set. Every later debug-menu step
            // repeats the same test, so the flag must not change between Build and Dispose.
            if (Variables.IsModeDebug) {
                CreateMenuModeDebuggage();
            }
            CreateMenuItemOpenGL();
        }

        /// <summary>
        /// Updates the menu values with graphic options.
        /// </summary>
        /// <param name="options">The options.</param>
        internal void UpdateWithOptions(ControlOptions options) {
            // A null options object leaves every check mark as it was; nothing is read or reset.
            if (options != null) {
                // UpdateMenuSystem has an empty body, because the only System item (menu
                // visibility) carries no check state.
                UpdateMenuSystem(options);
                // The options menu is refreshed even when there is no active viewport, since
                // ShowTabs is a control-level value. The view and debug updates below return early
                // without a viewport.
                UpdateMenuOptions(options);
                UpdateMenuViews(options);
                if (Variables.IsModeDebug) {
                    // The debug helper dereferences the Propriétés items, so this must stay behind
                    // the same flag that Build used.
                    UpdateModeDebuggage(options);
                }
            }
        }

        /// <summary>
        /// Handles the menu events.
        /// </summary>
        internal void HandleEvents() {
            // With a null control no handler is attached, so clicks do nothing. Each helper below
            // must run once per Build: running it twice attaches every handler twice, and one
            // click would then flip a toggle twice and leave it unchanged.
            if (_graphicElement != null) {
                HandleMenuItemSystemEvents();
                HandleMenuItemOptionsEvents();
                HandleMenuViewPointEvents();
                if (Variables.IsModeDebug) {
                    HandleMenuModeDebuggageEvents();
                }
                // The OpenGL details item is wired last, matching its position on the bar.
                HandleMenuItemOpenGLEvents();
            }
        }

        /// <summary>
        /// Unhandles the menu events.
        /// </summary>
        internal void UnhandleEvents() {
            // The removal order differs from HandleEvents, which does not matter because each
            // item's handlers are removed independently. Removing a delegate that was never
            // attached is a no-op in .NET, so calling this twice is harmless.
            if (_graphicElement != null) {
                UnhandleMenuItemSystemEvents();
                UnhandleMenuViewPointEvents();
                UnhandleMenuItemOptionsEvents();
                if (Variables.IsModeDebug) {
                    UnhandleMenuModeDebuggageEvents();
                }
                UnhandleMenuItemOpenGLEvents();
            }
        }

        /// <summary>
        /// Raises the click of the menu item whose shortcut matches the keys.
        /// </summary>
        /// <param name="keys">The keys.</param>
        internal void RaiseShortCutEvent(Keys keys) {
            // The modifiers come from the live keyboard state at the moment of the call, not from
            // the keys argument. The caller should pass the bare key code, for example Keys.N. If
            // modifier bits were included, Keys.ToString on the flags enum would give text such as
            // "N, Shift", which matches no item.
            Keys modifierKeys = SysCtrl.ModifierKeys;
            // The text is "Ctrl+", "Maj+" and "Alt+" for each held modifier, then the key name, and
            // it must equal an item's AlternateShortCutText exactly. Because the built text always
            // contains the key name, items whose shortcut text is empty never match.
            string shortCut = ((modifierKeys & Keys.Control) == Keys.Control ? "Ctrl+" : "")
                + ((modifierKeys & Keys.Shift) == Keys.Shift ? "Maj+" : "")
                + ((modifierKeys & Keys.Alt) == Keys.Alt ? "Alt+" : "")
                + keys.ToString();
            // Worked example: with Ctrl and Shift held and keys set to Keys.N, shortCut is
            // "Ctrl+Maj+N". That matches _menuItemViewNormales, which exists only in debug mode.
            // Outside debug mode every item's shortcut text is empty, so the search finds nothing.
            ButtonItem buttonItemFound = null;
            // Only two levels are searched: each root item on the bar and its direct SubItems.
            // Third-level items such as the representation, projection and rendering choices are
            // never matched. Each element is cast to ButtonItem, which holds because every item
            // this class adds is a ButtonItem.
            foreach (ButtonItem buttonItemRoot in _barMenu.Items) {
                foreach (ButtonItem buttonItem in buttonItemRoot.SubItems) {
                    // The comparison is an exact, case-sensitive string equality. The first item
                    // in bar order whose text matches wins.
                    if (buttonItem.AlternateShortCutText == shortCut) {
                        buttonItemFound = buttonItem;
                        break;
                    }
                }
                // This extra break leaves the outer loop once the inner one has found a match, so
                // later roots are not scanned.
                if (buttonItemFound != null) {
                    break;
                }
            }
            // When nothing matches, the key press is simply ignored and no exception is raised.
            if (buttonItemFound != null) {
                // RaiseClick runs the item's Click event as if it had been clicked, tagged with
                // eEventSource.Code. The same toggle handlers then run, and they flip the check
                // mark from its current value.
                buttonItemFound.RaiseClick(eEventSource.Code);
            }
        }

        #region Menu mode debuggage

        /// <summary>
        /// Creates the debug mode menu.
        /// </summary>
        private void CreateMenuModeDebuggage() {
            // Propriétés is the root of the debug menu. Its eleven sub-items are independent
            // on/off toggles, not a single-choice group.
            _menuItemProperties = new ButtonItem();
            _menuItemProperties.Name = "_menuItemProperties";
            _menuItemProperties.Text = Traduction.TradWord("Propriétés");
            _barMenu.Items.Add(_menuItemProperties);
            _menuItemViewPoints = new ButtonItem();
            _menuItemViewPoints.Name = "_menuItemViewPoints";
            _menuItemViewPoints.Text = Traduction.TradWord("Points");
            // Empty shortcut text can never equal the string RaiseShortCutEvent builds, so these
            // items are reachable only by clicking.
            _menuItemViewPoints.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewPoints);
            _menuItemViewNormales = new ButtonItem();
            _menuItemViewNormales.Name = "_menuItemViewNormales";
            _menuItemViewNormales.Text = Traduction.TradWord("Normales");
            // This text is the key RaiseShortCutEvent compares against, so it must use the same
            // modifier prefixes and Keys.ToString key name for the shortcut to fire.
            _menuItemViewNormales.AlternateShortCutText = "Ctrl+Maj+N";
            // After Normales, only Points and Debug infos sit above the separator. Debug infos is
            // the only one of the three stored at control level rather than per viewport.
            _menuItemProperties.SubItems.Add(_menuItemViewNormales);
            _menuItemViewDebug = new ButtonItem();
            _menuItemViewDebug.Name = "_menuItemViewDebug";
            _menuItemViewDebug.Text = Traduction.TradWord("Debug infos");
            _menuItemViewDebug.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewDebug);
            _menuItemViewInlines = new ButtonItem();
            _menuItemViewInlines.Name = "_menuItemViewInlines";
            _menuItemViewInlines.Text = Traduction.TradWord("Inlines");
            _menuItemViewInlines.AlternateShortCutText = "";
            // BeginGroup draws a separator above Inlines. It splits the three display toggles
            // above from the eight toggles below, each of which filters one kind of machining
            // feature and rebuilds the viewport when changed.
            _menuItemViewInlines.BeginGroup = true;
            _menuItemProperties.SubItems.Add(_menuItemViewInlines);
            _menuItemViewBreaks = new ButtonItem();
            _menuItemViewBreaks.Name = "_menuItemViewBreaks";
            _menuItemViewBreaks.Text = Traduction.TradWord("Bris d'arêtes");
            _menuItemViewBreaks.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewBreaks);
            _menuItemViewHoles = new ButtonItem();
            _menuItemViewHoles.Name = "_menuItemViewHoles";
            _menuItemViewHoles.Text = Traduction.TradWord("Perçages");
            _menuItemViewHoles.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewHoles);
            _menuItemViewScribings = new ButtonItem();
            _menuItemViewScribings.Name = "_menuItemViewScribings";
            // This item belongs to the Scribings field and ShowScribing. The Markings field
            // further down carries a different label, so when editing go by the field name, not
            // the displayed text.
            _menuItemViewScribings.Text = Traduction.TradWord("Marquages");
            _menuItemViewScribings.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewScribings);
            _menuItemViewMacros = new ButtonItem();
            _menuItemViewMacros.Name = "_menuItemViewMacros";
            _menuItemViewMacros.Text = Traduction.TradWord("Macros");
            _menuItemViewMacros.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewMacros);
            _menuItemViewChamfers = new ButtonItem();
            _menuItemViewChamfers.Name = "_menuItemViewChamfers";
            _menuItemViewChamfers.Text = Traduction.TradWord("Chamfers");
            _menuItemViewChamfers.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewChamfers);
            _menuItemViewPockets = new ButtonItem();
            _menuItemViewPockets.Name = "_menuItemViewPockets";
            _menuItemViewPockets.Text = Traduction.TradWord("Pocketings");
            _menuItemViewPockets.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewPockets);
            _menuItemViewMarkings = new ButtonItem();
            _menuItemViewMarkings.Name = "_menuItemViewMarkings";
            // This item belongs to ShowMarking, while the Scribings item above has its own label.
            // The two are separate options even though both are marking-related.
            _menuItemViewMarkings.Text = Traduction.TradWord("Repères");
            _menuItemViewMarkings.AlternateShortCutText = "";
            _menuItemProperties.SubItems.Add(_menuItemViewMarkings);
        }

        /// <summary>
        /// Updates the debug mode menu with the graphic options values.
        /// </summary>
        /// <param name="options">The options.</param>
        private void UpdateModeDebuggage(ControlOptions options) {
            // Without an active viewport no per-viewport values can be looked up, so every debug
            // check mark keeps its old state.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                // Every toggle except Debug infos is read from the active viewport's entry
                // options[viewportActive.Name]. Switching viewports and calling UpdateWithOptions
                // again therefore shows that viewport's own settings.
                _menuItemViewPoints.Checked = options[viewportActive.Name].ShowVertices;
                // ShowDebugInfos is read from the control-level options, matching
                // HandleClickMenuItemViewDebug, which writes it there rather than per viewport.
                _menuItemViewDebug.Checked = options.ShowDebugInfos;
                _menuItemViewNormales.Checked = options[viewportActive.Name].ShowNormals;
                _menuItemViewChamfers.Checked = options[viewportActive.Name].ShowChamfers;
                _menuItemViewMacros.Checked = options[viewportActive.Name].ShowMacros;
                _menuItemViewBreaks.Checked = options[viewportActive.Name].ShowBreaks;
                _menuItemViewHoles.Checked = options[viewportActive.Name].ShowHoles;
                _menuItemViewInlines.Checked = options[viewportActive.Name].ShowInlines;
                _menuItemViewMarkings.Checked = options[viewportActive.Name].ShowMarking;
                _menuItemViewPockets.Checked = options[viewportActive.Name].ShowPocketing;
                _menuItemViewScribings.Checked = options[viewportActive.Name].ShowScribing;
            }
        }

        #region Handle & unhandle events

        /// <summary>
        /// Handles the debug mode menu events.
        /// </summary>
        private void HandleMenuModeDebuggageEvents() {
            // Each of the eleven debug items gets exactly one handler. The Points item is wired to
            // the vertices handler, and Pockets to the pocketing handler.
            _menuItemViewPoints.Click += HandleClickMenuItemViewVertices;
            _menuItemViewNormales.Click += HandleClickMenuItemViewNormals;
            _menuItemViewDebug.Click += HandleClickMenuItemViewDebug;
            _menuItemViewInlines.Click += HandleClickMenuItemViewInlines;
            _menuItemViewMacros.Click += HandleClickMenuItemViewMacros;
            _menuItemViewScribings.Click += HandleClickMenuItemViewScribing;
            _menuItemViewMarkings.Click += HandleClickMenuItemViewMarkings;
            _menuItemViewBreaks.Click += HandleClickMenuItemViewBreaks;
            _menuItemViewChamfers.Click += HandleClickMenuItemViewChamfers;
            _menuItemViewHoles.Click += HandleClickMenuItemViewHoles;
            _menuItemViewPockets.Click += HandleClickMenuItemViewPocketing;
        }

        /// <summary>
        /// Unhandles the debug mode menu events.
        /// </summary>
        private void UnhandleMenuModeDebuggageEvents() {
            // This mirrors HandleMenuModeDebuggageEvents item for item, so after it runs no debug
            // toggle reacts to clicks.
            _menuItemViewPoints.Click -= HandleClickMenuItemViewVertices;
            _menuItemViewNormales.Click -= HandleClickMenuItemViewNormals;
            _menuItemViewDebug.Click -= HandleClickMenuItemViewDebug;
            _menuItemViewInlines.Click -= HandleClickMenuItemViewInlines;
            _menuItemViewMacros.Click -= HandleClickMenuItemViewMacros;
            _menuItemViewScribings.Click -= HandleClickMenuItemViewScribing;
            _menuItemViewMarkings.Click -= HandleClickMenuItemViewMarkings;
            _menuItemViewBreaks.Click -= HandleClickMenuItemViewBreaks;
            _menuItemViewChamfers.Click -= HandleClickMenuItemViewChamfers;
            _menuItemViewHoles.Click -= HandleClickMenuItemViewHoles;
            _menuItemViewPockets.Click -= HandleClickMenuItemViewPocketing;
        }

        #region Handle click

        /// <summary>
        /// Handles the click menu item view vertices.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewVertices(object sender,
            EventArgs e) {
            // With no active viewport the click is ignored and the check mark does not change. The
            // new value is the inverse of the menu's current check, not of the stored option. If
            // the menu was never synced through UpdateWithOptions, the first click may store the
            // opposite of what the viewport shows.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewPoints.Checked = !_menuItemViewPoints.Checked;
                // This is a direct cast, so an active viewport that is not a ViewportEyeshot
                // throws InvalidCastException rather than being skipped.
                var viewportEyeshot = (ViewportEyeshot) viewportActive;
                // Only the first Eyeshot viewport inside ViewportEyeshot is changed. Vertex
                // indices and vertices share one flag, so both appear or vanish together.
                viewportEyeshot.Viewports[0].ShowVertexIndices = _menuItemViewPoints.Checked;
                viewportEyeshot.Viewports[0].ShowVertices = _menuItemViewPoints.Checked;
                // The value is stored under the control's name and then the viewport's name.
                // UpdateModeDebuggage reads this same ShowVertices back through
                // options[viewportActive.Name].
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive
                        .Name]
                    .ShowVertices = _menuItemViewPoints.Checked;
                // RefreshViewport(false) is used by the toggles that only change what is drawn.
                // The feature filters below call UpdateViewport(true, true) instead.
                viewportActive.RefreshViewport(false);
            }
        }

        /// <summary>
        /// Handles the click menu item view normals.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewNormals(object sender,
            EventArgs e) {
            // Normals follows the same toggle pattern as vertices: the menu check flips first and
            // becomes the value stored and applied.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewNormales.Checked = !_menuItemViewNormales.Checked;
                var viewportEyeshot = (ViewportEyeshot) viewportActive;
                // The flag is set on the ViewportEyeshot wrapper itself, unlike vertices, which
                // are set on its first inner Eyeshot viewport.
                viewportEyeshot.ShowNormals = _menuItemViewNormales.Checked;
                // The value is stored per viewport so that UpdateModeDebuggage can restore it for
                // whichever viewport is active.
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive
                        .Name]
                    .ShowNormals = _menuItemViewNormales.Checked;
                viewportActive.RefreshViewport(false);
            }
        }

        /// <summary>
        /// Handles the click menu item view debug.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewDebug(object sender,
            EventArgs e) {
            // The as cast makes a non-Eyeshot active viewport a silent no-op here, whereas the
            // vertices and normals handlers cast directly.
            IGraphicEyeshotViewport viewportActive = _graphicElement.ActiveViewport as IGraphicEyeshotViewport;
            if (viewportActive != null) {
                _menuItemViewDebug.Checked = !_menuItemViewDebug.Checked;
                // ShowDebugInfos is stored once for the whole control, so turning it on in one
                // viewport also shows it as checked in every other viewport. SetDebugSettings is
                // then asked to apply it to the active one.
                _graphicElement.GraphicsOptions[_graphicElement.Name].ShowDebugInfos = _menuItemViewDebug.Checked;
                viewportActive.SetDebugSettings();
            }
        }

        /// <summary>
        /// Handles the click menu item view inlines.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewInlines(object sender,
            EventArgs e) {
            // Like the debug handler, this uses an as cast, so only Eyeshot viewports respond. The
            // later filter handlers accept any IGraphicViewport.
            IGraphicEyeshotViewport viewportActive = _graphicElement.ActiveViewport as IGraphicEyeshotViewport;
            if (viewportActive != null) {
                // The handler only flips the check and stores the option. The viewport is expected
                // to read ShowInlines itself during the update below.
                _menuItemViewInlines.Checked = !_menuItemViewInlines.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowInlines = _menuItemViewInlines.Checked;
                // UpdateViewport(true, true) rebuilds the viewport content rather than just
                // repainting. Each feature filter needs that, because it changes which entities
                // exist, not only how they look.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view macros.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewMacros(object sender,
            EventArgs e) {
            // The macros filter follows the same three steps as inlines: flip the check, store
            // ShowMacros for the active viewport, then rebuild it.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewMacros.Checked = !_menuItemViewMacros.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowMacros = _menuItemViewMacros.Checked;
                // The rebuild is what makes the new ShowMacros value visible. Storing the option
                // alone changes nothing on screen.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view scribing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewScribing(object sender,
            EventArgs e) {
            // The Scribings item maps to the ShowScribing option of the active viewport.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewScribings.Checked = !_menuItemViewScribings.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowScribing = _menuItemViewScribings.Checked;
                // The viewport is rebuilt so scribed features appear or disappear according to the
                // stored flag.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view markings.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewMarkings(object sender,
            EventArgs e) {
            // The Markings item maps to ShowMarking. It is a separate flag from ShowScribing, even
            // though both items relate to marks.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewMarkings.Checked = !_menuItemViewMarkings.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowMarking = _menuItemViewMarkings.Checked;
                // The rebuild applies ShowMarking to the active viewport only; other viewports
                // keep their own value.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view breaks.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewBreaks(object sender,
            EventArgs e) {
            // The Breaks item maps to ShowBreaks. Nothing is changed on the Eyeshot viewport
            // directly; the rebuild below picks the flag up.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewBreaks.Checked = !_menuItemViewBreaks.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowBreaks = _menuItemViewBreaks.Checked;
                // The rebuild applies the edge-break filter stored just above.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view holes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewHoles(object sender,
            EventArgs e) {
            // The Holes item maps to ShowHoles for the active viewport. A null viewport makes the
            // click a no-op, as in every filter handler.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewHoles.Checked = !_menuItemViewHoles.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowHoles = _menuItemViewHoles.Checked;
                // The rebuild applies the hole filter stored just above.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view chamfers.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewChamfers(object sender,
            EventArgs e) {
            // The Chamfers item maps to ShowChamfers and follows the same flip, store, rebuild
            // sequence as the other filters.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewChamfers.Checked = !_menuItemViewChamfers.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowChamfers = _menuItemViewChamfers.Checked;
                // The rebuild applies the chamfer filter stored just above.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view pocketing.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewPocketing(object sender,
            EventArgs e) {
            // The Pockets item maps to ShowPocketing, and UpdateModeDebuggage reads it back into
            // the same item.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                _menuItemViewPockets.Checked = !_menuItemViewPockets.Checked;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .ShowPocketing = _menuItemViewPockets.Checked;
                // The rebuild applies the pocketing filter stored just above.
                viewportActive.UpdateViewport(true, true);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Destroys the debug mode menu.
        /// </summary>
        private void DestroyMenuModeDebuggage() {
            // Only the root is cleared and disposed, and only its field is set to null. The eleven
            // item fields keep their references, so UnhandleMenuModeDebuggageEvents can still run
            // on them after this.
            _menuItemProperties.SubItems.Clear();
            _menuItemProperties.Dispose();
            _menuItemProperties = null;
        }
        #endregion

        #region Menu item OpenGL

        /// <summary>
        /// Creates the OpenGL menu.
        /// </summary>
        private void CreateMenuItemOpenGL() {
            // The OpenGL menu has a single action item and no check state, so it has no update
            // helper.
            _menuItemOpenGL = new ButtonItem();
            _menuItemOpenGL.Name = "_menuItemOpenGL";
            _menuItemOpenGL.Text = Traduction.TradWord("OpenGL", "OpenGL");
            _menuItemOpenGLDetails = new ButtonItem();
            _menuItemOpenGLDetails.Name = "_menuItemOpenGLDetails";
            _menuItemOpenGLDetails.Text = Traduction.TradWord("Détails OpenGL");
            _menuItemOpenGLDetails.AlternateShortCutText = "";
            // The child is added before the root joins the bar. The root is added last, which
            // places OpenGL at the right end of the bar.
            _menuItemOpenGL.SubItems.Add(_menuItemOpenGLDetails);
            _barMenu.Items.Add(_menuItemOpenGL);
        }

        /// <summary>
        /// Handles the OpenGL menu events.
        /// </summary>
        private void HandleMenuItemOpenGLEvents() {
            // This is the only handler of this menu. It does not depend on the active viewport.
            _menuItemOpenGLDetails.Click += HandleClickMenuItemOpenGLDetails;
        }

        /// <summary>
        /// Unhandles the OpenGL menu events.
        /// </summary>
        private void UnhandleMenuItemOpenGLEvents() {
            _menuItemOpenGLDetails.Click -= HandleClickMenuItemOpenGLDetails;
        }

        /// <summary>
        /// Shows the OpenGL details.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemOpenGLDetails(object sender, EventArgs e) {
            // The request goes straight to the control, with no viewport lookup or option change.
            _graphicElement.ShowOpenGLDetails();
        }

        /// <summary>
        /// Destroys the OpenGL menu.
        /// </summary>
        private void DestroyMenuItemOpenGL() {
            // Clear detaches the child first, and the child is then disposed explicitly before the
            // root. _menuItemOpenGLDetails keeps its reference afterwards.
            _menuItemOpenGL.SubItems.Clear();
            _menuItemOpenGLDetails.Dispose();
            _menuItemOpenGL.Dispose();
            _menuItemOpenGL = null;
        }
        #endregion

        #region Menu system

        /// <summary>
        /// Creates the system menu.
        /// </summary>
        private void CreateMenuSystem() {
            // System holds one item, which toggles the visibility of this menu bar through the
            // control.
            _menuItemSystem = new ButtonItem();
            _menuItemSystem.Name = "_menuItemSystem";
            _menuItemSystem.Text = Traduction.TradWord("Système");
            _menuItemSystemMenuVisibility = new ButtonItem();
            _menuItemSystemMenuVisibility.Name = "_menuItemSystemMenuVisibility";
            _menuItemSystemMenuVisibility.Text = Traduction.TradWord("Afficher le menu");
            _menuItemSystemMenuVisibility.AlternateShortCutText = "";
            // With BeginGroup on its only child, a separator is drawn at the top of the System
            // drop-down.
            _menuItemSystemMenuVisibility.BeginGroup = true;
            _menuItemSystem.SubItems.Add(_menuItemSystemMenuVisibility);
            _barMenu.Items.Add(_menuItemSystem);
        }

        /// <summary>
        /// Updates the system menu with the graphic options values.
        /// </summary>
        /// <param name="options">The options.</param>
        private void UpdateMenuSystem(ControlOptions options) {
        }

        /// <summary>
        /// Handles the system menu events.
        /// </summary>
        private void HandleMenuItemSystemEvents() {
            // The visibility item is wired to the switch handler. No check mark is kept, because
            // the state lives in the control.
            _menuItemSystemMenuVisibility.Click += HandleClickMenuItemSystemMenuVisibility;
        }

        /// <summary>
        /// Unhandles the system menu events.
        /// </summary>
        private void UnhandleMenuItemSystemEvents() {
            _menuItemSystemMenuVisibility.Click -= HandleClickMenuItemSystemMenuVisibility;
        }

        /// <summary>
        /// Switches the menu visibility.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemSystemMenuVisibility(object sender, EventArgs e) {
            // The switch is delegated entirely to the control. The item's Checked value is never
            // touched, so UpdateMenuSystem has nothing to sync.
            if (_graphicElement != null) {
                _graphicElement.SwitchMenuVisibility();
            }
        }

        /// <summary>
        /// Destroys the system menu.
        /// </summary>
        private void DestroyMenuSystem() {
            // The same teardown as OpenGL: detach, dispose the child, then dispose and clear the
            // root field.
            _menuItemSystem.SubItems.Clear();
            _menuItemSystemMenuVisibility.Dispose();
            _menuItemSystem.Dispose();
            _menuItemSystem = null;
        }
        #endregion

        #region Menu item view point

        #region Create menu

        /// <summary>
        /// Creates the view menu.
        /// </summary>
        private void CreateMenuViewPoint() {
            // Vue holds three nested single-choice groups followed by five independent toggles.
            // The groups are Représentation with five levels, Projection with two and Rendu with
            // four. Each group's handlers clear every sibling in the group before checking the
            // clicked item.
            _menuItemViewPoint = new ButtonItem();
            _menuItemViewPoint.Name = "_menuItemViewPoint";
            _menuItemViewPoint.Text = Traduction.TradWord("Vue");
            _barMenu.Items.Add(_menuItemViewPoint);
            // The representation levels live under this intermediate item. Their handlers
            // enumerate its SubItems to clear the previous choice, so only level items may be
            // added here.
            _menuItemViewRepresentation = new ButtonItem();
            _menuItemViewRepresentation.Name = "_menuItemViewRepresentation";
            _menuItemViewRepresentation.Text = Traduction.TradWord("Représentation");
            _menuItemViewPoint.SubItems.Add(_menuItemViewRepresentation);
            _menuItemViewRepresentationLevelStandard = new ButtonItem();
            _menuItemViewRepresentationLevelStandard.Name = "_menuItemViewRepresentationLevelStandard";
            _menuItemViewRepresentationLevelStandard.Text = Traduction.TradWord("Standard");
            _menuItemViewRepresentation.SubItems.Add(_menuItemViewRepresentationLevelStandard);
            _menuItemViewRepresentationLevelCusps = new ButtonItem();
            _menuItemViewRepresentationLevelCusps.Name = "_menuItemViewRepresentationLevelCusps";
            _menuItemViewRepresentationLevelCusps.Text = Traduction.TradWord("Crêtes");
            _menuItemViewRepresentation.SubItems.Add(_menuItemViewRepresentationLevelCusps);
            _menuItemViewRepresentationLevelPaths = new ButtonItem();
            _menuItemViewRepresentationLevelPaths.Name = "_menuItemViewRepresentationLevelPaths";
            _menuItemViewRepresentationLevelPaths.Text = Traduction.TradWord("Trajectoires");
            _menuItemViewRepresentation.SubItems.Add(_menuItemViewRepresentationLevelPaths);
            _menuItemViewRepresentationLevelPockets = new ButtonItem();
            _menuItemViewRepresentationLevelPockets.Name = "_menuItemViewRepresentationLevelPockets";
            _menuItemViewRepresentationLevelPockets.Text = Traduction.TradWord("Poches");
            _menuItemViewRepresentation.SubItems.Add(_menuItemViewRepresentationLevelPockets);
            _menuItemViewRepresentationLevelDebug = new ButtonItem();
            _menuItemViewRepresentationLevelDebug.Name = "_menuItemViewRepresentationLevelDebug";
            _menuItemViewRepresentationLevelDebug.Text = Traduction.TradWord("Debug");
            _menuItemViewRepresentation.SubItems.Add(_menuItemViewRepresentationLevelDebug);
            // Projection holds exactly the perspective and parallel items. The projection handlers
            // clear both before checking the clicked one.
            _menuItemViewProjection = new ButtonItem();
            _menuItemViewProjection.Name = "_menuItemViewProjection";
            _menuItemViewProjection.Text = Traduction.TradWord("Projection");
            _menuItemViewPoint.SubItems.Add(_menuItemViewProjection);
            _menuItemViewPerspectiveProjection = new ButtonItem();
            _menuItemViewPerspectiveProjection.Name =   
                "_menuItemViewPerspectiveProjection";
            _menuItemViewPerspectiveProjection.Text =
                Traduction.TradWord("Perspective");
            _menuItemViewProjection.SubItems.Add(
                _menuItemViewPerspectiveProjection);
            _menuItemViewSimpleProjection = new ButtonItem();
            _menuItemViewSimpleProjection.Name =   
                "_menuItemViewSimpleProjection";
            _menuItemViewSimpleProjection.Text =
                Traduction.TradWord("Parallèle");
            _menuItemViewProjection.SubItems.Add(
                _menuItemViewSimpleProjection);
            // Rendu's four children form one group. Each rendering handler sets both the stored
            // RenderingMode and the Eyeshot display mode.
            _menuItemViewRenderingMode = new ButtonItem();
            _menuItemViewRenderingMode.Name = "_menuItemViewRenderingMode";
            _menuItemViewRenderingMode.Text = Traduction.TradWord("Rendu");
            _menuItemViewPoint.SubItems.Add(_menuItemViewRenderingMode);
            _menuItemViewRenderingModeWireframe = new ButtonItem();
            _menuItemViewRenderingModeWireframe.Name = "_menuItemViewRenderingModeWireframe";
            _menuItemViewRenderingModeWireframe.Text = Traduction.TradWord("Filaire");
            _menuItemViewRenderingMode.SubItems.Add(_menuItemViewRenderingModeWireframe);
            _menuItemViewRenderingModeFlat = new ButtonItem();
            _menuItemViewRenderingModeFlat.Name = "_menuItemViewRenderingModeFlat";
            _menuItemViewRenderingModeFlat.Text = Traduction.TradWord("Plat");
            _menuItemViewRenderingMode.SubItems.Add(_menuItemViewRenderingModeFlat);
            _menuItemViewRenderingModeSmooth = new ButtonItem();
            _menuItemViewRenderingModeSmooth.Name = "_menuItemViewRenderingModeSmooth";
            _menuItemViewRenderingModeSmooth.Text = Traduction.TradWord("Lissé");
            _menuItemViewRenderingMode.SubItems.Add(_menuItemViewRenderingModeSmooth);
            _menuItemViewRenderingModeHiddenLine = new ButtonItem();
            _menuItemViewRenderingModeHiddenLine.Name = "_menuItemViewRenderingModeHiddenLine";
            _menuItemViewRenderingModeHiddenLine.Text = Traduction.TradWord("Lignes cachées");
            _menuItemViewRenderingMode.SubItems.Add(_menuItemViewRenderingModeHiddenLine);
            _menuItemViewShowTransparency = new ButtonItem();
            _menuItemViewShowTransparency.Name = "_menuItemViewShowTransparency";
            _menuItemViewShowTransparency.Text = Traduction.TradWord("Transparency");
            _menuItemViewShowTransparency.AlternateShortCutText = "";
            // BeginGroup puts a separator between the three submenus above and the five toggles
            // that follow.
            _menuItemViewShowTransparency.BeginGroup = true;
            _menuItemViewPoint.SubItems.Add(_menuItemViewShowTransparency);
            _menuItemViewShowBoundingBox = new ButtonItem();
            _menuItemViewShowBoundingBox.Name = "_menuItemViewShowBoundingBox";
            _menuItemViewShowBoundingBox.Text = Traduction.TradWord("Bounding box");
            _menuItemViewShowBoundingBox.AlternateShortCutText = "";
            _menuItemViewPoint.SubItems.Add(_menuItemViewShowBoundingBox);
            _menuItemViewShowCoordinateSystemIcon = new ButtonItem();
            _menuItemViewShowCoordinateSystemIcon.Name =
                "_menuItemViewShowCoordinateSystemIcon";
            // This item drives ShowCoordinateSystemSymbol even though its label reads "Paths", so
            // go by the field name when tracing its behaviour.
            _menuItemViewShowCoordinateSystemIcon.Text = Traduction.TradWord("Paths");
            _menuItemViewShowCoordinateSystemIcon.AlternateShortCutText = "";
            _menuItemViewPoint.SubItems.Add(
                _menuItemViewShowCoordinateSystemIcon);
            _menuItemViewShowOriginSymbol = new ButtonItem();
            _menuItemViewShowOriginSymbol.Name = "_menuItemViewShowOriginSymbol";
            _menuItemViewShowOriginSymbol.Text = Traduction.TradWord("Show origin symbol");
            _menuItemViewShowOriginSymbol.AlternateShortCutText = "";
            _menuItemViewPoint.SubItems.Add(_menuItemViewShowOriginSymbol);
            // The view cube toggle is last in the menu. Like the other four toggles, it has no
            // shortcut text.
            _menuItemViewShowViewCube = new ButtonItem();
            _menuItemViewShowViewCube.Name =   
                "_menuItemViewShowViewCube";
            _menuItemViewShowViewCube.Text =
                Traduction.TradWord("ViewCube");
            _menuItemViewShowViewCube.AlternateShortCutText = "";
            _menuItemViewPoint.SubItems.Add(
                _menuItemViewShowViewCube);
        }
        #endregion

        #region Update

        /// <summary>
        /// Updates the view menu with the graphic options values.
        /// </summary>
        /// <param name="options">The options.</param>
        private void UpdateMenuViews(ControlOptions options) {
            // Without an active viewport every Vue check mark keeps its previous state.
            IGraphicViewport viewportActive =
                _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                // Each level item is checked only when the stored level equals its own value, so
                // at most one of the five is checked. A level that matches none of them leaves all
                // five unchecked.
                _menuItemViewRepresentationLevelStandard.Checked = options[
                        viewportActive.Name]
                    .RepresentationLevel == RepresentationLevel.Standard;
                _menuItemViewRepresentationLevelCusps.Checked = options[
                        viewportActive.Name]
                    .RepresentationLevel == RepresentationLevel.Cusps;
                _menuItemViewRepresentationLevelPaths.Checked = options[
                        viewportActive.Name]
                    .RepresentationLevel == RepresentationLevel.Paths;
                _menuItemViewRepresentationLevelPockets.Checked = options[
                        viewportActive.Name]
                    .RepresentationLevel == RepresentationLevel.Pockets;
                _menuItemViewRepresentationLevelDebug.Checked = options[
                        viewportActive.Name]
                    .RepresentationLevel ==
                                                                RepresentationLevel.Debug;
                // The Filaire item is tied to RenderingMode.OutlinedWireframe, which its handler
                // also writes. The mapping has to stay identical in both places or the check mark
                // drifts.
                _menuItemViewRenderingModeWireframe.Checked = options[
                        viewportActive.Name]
                    .RenderingMode == RenderingMode.OutlinedWireframe;
                _menuItemViewRenderingModeFlat.Checked = options[
                    viewportActive.Name].RenderingMode ==
                                                           RenderingMode.Flat;
                // Lissé is tied to RenderingMode.Smooth. Its handler pairs it with Eyeshot's
                // Rendered display mode.
                _menuItemViewRenderingModeSmooth.Checked = options[
                        viewportActive.Name]
                    .RenderingMode == RenderingMode.Smooth;
                // Hidden-line rendering is stored as FlatHiddenLine. Its handler pairs it with
                // Eyeshot's HiddenLines display mode.
                _menuItemViewRenderingModeHiddenLine.Checked = options[
                        viewportActive.Name]
                    .RenderingMode == RenderingMode.FlatHiddenLine;
                // The five toggles copy booleans straight from the active viewport's options.
                _menuItemViewShowBoundingBox.Checked = options[
                    viewportActive.Name].ShowBoundingBox;
                _menuItemViewShowOriginSymbol.Checked = options[
                    viewportActive.Name].ShowOriginSymbol;
                _menuItemViewShowCoordinateSystemIcon.Checked = options[
                        viewportActive.Name]
                    .ShowCoordinateSystemSymbol;
                // The Perspective item is checked when the stored ProjectionType is Perspective,
                // and Parallèle when it is Orthographic. Any other value leaves both unchecked.
                _menuItemViewPerspectiveProjection.Checked = options[
                        viewportActive.Name]
                    .ProjectionType == ProjectionType.Perspective;
                _menuItemViewSimpleProjection.Checked = options[
                    viewportActive.Name].ProjectionType ==
                                                        ProjectionType
                                                        .Orthographic;
                _menuItemViewShowTransparency.Checked = options[
                    viewportActive.Name].ShowTransparency;
                // ShowViewCube is read back here so that the check reflects the value its handler
                // stored for this viewport.
                _menuItemViewShowViewCube.Checked = options[
                    viewportActive.Name].ShowViewCube;
            }
        }
        #endregion

        #region Handle & unhandle events

        /// <summary>
        /// Handles the view menu events.
        /// </summary>
        private void HandleMenuViewPointEvents() {
            // Each item in the three single-choice groups gets its own handler. The handler, not a
            // shared radio setting, clears the siblings.
            _menuItemViewRepresentationLevelStandard.Click +=
                HandleClickMenuItemViewRepresentationLevelStandard;
            _menuItemViewRepresentationLevelCusps.Click +=
                HandleClickMenuItemViewRepresentationLevelCusps;
            _menuItemViewRepresentationLevelPaths.Click +=
                HandleClickMenuItemViewRepresentationLevelPaths;
            _menuItemViewRepresentationLevelPockets.Click +=
                HandleClickMenuItemViewRepresentationLevelPockets;
            _menuItemViewRepresentationLevelDebug.Click +=
                HandleClickMenuItemViewRepresentationLevelDebug;
            // The projection items are wired to handlers that change both the stored option and
            // the Eyeshot camera.
            _menuItemViewPerspectiveProjection.Click += HandleClickMenuItemViewProjectionPerspective;
            _menuItemViewSimpleProjection.Click += HandleClickMenuItemViewProjectionParallel;
            _menuItemViewRenderingModeWireframe.Click +=
                HandleClickMenuItemViewRenderingWireframe;
            _menuItemViewRenderingModeFlat.Click +=
                HandleClickMenuItemViewRenderingFlat;
            _menuItemViewRenderingModeSmooth.Click +=
                HandleClickMenuItemViewRenderingSmooth;
            _menuItemViewRenderingModeHiddenLine.Click +=
                HandleClickMenuItemViewRenderingHiddenLine;
            // The five toggles act on the viewport through IGraphicEyeshotViewport calls rather
            // than only through stored options.
            _menuItemViewShowTransparency.Click += HandleClickMenuItemShowTransparency;
            _menuItemViewShowBoundingBox.Click += HandleClickMenuItemShowBoundingBox;
            _menuItemViewShowCoordinateSystemIcon.Click +=
                HandleClickMenuItemShowCoordinateSystemIcon;
            _menuItemViewShowOriginSymbol.Click += HandleClickMenuItemShowOriginSymbol;
            _menuItemViewShowViewCube.Click += HandleClickMenuItemShowViewCube;
        }

        /// <summary>
        /// Unhandles the view menu events.
        /// </summary>
        private void UnhandleMenuViewPointEvents() {
            // This mirrors HandleMenuViewPointEvents one for one, so every Vue item stops reacting
            // after it runs.
            _menuItemViewRepresentationLevelStandard.Click -=
                HandleClickMenuItemViewRepresentationLevelStandard;
            _menuItemViewRepresentationLevelCusps.Click -=
                HandleClickMenuItemViewRepresentationLevelCusps;
            _menuItemViewRepresentationLevelPaths.Click -=
                HandleClickMenuItemViewRepresentationLevelPaths;
            _menuItemViewRepresentationLevelPockets.Click -=
                HandleClickMenuItemViewRepresentationLevelPockets;
            _menuItemViewRepresentationLevelDebug.Click -=
                HandleClickMenuItemViewRepresentationLevelDebug;
            _menuItemViewPerspectiveProjection.Click -= HandleClickMenuItemViewProjectionPerspective;
            _menuItemViewSimpleProjection.Click -= HandleClickMenuItemViewProjectionParallel;
            _menuItemViewRenderingModeWireframe.Click -=
                HandleClickMenuItemViewRenderingWireframe;
            _menuItemViewRenderingModeFlat.Click -=
                HandleClickMenuItemViewRenderingFlat;
            _menuItemViewRenderingModeSmooth.Click -=
                HandleClickMenuItemViewRenderingSmooth;
            _menuItemViewRenderingModeHiddenLine.Click -=
                HandleClickMenuItemViewRenderingHiddenLine;
            _menuItemViewShowTransparency.Click -= HandleClickMenuItemShowTransparency;
            _menuItemViewShowBoundingBox.Click -= HandleClickMenuItemShowBoundingBox;
            _menuItemViewShowCoordinateSystemIcon.Click -=
                HandleClickMenuItemShowCoordinateSystemIcon;
            _menuItemViewShowOriginSymbol.Click -= HandleClickMenuItemShowOriginSymbol;
            _menuItemViewShowViewCube.Click -= HandleClickMenuItemShowViewCube;
        }
        #endregion

        #region Handle click representation level

        /// <summary>
        /// Handles the click menu item view representation level standard.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRepresentationLevelStandard(object sender,
            EventArgs e) {
            // A null active viewport makes the click a no-op, leaving both the checks and the
            // stored level untouched.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                // The enumerator is walked by hand with the same dispose-if-IDisposable step that
                // foreach performs. Each sibling is cast to ButtonItem and unchecked, which is why
                // the group must hold only ButtonItems.
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRepresentation.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                // After the clicked item is checked, the level is stored for the active viewport.
                // Clicking the already checked item still rewrites the same value and rebuilds.
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportActive.Name].RepresentationLevel =
                    RepresentationLevel.Standard;
                // The rebuild is needed because a representation level changes which entities are
                // generated, not only how they are drawn.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view representation level cusps.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRepresentationLevelCusps(object sender,
            EventArgs e) {
            // Worked example: with Standard checked, clicking Crêtes unchecks all five levels,
            // checks Crêtes, stores RepresentationLevel.Cusps and rebuilds the viewport.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                // The siblings are cleared before the sender is checked. Reversing the order would
                // uncheck the clicked item as well.
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRepresentation.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportActive.Name].RepresentationLevel =
                    RepresentationLevel.Cusps;
                // As with every level, the rebuild applies the stored value; nothing is set on the
                // Eyeshot viewport directly.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view representation level paths.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRepresentationLevelPaths(object sender,
            EventArgs e) {
            // The Trajectoires item stores RepresentationLevel.Paths using the same clear, check,
            // store and rebuild sequence.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRepresentation.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportActive.Name].RepresentationLevel =
                    RepresentationLevel.Paths;
                // The rebuild applies the Paths level to the active viewport only.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view representation level pockets.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRepresentationLevelPockets(object sender,
            EventArgs e) {
            // The Poches item stores RepresentationLevel.Pockets using the same sequence.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRepresentation.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportActive.Name].RepresentationLevel =
                    RepresentationLevel.Pockets;
                // The rebuild applies the Pockets level to the active viewport only.
                viewportActive.UpdateViewport(true, true);
            }
        }

        /// <summary>
        /// Handles the click menu item view representation level debug.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRepresentationLevelDebug(object sender,
            EventArgs e) {
            // The Debug level item is part of the Vue menu, so it exists whether or not debug mode
            // is on.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRepresentation.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportActive.Name].RepresentationLevel =
                    RepresentationLevel.Debug;
                // The rebuild applies the Debug level to the active viewport only.
                viewportActive.UpdateViewport(true, true);
            }
        }
        #endregion

        #region Handle click projection

        /// <summary>
        /// Handles the click menu item view perspective projection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewProjectionPerspective(object sender,
            EventArgs e) {
            // Only the two projection items are cleared here, leaving the representation and
            // rendering groups untouched.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewProjection.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                // Two different enums are kept in step: the stored ProjectionType from the
                // graphics options and Eyeshot's projectionType on the camera of the first inner
                // viewport.
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive
                        .Name]
                    .ProjectionType = ProjectionType.Perspective;
                ((ViewportEyeshot) viewportActive).Viewports[0]
                    .Camera.ProjectionMode =
                    projectionType.Perspective;
                // Projection handlers pass true to RefreshViewport, whereas the rendering-mode
                // handlers pass false.
                viewportActive.RefreshViewport(true);
            }
        }

        /// <summary>
        /// Handles the click menu item view parallel projection.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewProjectionParallel(object sender, EventArgs e) {
            // The Parallèle item maps to ProjectionType.Orthographic in the options and
            // projectionType.Orthographic on the camera.
            IGraphicViewport viewportActive = _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewProjection.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive
                        .Name]
                    .ProjectionType = ProjectionType.Orthographic;
                ((ViewportEyeshot) viewportActive).Viewports[0]
                    .Camera.ProjectionMode =
                    projectionType.Orthographic;
                // The camera change only becomes visible after this refresh.
                viewportActive.RefreshViewport(true);
            }
        }
        #endregion

        #region Handle click rendering mode

        /// <summary>
        /// Handles the click menu item view rendering wireframe.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRenderingWireframe(object sender,
            EventArgs e) {
            // The as cast skips viewports that are not IGraphicEyeshotViewport. The later direct
            // cast to ViewportEyeshot still throws if the viewport implements the interface
            // through some other class.
            IGraphicEyeshotViewport viewportActive =
                _graphicElement.ActiveViewport as IGraphicEyeshotViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRenderingMode.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                // Filaire stores OutlinedWireframe but sets Eyeshot's Wireframe display mode;
                // UpdateMenuViews checks this item against OutlinedWireframe.
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .RenderingMode = RenderingMode.OutlinedWireframe;
                ((ViewportEyeshot) viewportActive).Viewports[0].DisplayMode =
                    displayType.Wireframe;
                // Rendering handlers repaint with false, because only the display mode changed,
                // not the entities.
                viewportActive.RefreshViewport(false);
            }
        }

        /// <summary>
        /// Handles the click menu item view rendering flat.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRenderingFlat(object sender,
            EventArgs e) {
            // Unlike the wireframe handler, this gets a plain IGraphicViewport, so the direct cast
            // below throws for a non-Eyeshot viewport.
            IGraphicViewport viewportActive =
                _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRenderingMode.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                // Plat stores RenderingMode.Flat and pairs it with Eyeshot's Shaded display mode.
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .RenderingMode = RenderingMode.Flat;
                ((ViewportEyeshot) viewportActive).Viewports[0].DisplayMode =
                    displayType.Shaded;
                viewportActive.RefreshViewport(false);
            }
        }

        /// <summary>
        /// Handles the click menu item view rendering smooth.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRenderingSmooth(object sender,
            EventArgs e) {
            // The smooth handler follows the same clear, check, store, apply sequence as flat.
            IGraphicViewport viewportActive =
                _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRenderingMode.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                // Lissé stores RenderingMode.Smooth and pairs it with Eyeshot's Rendered display
                // mode.
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .RenderingMode = RenderingMode.Smooth;
                ((ViewportEyeshot) viewportActive).Viewports[0].DisplayMode =
                    displayType.Rendered;
                viewportActive.RefreshViewport(false);
            }
        }

        /// <summary>
        /// Handles the click menu item view rendering hidden line.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemViewRenderingHiddenLine(object sender,
            EventArgs e) {
            // The hidden-line handler follows the same sequence.
            IGraphicViewport viewportActive =
                _graphicElement.ActiveViewport;
            if (viewportActive != null) {
                System.Collections.IEnumerator enumButtonItemSibling = _menuItemViewRenderingMode.SubItems.GetEnumerator();
                try {
                    while (enumButtonItemSibling.MoveNext()) {
                        ((ButtonItem) enumButtonItemSibling.Current).Checked = false;
                    }
                } finally {
                    IDisposable disposable = enumButtonItemSibling as IDisposable;
                    disposable?.Dispose();
                }
                ((ButtonItem) sender).Checked = true;
                // Hidden-line mode stores FlatHiddenLine and pairs it with Eyeshot's HiddenLines
                // display mode.
                _graphicElement.GraphicsOptions[
                        _graphicElement.Name][viewportActive.Name]
                    .RenderingMode = RenderingMode.FlatHiddenLine;
                ((ViewportEyeshot) viewportActive).Viewports[0].DisplayMode =
                    displayType.HiddenLines;
                viewportActive.RefreshViewport(false);
            }
        }
        #endregion

        #region Handle click visibility

        /// <summary>
        /// Handles the click menu item show transparency.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemShowTransparency(object sender,
            EventArgs e) {
            // A non-Eyeshot active viewport makes the click a no-op, and the check mark does not
            // change.
            var viewportEyeshot =
                _graphicElement.ActiveViewport as
                    IGraphicEyeshotViewport;
            if (viewportEyeshot != null) {
                // The field is flipped, and the lines below read sender. These agree because the
                // click comes from this same item, whether by mouse or through RaiseShortCutEvent.
                _menuItemViewShowTransparency.Checked =
                    !_menuItemViewShowTransparency.Checked;
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportEyeshot.Name].ShowTransparency =
                    ((ButtonItem) sender).Checked;
                // The value goes straight to SetTransparency, and no separate refresh is called
                // here.
                viewportEyeshot.SetTransparency(((ButtonItem) sender).Checked);
            }
        }

        /// <summary>
        /// Handles the click menu item show bounding box.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemShowBoundingBox(object sender,
            EventArgs e) {
            // Bounding box toggling works only on IGraphicEyeshotViewport.
            var viewportEyeshot =
                _graphicElement.ActiveViewport as
                    IGraphicEyeshotViewport;
            if (viewportEyeshot != null) {
                _menuItemViewShowBoundingBox.Checked =
                    !_menuItemViewShowBoundingBox.Checked;
                // The stored value comes from sender, which is this same item just flipped above.
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportEyeshot.Name].ShowBoundingBox =
                    ((ButtonItem) sender).Checked;
                // The new check state selects between the two viewport calls, so the viewport
                // follows the menu rather than its previous state.
                if (_menuItemViewShowBoundingBox.Checked) {
                    viewportEyeshot.ShowBoundingBox();
                }
                else {
                    viewportEyeshot.HideBoundingBox();
                }
                // The redraw is needed because the show and hide calls only change state.
                viewportEyeshot.RefreshViewport(false);
            }
        }

        /// <summary>
        /// Handles the click menu item show origin symbol.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemShowOriginSymbol(object sender,
            EventArgs e) {
            // The origin symbol toggle works only on IGraphicEyeshotViewport.
            var viewportEyeshot =
                _graphicElement.ActiveViewport as
                    IGraphicEyeshotViewport;
            if (viewportEyeshot != null) {
                _menuItemViewShowOriginSymbol.Checked =
                    !_menuItemViewShowOriginSymbol.Checked;
                // The value is stored first, because the settings call below takes no flag and
                // gets the new value elsewhere.
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportEyeshot.Name]
                    .ShowOriginSymbol =
                    ((ButtonItem) sender).Checked;
                // The handler passes 0 here, as do the coordinate-system and view-cube handlers.
                viewportEyeshot.SetOriginSymbolSettings(0);
            }
        }

        /// <summary>
        /// Handles the click menu item show coordinate system icon.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemShowCoordinateSystemIcon(object sender,
            EventArgs e) {
            // The coordinate system icon toggle works only on IGraphicEyeshotViewport.
            var viewportEyeshot =
                _graphicElement.ActiveViewport as
                    IGraphicEyeshotViewport;
            if (viewportEyeshot != null) {
                _menuItemViewShowCoordinateSystemIcon.Checked = !_menuItemViewShowCoordinateSystemIcon.Checked;
                // The value is stored as ShowCoordinateSystemSymbol, the same option
                // UpdateMenuViews reads for this item.
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportEyeshot.Name]
                    .ShowCoordinateSystemSymbol = ((ButtonItem) sender)
                    .Checked;
                // The settings call takes no flag, so the stored option must already hold the new
                // value when it runs.
                viewportEyeshot
                    .SetCoordinateSystemIconSettings(0);
            }
        }

        /// <summary>
        /// Handles the click menu item show view cube.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemShowViewCube(object sender,
            EventArgs e) {
            // The view cube toggle works only on IGraphicEyeshotViewport.
            var viewportEyeshot =
                _graphicElement.ActiveViewport as
                    IGraphicEyeshotViewport;
            if (viewportEyeshot != null) {
                _menuItemViewShowViewCube.Checked = !_menuItemViewShowViewCube.Checked;
                // Unlike the other toggles, this reads the field rather than sender; both refer to
                // the same item.
                _graphicElement.GraphicsOptions[_graphicElement.Name][viewportEyeshot.Name].ShowViewCube = _menuItemViewShowViewCube.Checked;
                // The settings call runs after the store so that it sees the new ShowViewCube
                // value.
                viewportEyeshot.SetViewCubeSettings(0);
            }
        }
        #endregion

        /// <summary>
        /// Destroys the view menu.
        /// </summary>
        private void DestroyMenuViewPoint() {
            // The three nested lists are cleared before the root list, and only the Vue root is
            // disposed and set to null. The submenu and leaf fields keep their references, so
            // UnhandleMenuViewPointEvents can still run on them.
            _menuItemViewRepresentation.SubItems.Clear();
            _menuItemViewProjection.SubItems.Clear();
            _menuItemViewRenderingMode.SubItems.Clear();
            _menuItemViewPoint.SubItems.Clear();
            _menuItemViewPoint.Dispose();
            _menuItemViewPoint = null;
        }
        #endregion

        #region Menu item options

        /// <summary>
        /// Creates the options menu.
        /// </summary>
        private void CreateMenuItemOptions() {
            // Options holds one toggle for showing the tabs, which is stored at control level.
            _menuItemOptions = new ButtonItem();
            _menuItemOptions.Name = "_menuItemOptions";
            _menuItemOptions.Text = Traduction.TradWord("Options");
            _menuItemOptionShowTabs = new ButtonItem();
            _menuItemOptionShowTabs.Name = "_menuItemOptionShowTabs";
            _menuItemOptionShowTabs.Text = Traduction.TradWord("Afficher Tabulations / Reprise");
            _menuItemOptionShowTabs.AlternateShortCutText = "";
            _menuItemOptions.SubItems.Add(_menuItemOptionShowTabs);
            _barMenu.Items.Add(_menuItemOptions);
        }

        /// <summary>
        /// Updates the options menu with the graphic options values.
        /// </summary>
        /// <param name="options">The options.</param>
        private void UpdateMenuOptions(ControlOptions options) {
            // ShowTabs comes from the top-level options, so it does not depend on the active
            // viewport.
            _menuItemOptionShowTabs.Checked = options.ShowTabs;
        }

        /// <summary>
        /// Handles the options menu events.
        /// </summary>
        private void HandleMenuItemOptionsEvents() {
            // The single options item is wired here.
            _menuItemOptionShowTabs.Click += HandleClickMenuItemShowTabs;
        }

        /// <summary>
        /// Unhandles the options menu events.
        /// </summary>
        private void UnhandleMenuItemOptionsEvents() {
            // This removes the only handler attached by HandleMenuItemOptionsEvents.
            _menuItemOptionShowTabs.Click -= HandleClickMenuItemShowTabs;
        }

        /// <summary>
        /// Shows or hides the tabs.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleClickMenuItemShowTabs(object sender, EventArgs e) {
            ((ButtonItem) sender).Checked = !((ButtonItem) sender).Checked;
            // There is no viewport check, because the value belongs to the control. The check
            // flipped just above becomes GraphicsOptions[_graphicElement.Name].ShowTabs.
            _graphicElement.GraphicsOptions[_graphicElement.Name].ShowTabs =
                ((ButtonItem) sender).Checked;
            // SetTabs receives the value read from _graphicElement.ControlOptions, not the local
            // check.
            _graphicElement.SetTabs(_graphicElement.ControlOptions.ShowTabs);
        }

        /// <summary>
        /// Destroys the options menu.
        /// </summary>
        private void DestroyMenuItemOptions() {
            // The same detach, dispose-child, dispose-root sequence as the System and OpenGL
            // menus.
            _menuItemOptions.SubItems.Clear();
            _menuItemOptionShowTabs.Dispose();
            _menuItemOptions.Dispose();
            _menuItemOptions = null;
        }
        #endregion

        #endregion
    }
}
