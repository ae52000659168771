/*
 * Builds, exposes and tears down the DotNetBar menu bar of a graphics control. The constructor
 * sets up an empty bar docked at the top. Build, which can be overridden, empties the bar and
 * creates a fresh tree of ButtonItems whose captions come from Traduction.TradWord. It attaches
 * some branches only when the control's MenuOptions report advanced or debug mode, or when
 * Variables.IsModeDebugTech is set. Every item is created whatever those flags say, so the fields
 * and getters hold live objects after Build even for entries left off the menu. Dispose clears
 * each submenu collection, disposes every item and the bar, then nulls the bar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using DevComponents.DotNetBar;

using ValvoNia.Base;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Abstract base for a menu bar tied to one GraphicControl. The constructor is internal, so
    /// only types in this assembly can derive from it and create instances. The class owns the Bar
    /// and every ButtonItem it builds, and releases them in Dispose. It only reads the control it
    /// is given, for its menu option flags, and never disposes it.
    /// </summary>
    public abstract class GraphicMenu : IDisposable
    {
        #region Fields

        // Menus
        protected DevComponents.DotNetBar.Bar barMenu;
        /// <summary>
        /// Host whose Options.ControlOptions.MenuOptions flags (IsAdvancedMode and IsDebugMode)
        /// decide which branches Build attaches. Build reads them on every call, so a change to
        /// those flags shows in the menu only after the next Build.
        /// </summary>
        protected GraphicControl control;
        /// <summary>
        /// Items of the first top-level entry: two checkable mode toggles and a close entry. Like
        /// every mnu field below, these are null until Build runs, are replaced by new instances on
        /// each Build, and are disposed but not nulled by Dispose.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuMenu;
        protected DevComponents.DotNetBar.ButtonItem mnuMenuAdvancedMode;
        protected DevComponents.DotNetBar.ButtonItem mnuMenuDebugMode;
        protected DevComponents.DotNetBar.ButtonItem mnuMenuClose;
        /// <summary>
        /// Viewports entry and its only child, a checkable tab-visibility toggle. Build always puts
        /// this entry on the bar, whatever mode flags are set.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuViewports;
        protected DevComponents.DotNetBar.ButtonItem mnuViewportsShowTabs;

        /// <summary>
        /// Options top-level entry. Build adds it to the bar only in advanced mode, but it always
        /// creates it and its whole subtree, so the fields below are valid either way.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptions;

        /// <summary>
        /// Projection submenu with two choices. Neither choice sets AutoCheckOnClick, so their
        /// Checked state changes only when code sets it, and nothing here makes the two exclusive.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsProjection;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsProjectionOrthographic;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsProjectionPerspective;

        /// <summary>
        /// Rendering submenu with four choices. As with projection, none of them is auto-checked on
        /// click.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsRendering;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsRenderingShaded;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsRenderingRendered;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsRenderingWireframe;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsRenderingHiddenLines;

        /// <summary>
        /// Precision submenu: five fixed levels from very high to very low, plus a Custom entry, in
        /// that display order.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsPrecision;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsPrecisionVeryHigh;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsPrecisionHigh;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsPrecisionMedium;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsPrecisionLow;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsPrecisionVeryLow;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsPrecisionCustom;

        /// <summary>
        /// Views submenu and its checkable multi-viewport toggle. The toggle, the layout Type
        /// submenu and the four per-viewport selectors make up the submenu's six entries.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViews;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsMultiViewports;

        /// <summary>
        /// Layout choices under Views &gt; Type: a single view, two or three views split
        /// horizontally or vertically, and four views, going by the item names. None of them is
        /// auto-checked.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsType;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsTypeSingle;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsType2H;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsType2V;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsType3H;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsType3V;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsType4;

        /// <summary>
        /// Selector for the first viewport, with seven direction children (3D, top, bottom, front,
        /// rear, left, right). The View2, View3 and View4 groups below repeat this shape exactly.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1View3D;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1ViewTop;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1ViewBottom;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1ViewFront;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1ViewRear;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1ViewLeft;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView1ViewRight;

        /// <summary>
        /// Second viewport selector. Its children reuse the Name strings and caption keys of
        /// View1's children, so only the parent item tells them apart.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2View3D;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2ViewTop;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2ViewBottom;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2ViewFront;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2ViewRear;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2ViewLeft;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView2ViewRight;

        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3View3D;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3ViewTop;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3ViewBottom;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3ViewFront;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3ViewRear;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3ViewLeft;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView3ViewRight;

        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4View3D;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4ViewTop;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4ViewBottom;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4ViewFront;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4ViewRear;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4ViewLeft;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewsView4ViewRight;

        /// <summary>
        /// Checkable transparency toggle. Build gives it BeginGroup, so it opens a separated block
        /// of on/off display options in the Options submenu.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsTransparency;

        /// <summary>
        /// Checkable toggles for colors, the bounding box and grids, shown directly under
        /// transparency in the Options submenu.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsColors;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsBoundingBox;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsGrids;

        /// <summary>
        /// Checkable toggles for showing vertices and normals. Both carry Ctrl+Shift shortcut
        /// captions.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsVertices;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsNormals;

        /// <summary>
        /// Checkable toggles for the origin and the coordinate system icon. The icon's item Name is
        /// "coordinateSystem", not a form of the field name.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsOrigin;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsSystemIcon;

        /// <summary>
        /// Checkable toggles for toolbar, view cube, labels, legends and debug display. The debug
        /// toggle is attached only when the control's menu options are in debug mode.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsToolbar;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsViewCube;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsLabels;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsLegends;
        protected DevComponents.DotNetBar.ButtonItem mnuOptionsDebug;

        /// <summary>
        /// Commands top-level entry and its screenshot submenu, which offers the current view or
        /// the default view.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommands;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsScreenShot;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsScreenShotCurrentView;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsScreenShotDefaultView;
        /// <summary>
        /// Camera submenu, built from zoom, zoom-to-fit, zoom window, pan, rotate and a change-view
        /// submenu, in that display order.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCamera;

        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraZoom;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraZoomWindow;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraZoomFit;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraPan;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraRotate;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraChangeView;

        /// <summary>
        /// Fixed camera directions under Commands &gt; Camera &gt; change view. They reuse the same
        /// seven caption keys as the per-viewport direction items under Options &gt; Views.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraView3D;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraViewTop;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraViewBottom;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraViewFront;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraViewRear;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraViewLeft;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsCameraViewRight;

        /// <summary>
        /// Modeling submenu. Real and Fast are always attached; the other modeling branches below
        /// depend on the mode flags.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModeling;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingReal;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingFast;
        
        /// <summary>
        /// Custom modeling group with five entries (profiles, holes, scribings, markings,
        /// pocketings). It is attached only in advanced mode, and none of its entries is
        /// auto-checked.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingCustom;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingCustomProfiles;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingCustomHoles;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingCustomScribings;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingCustomMarkings;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingCustomPocketings;

        /// <summary>
        /// Activate group: a checkable parent with twelve checkable children, one per feature kind.
        /// It is attached only in debug mode.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivate;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateOutlines;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateInlines;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateBreaks;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateHoles;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateScribings;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateMarkings;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateLeadcuts;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateToolpaths;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateMacros;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateChamfers;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivateFolds;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingActivatePocketings;

        /// <summary>
        /// ShowSolids group, which mirrors Activate's twelve feature kinds, also checkable and also
        /// attached only in debug mode.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolids;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsOutlines;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsInlines;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsBreaks;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsHoles;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsScribings;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsMarkings;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsLeadcuts;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsToolpaths;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsMacros;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsChamfers;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsFolds;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowSolidsPocketings;

        /// <summary>
        /// Checkable deformed and machined display toggles, attached only in advanced mode.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowDeformed;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsModelingShowMachined;

        /// <summary>
        /// CAM, STEP, CAD and GXF display entries, attached only in debug mode. STEP additionally
        /// needs Variables.IsModeDebugTech.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsShowCAM;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsShowSTEP;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsShowCAD;
        protected DevComponents.DotNetBar.ButtonItem mnuCommandsShowGXF;

        /// <summary>
        /// Help top-level entry and its single child with an F12 shortcut caption.
        /// </summary>
        protected DevComponents.DotNetBar.ButtonItem mnuHelp;
        protected DevComponents.DotNetBar.ButtonItem mnuHelpOpenGL;
        #endregion Fields

        #region Properties

        /// <summary>
        /// Internal, so only this assembly can reach the bar itself, for example to dock it. The
        /// items are exposed publicly through the getters that follow. This getter returns null
        /// after Dispose.
        /// </summary>
        internal DevComponents.DotNetBar.Bar BarMenu
        {
            get { return barMenu; }
        }

        /// <summary>
        /// Each public getter returns its field as it stands at the time of the call. That is null
        /// before the first Build, a new ButtonItem after each Build, and a disposed object after
        /// Dispose. Handlers attached to an item taken before a rebuild stay on the old object, so
        /// wiring has to be redone after every Build.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuMenu
        {
            get { return mnuMenu; }
        }

        /// <summary>
        /// Checkable on click through AutoCheckOnClick. Nothing in this class reads its Checked
        /// state or writes IsAdvancedMode back from it.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuMenuAdvancedMode
        {
            get { return mnuMenuAdvancedMode; }
        }

        /// <summary>
        /// Returned even when Build left it out of the File submenu because
        /// Variables.IsModeDebugTech was false. The object exists but is not shown.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuMenuDebugMode
        {
            get { return mnuMenuDebugMode; }
        }

        /// <summary>
        /// Close entry. It carries a Ctrl+X caption and starts a separated group at the bottom of
        /// the File submenu.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuMenuClose
        {
            get { return mnuMenuClose; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuViewports
        {
            get { return mnuViewports; }
        }


        /// <summary>
        /// Checkable tab toggle with a Ctrl+T caption. It is the only child of the Viewports entry.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuViewportsShowTabs
        {
            get { return mnuViewportsShowTabs; }
        }


        /// <summary>
        /// The returned item may exist without being on the bar: Build adds it only when
        /// IsAdvancedMode is true.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptions
        {
            get { return mnuOptions; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsProjection
        {
            get { return mnuOptionsProjection; }
        }

        /// <summary>
        /// Orthographic and perspective are plain items. Their Checked flags are never set in this
        /// class.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsProjectionOrthographic
        {
            get { return mnuOptionsProjectionOrthographic; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsProjectionPerspective
        {
            get { return mnuOptionsProjectionPerspective; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsRendering
        {
            get { return mnuOptionsRendering; }
        }

        /// <summary>
        /// Getter order here differs from display order: Build lists rendered, shaded, wireframe
        /// and then hidden lines in the submenu.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsRenderingShaded
        {
            get { return mnuOptionsRenderingShaded; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsRenderingWireframe
        {
            get { return mnuOptionsRenderingWireframe; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsRenderingRendered
        {
            get { return mnuOptionsRenderingRendered; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsRenderingHiddenLines
        {
            get { return mnuOptionsRenderingHiddenLines; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsPrecision
        {
            get { return mnuOptionsPrecision; }
        }

        /// <summary>
        /// First of the five fixed precision levels. All six precision items are plain, not
        /// auto-checked.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsPrecisionVeryHigh
        {
            get { return mnuOptionsPrecisionVeryHigh; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsPrecisionHigh
        {
            get { return mnuOptionsPrecisionHigh; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsPrecisionMedium
        {
            get { return mnuOptionsPrecisionMedium; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsPrecisionLow
        {
            get { return mnuOptionsPrecisionLow; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsPrecisionVeryLow
        {
            get { return mnuOptionsPrecisionVeryLow; }
        }

        /// <summary>
        /// Shares the item Name "Custom" with the custom modeling entry, so a search by Name over
        /// the whole bar can return either one.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsPrecisionCustom
        {
            get { return mnuOptionsPrecisionCustom; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViews
        {
            get { return mnuOptionsViews; }
        }

        /// <summary>
        /// Checkable on click. It is the first of the Views submenu's six entries.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsMultiViewports
        {
            get { return mnuOptionsViewsMultiViewports; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsType
        {
            get { return mnuOptionsViewsType; }
        }

        /// <summary>
        /// First of six layout choices under Views &gt; Type. Build sets no Checked state on any of
        /// them.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsTypeSingle
        {
            get { return mnuOptionsViewsTypeSingle; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsType2H
        {
            get { return mnuOptionsViewsType2H; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsType2V
        {
            get { return mnuOptionsViewsType2V; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsType3H
        {
            get { return mnuOptionsViewsType3H; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsType3V
        {
            get { return mnuOptionsViewsType3V; }
        }

        /// <summary>
        /// Its item Name "4" also belongs to the fourth viewport selector, so Name alone does not
        /// tell the two apart.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsType4
        {
            get { return mnuOptionsViewsType4; }
        }

        /// <summary>
        /// Starts a separated group (BeginGroup) that splits the four viewport selectors from the
        /// multi-viewport toggle and the layout Type submenu.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1
        {
            get { return mnuOptionsViewsView1; }
        }

        /// <summary>
        /// Named "3D", like the 3D child of every other viewport selector. Use the field or getter,
        /// not the Name, to reach a specific one.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1View3D
        {
            get { return mnuOptionsViewsView1View3D; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1ViewTop
        {
            get { return mnuOptionsViewsView1ViewTop; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1ViewBottom
        {
            get { return mnuOptionsViewsView1ViewBottom; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1ViewFront
        {
            get { return mnuOptionsViewsView1ViewFront; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1ViewRear
        {
            get { return mnuOptionsViewsView1ViewRear; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1ViewLeft
        {
            get { return mnuOptionsViewsView1ViewLeft; }
        }

         public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView1ViewRight
        {
            get { return mnuOptionsViewsView1ViewRight; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2
        {
            get { return mnuOptionsViewsView2; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2View3D
        {
            get { return mnuOptionsViewsView2View3D; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2ViewTop
        {
            get { return mnuOptionsViewsView2ViewTop; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2ViewBottom
        {
            get { return mnuOptionsViewsView2ViewBottom; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2ViewFront
        {
            get { return mnuOptionsViewsView2ViewFront; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2ViewRear
        {
            get { return mnuOptionsViewsView2ViewRear; }
        }
       
        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2ViewLeft
        {
            get { return mnuOptionsViewsView2ViewLeft; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView2ViewRight
        {
            get { return mnuOptionsViewsView2ViewRight; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3
        {
            get { return mnuOptionsViewsView3; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3View3D
        {
            get { return mnuOptionsViewsView3View3D; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3ViewTop
        {
            get { return mnuOptionsViewsView3ViewTop; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3ViewBottom
        {
            get { return mnuOptionsViewsView3ViewBottom; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3ViewFront
        {
            get { return mnuOptionsViewsView3ViewFront; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3ViewRear
        {
            get { return mnuOptionsViewsView3ViewRear; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3ViewLeft
        {
            get { return mnuOptionsViewsView3ViewLeft; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView3ViewRight
        {
            get { return mnuOptionsViewsView3ViewRight; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4
        {
            get { return mnuOptionsViewsView4; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4View3D
        {
            get { return mnuOptionsViewsView4View3D; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4ViewTop
        {
            get { return mnuOptionsViewsView4ViewTop; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4ViewBottom
        {
            get { return mnuOptionsViewsView4ViewBottom; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4ViewFront
        {
            get { return mnuOptionsViewsView4ViewFront; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4ViewRear
        {
            get { return mnuOptionsViewsView4ViewRear; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4ViewLeft
        {
            get { return mnuOptionsViewsView4ViewLeft; }
        }

         public DevComponents.DotNetBar.ButtonItem MnuOptionsViewsView4ViewRight
        {
            get { return mnuOptionsViewsView4ViewRight; }
        }

        /// <summary>
        /// Checkable toggle with a Ctrl+Shift+T caption. It opens the separated block of display
        /// toggles in Options.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsTransparency
        {
            get { return mnuOptionsTransparency; }
        }

        /// <summary>
        /// Checkable toggle, the only one in that block of Options without a shortcut caption.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsColors
        {
            get { return mnuOptionsColors; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsBoundingBox
        {
            get { return mnuOptionsBoundingBox; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsGrids
        {
            get { return mnuOptionsGrids; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsNormals
        {
            get { return mnuOptionsNormals; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsVertices
        {
            get { return mnuOptionsVertices; }
        }

        /// <summary>
        /// Item Name is "coordinateSystem". Any lookup by Name has to use that string.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsSystemIcon
        {
            get { return mnuOptionsSystemIcon; }
        }


        public DevComponents.DotNetBar.ButtonItem MnuOptionsOrigin
        {
            get { return mnuOptionsOrigin; }
        }

        /// <summary>
        /// Item Name is "StatusBar", although this getter and its field are named Toolbar.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsToolbar
        {
            get { return mnuOptionsToolbar; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsLabels
        {
            get { return mnuOptionsLabels; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsLegends
        {
            get { return mnuOptionsLegends; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuOptionsViewCube
        {
            get { return mnuOptionsViewCube; }
        }

        /// <summary>
        /// Always created, but attached to Options only when MenuOptions.IsDebugMode is true.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuOptionsDebug
        {
            get { return mnuOptionsDebug; }
        }

        /// <summary>
        /// Always on the bar. Its child list grows in debug mode with the CAM, CAD, GXF and
        /// possibly STEP entries.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommands
        {
            get { return mnuCommands; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsScreenShot
        {
            get { return mnuCommandsScreenShot; }
        }

        /// <summary>
        /// One of the two screenshot choices, next to the default-view variant.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsScreenShotCurrentView
        {
            get { return mnuCommandsScreenShotCurrentView; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsScreenShotDefaultView
        {
            get { return mnuCommandsScreenShotDefaultView; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCamera
        {
            get { return mnuCommandsCamera; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraZoom
        {
            get { return mnuCommandsCameraZoom; }
        }

        /// <summary>
        /// Listed second in the camera submenu, between plain zoom and zoom window.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraZoomFit
        {
            get { return mnuCommandsCameraZoomFit; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraZoomWindow
        {
            get { return mnuCommandsCameraZoomWindow; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraPan
        {
            get { return mnuCommandsCameraPan; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraRotate
        {
            get { return mnuCommandsCameraRotate; }
        }

        /// <summary>
        /// Container for the seven fixed camera directions. It starts its own separated group in
        /// the camera submenu.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraChangeView
        {
            get { return mnuCommandsCameraChangeView; }
        }

        /// <summary>
        /// Named "View3D". The camera direction items use "View"-prefixed Names, unlike the
        /// per-viewport ones.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraView3D
        {
            get { return mnuCommandsCameraView3D; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraViewTop
        {
            get { return mnuCommandsCameraViewTop; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraViewBottom
        {
            get { return mnuCommandsCameraViewBottom; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraViewFront
        {
            get { return mnuCommandsCameraViewFront; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraViewRear
        {
            get { return mnuCommandsCameraViewRear; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraViewLeft
        {
            get { return mnuCommandsCameraViewLeft; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsCameraViewRight
        {
            get { return mnuCommandsCameraViewRight; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModeling
        {
            get { return mnuCommandsModeling; }
        }

        /// <summary>
        /// Real and Fast are the two modeling entries attached in every mode.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingReal
        {
            get { return mnuCommandsModelingReal; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingFast
        {
            get { return mnuCommandsModelingFast; }
        }

        /// <summary>
        /// Present in the Modeling submenu only in advanced mode.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingCustom
        {
            get { return mnuCommandsModelingCustom; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingCustomProfiles
        {
            get { return mnuCommandsModelingCustomProfiles; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingCustomHoles
        {
            get { return mnuCommandsModelingCustomHoles; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingCustomMarkings
        {
            get { return mnuCommandsModelingCustomMarkings; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingCustomScribings
        {
            get { return mnuCommandsModelingCustomScribings; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingCustomPocketings
        {
            get { return mnuCommandsModelingCustomPocketings; }
        }

        /// <summary>
        /// Parent that is itself auto-checked on click, though it also opens its twelve children.
        /// Attached only in debug mode.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivate
        {
            get { return mnuCommandsModelingActivate; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateOutlines
        {
            get { return mnuCommandsModelingActivateOutlines; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateInlines
        {
            get { return mnuCommandsModelingActivateInlines; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateBreaks
        {
            get { return mnuCommandsModelingActivateBreaks; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateHoles
        {
            get { return mnuCommandsModelingActivateHoles; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateScribings
        {
            get { return mnuCommandsModelingActivateScribings; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateMarkings
        {
            get { return mnuCommandsModelingActivateMarkings; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateLeadcuts
        {
            get { return mnuCommandsModelingActivateLeadcuts; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateToolpaths
        {
            get { return mnuCommandsModelingActivateToolpaths; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateMacros
        {
            get { return mnuCommandsModelingActivateMacros; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateChamfers
        {
            get { return mnuCommandsModelingActivateChamfers; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivateFolds
        {
            get { return mnuCommandsModelingActivateFolds; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingActivatePocketings
        {
            get { return mnuCommandsModelingActivatePocketings; }
        }

        /// <summary>
        /// Also auto-checked and a container at once. It follows Activate at the end of the
        /// Modeling submenu in debug mode.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolids
        {
            get { return mnuCommandsModelingShowSolids; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsOutlines
        {
            get { return mnuCommandsModelingShowSolidsOutlines; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsInlines
        {
            get { return mnuCommandsModelingShowSolidsInlines; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsBreaks
        {
            get { return mnuCommandsModelingShowSolidsBreaks; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsHoles
        {
            get { return mnuCommandsModelingShowSolidsHoles; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsScribings
        {
            get { return mnuCommandsModelingShowSolidsScribings; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsMarkings
        {
            get { return mnuCommandsModelingShowSolidsMarkings; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsLeadcuts
        {
            get { return mnuCommandsModelingShowSolidsLeadcuts; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsToolpaths
        {
            get { return mnuCommandsModelingShowSolidsToolpaths; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsMacros
        {
            get { return mnuCommandsModelingShowSolidsMacros; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsChamfers
        {
            get { return mnuCommandsModelingShowSolidsChamfers; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsFolds
        {
            get { return mnuCommandsModelingShowSolidsFolds; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowSolidsPocketings
        {
            get { return mnuCommandsModelingShowSolidsPocketings; }
        }

        /// <summary>
        /// Advanced-mode toggle that starts a separated group in the Modeling submenu.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowDeformed
        {
            get { return mnuCommandsModelingShowDeformed; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsModelingShowMachined
        {
            get { return mnuCommandsModelingShowMachined; }
        }

        /// <summary>
        /// Debug-only entry that starts a separated group at the end of the Commands submenu.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsShowCAM
        {
            get { return mnuCommandsShowCAM; }
        }

        /// <summary>
        /// Attached only when debug mode and Variables.IsModeDebugTech are both on. Otherwise it
        /// exists but is not shown.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuCommandsShowSTEP
        {
            get { return mnuCommandsShowSTEP; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsShowCAD
        {
            get { return mnuCommandsShowCAD; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuCommandsShowGXF
        {
            get { return mnuCommandsShowGXF; }
        }

        public DevComponents.DotNetBar.ButtonItem MnuHelp
        {
            get { return mnuHelp; }
        }

        /// <summary>
        /// Sole child of Help. It shows F12 as its shortcut caption.
        /// </summary>
        public DevComponents.DotNetBar.ButtonItem MnuHelpOpenGL
        {
            get { return mnuHelpOpenGL; }
        }
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicMenu"/> class.
        /// </summary>
        internal GraphicMenu(GraphicControl control)
        {
            // Stored without a null check. Build first dereferences it when it tests the debug
            // flag for the Options submenu, so a null control fails there, not here.
            this.control = control;

            // The bar is created once, here, rather than in Build. Rebuilds therefore refill the
            // same Bar object, and anything holding BarMenu keeps a valid reference across them.
            this.barMenu = new DevComponents.DotNetBar.Bar();
            // Accessibility metadata marks the bar as a menu bar for screen readers and UI
            // automation.
            this.barMenu.AccessibleDescription = "Menu bar";
            this.barMenu.AccessibleName = "barMenu";
            this.barMenu.AccessibleRole = AccessibleRole.MenuBar;
            // Docked at the top edge. With the fixed Location the bar starts at the host's
            // top-left corner.
            this.barMenu.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.barMenu.Location = new System.Drawing.Point(0, 0);
            // Puts the bar in DotNetBar's menu-bar mode, so its top-level ButtonItems drop down
            // their SubItems as menus.
            this.barMenu.MenuBar = true;
            this.barMenu.Name = "barMenu";
            // The 800 by 24 size is only a starting size. Stretch lets the bar take the full width
            // of its dock side.
            this.barMenu.Size = new System.Drawing.Size(800, 24);
            this.barMenu.Stretch = true;
            // VS2005 visual style for the bar and its drop-downs.
            this.barMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2005;
            // Kept out of the tab order, so keyboard tabbing skips the menu bar.
            this.barMenu.TabIndex = 0;
            this.barMenu.TabStop = false;
            // Bar caption from the two-argument TradWord overload. The same key is used alone for
            // the first menu entry's caption in Build.
            this.barMenu.Text = Traduction.TradWord(29261, 29261);
            // Shows tooltips, turns on the dock-tab close button, and blocks user customization of
            // the bar's items.
            this.barMenu.DockTabCloseButtonVisible = true;
            this.barMenu.ShowToolTips = true;
            this.barMenu.CanCustomize = false;
        }
        #endregion Constructors

        #region Methods

 

        /// <summary>
        /// Builds this instance.
        /// </summary>
        public virtual void Build()
        {
            #region MenuBar

            // Detaches the previous build's items from the bar before new ones are created. The
            // fields are then overwritten, so old items are reachable only through references
            // callers kept.
            this.barMenu.Items.Clear();

            // Create button for File menu
            this.mnuMenu = new DevComponents.DotNetBar.ButtonItem();
            // Item Names are plain identifiers, independent of the translated captions. They stay
            // the same whatever language TradWord serves.
            this.mnuMenu.Name = "file";
            this.mnuMenu.Text = Traduction.TradWord(29261);

            // Create Sub menus
            this.mnuMenuAdvancedMode = new DevComponents.DotNetBar.ButtonItem();
            this.mnuMenuAdvancedMode.Name = "advancedMode";
            // Caption looked up from a numeric key. The key's meaning lives in Traduction, not
            // here.
            this.mnuMenuAdvancedMode.Text = Traduction.TradWord(29959);
            // AutoCheckOnClick flips the item's Checked flag on each click. Acting on that state
            // is left to whoever handles the item.
            this.mnuMenuAdvancedMode.AutoCheckOnClick = true;

            // Created unconditionally, even though it is shown only when Variables.IsModeDebugTech
            // is set. This keeps the getter and Dispose free of null checks for it.
            this.mnuMenuDebugMode = new DevComponents.DotNetBar.ButtonItem();
            this.mnuMenuDebugMode.Name = "debug";
            this.mnuMenuDebugMode.Text = Traduction.TradWord(29630);
            this.mnuMenuDebugMode.AutoCheckOnClick = true;

            // The close entry, with a separator before it from BeginGroup.
            this.mnuMenuClose = new DevComponents.DotNetBar.ButtonItem();
            this.mnuMenuClose.Name = "exit";
            this.mnuMenuClose.Text = Traduction.TradWord(29545);
            // AlternateShortCutText only sets the shortcut text drawn beside the caption. No key
            // binding is set up in this class.
            this.mnuMenuClose.AlternateShortCutText = "Ctrl+X";
            this.mnuMenuClose.BeginGroup = true;

            // Add Sub menus into File menu
            this.mnuMenu.SubItems.Add(this.mnuMenuAdvancedMode);

            // A static flag on Variables, independent of the control's MenuOptions. It gates this
            // item here and the STEP command further down.
            if (Variables.IsModeDebugTech)
            {

                this.mnuMenu.SubItems.Add(this.mnuMenuDebugMode);
            }

            // Added last so the close entry, with its separator, sits at the bottom of the File
            // submenu.
            this.mnuMenu.SubItems.Add(this.mnuMenuClose);





            // Viewports entry, always added to the bar right after the File entry.
            this.mnuViewports = new DevComponents.DotNetBar.ButtonItem();
            this.mnuViewports.Name = "Viewports";
            this.mnuViewports.Text = Traduction.TradWord(29763);


            // Checkable tab toggle with a Ctrl+T caption.
            this.mnuViewportsShowTabs = new DevComponents.DotNetBar.ButtonItem();
            this.mnuViewportsShowTabs.Name = "ShowTabs";
            this.mnuViewportsShowTabs.Text = Traduction.TradWord(29910);
            this.mnuViewportsShowTabs.AutoCheckOnClick = true;
            this.mnuViewportsShowTabs.AlternateShortCutText = "Ctrl+T";


            this.mnuViewports.SubItems.Add(this.mnuViewportsShowTabs);





            // Create options Menu Item
            this.mnuOptions = new DevComponents.DotNetBar.ButtonItem();
            // The Options entry is built in full even when it will not be attached to the bar.
            this.mnuOptions.Name = "options";
            this.mnuOptions.Text = Traduction.TradWord(29968);

            // Create Options sub menus


            // Projection
            this.mnuOptionsProjection = new DevComponents.DotNetBar.ButtonItem();
            // Projection container. Its two children are attached through AddRange, so their order
            // on screen follows the array.
            this.mnuOptionsProjection.Name = "projection";
            this.mnuOptionsProjection.Text = Traduction.TradWord(29173);

            // Orthographic
            this.mnuOptionsProjectionOrthographic = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsProjectionOrthographic.Name = "orthographic";
            this.mnuOptionsProjectionOrthographic.Text = Traduction.TradWord(29555);

            // Perspective
            this.mnuOptionsProjectionPerspective = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsProjectionPerspective.Name = "perspective";
            this.mnuOptionsProjectionPerspective.Text = Traduction.TradWord(30410);

            // Add OrthographicProjection and prespective into projection
            this.mnuOptionsProjection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsProjectionOrthographic,
                                                                                         mnuOptionsProjectionPerspective });







            // Rendering container. The AddRange array that follows, not the order of creation
            // here, fixes the on-screen order of its four choices.
            this.mnuOptionsRendering = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsRendering.Name = "rendering";
            this.mnuOptionsRendering.Text = Traduction.TradWord(29493);

            // Created first and listed first. Shaded follows it in the submenu even though its
            // field is declared before Rendered.
            this.mnuOptionsRenderingRendered = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsRenderingRendered.Name = "rendered";
            this.mnuOptionsRenderingRendered.Text = Traduction.TradWord(29626);

            this.mnuOptionsRenderingShaded = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsRenderingShaded.Name = "shaded";
            this.mnuOptionsRenderingShaded.Text = Traduction.TradWord(30300);

            this.mnuOptionsRenderingWireframe = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsRenderingWireframe.Name = "wireframe";
            this.mnuOptionsRenderingWireframe.Text = Traduction.TradWord(29636);

            this.mnuOptionsRenderingHiddenLines = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsRenderingHiddenLines.Name = "hidden";
            this.mnuOptionsRenderingHiddenLines.Text = Traduction.TradWord(29591);

            // Display order: rendered, shaded, wireframe, hidden lines.
            this.mnuOptionsRendering.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsRenderingRendered,
                                                                                            mnuOptionsRenderingShaded ,
                                                                                            mnuOptionsRenderingWireframe,
                                                                                            mnuOptionsRenderingHiddenLines});








            // Precision sub Menu
            this.mnuOptionsPrecision = new DevComponents.DotNetBar.ButtonItem();
            // Precision container. Its six children are attached in declaration order through
            // AddRange.
            this.mnuOptionsPrecision.Name = "Precision";
            this.mnuOptionsPrecision.Text = Traduction.TradWord(29583);

            this.mnuOptionsPrecisionVeryHigh = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsPrecisionVeryHigh.Name = "VeryHigh";
            this.mnuOptionsPrecisionVeryHigh.Text = Traduction.TradWord(30491);

            this.mnuOptionsPrecisionHigh = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsPrecisionHigh.Name = "High";
            this.mnuOptionsPrecisionHigh.Text = Traduction.TradWord(30414);

            this.mnuOptionsPrecisionMedium = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsPrecisionMedium.Name = "Medium";
            this.mnuOptionsPrecisionMedium.Text = Traduction.TradWord(30411);

            this.mnuOptionsPrecisionLow = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsPrecisionLow.Name = "Low";
            this.mnuOptionsPrecisionLow.Text = Traduction.TradWord(30253);

            this.mnuOptionsPrecisionVeryLow = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsPrecisionVeryLow.Name = "VeryLow";
            this.mnuOptionsPrecisionVeryLow.Text = Traduction.TradWord(30379);

            // Named "Custom", the same Name the custom modeling entry uses later.
            this.mnuOptionsPrecisionCustom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsPrecisionCustom.Name = "Custom";
            this.mnuOptionsPrecisionCustom.Text = Traduction.TradWord(29538);

            // Add menu items in Precision Menu---------------------------
            this.mnuOptionsPrecision.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsPrecisionVeryHigh,
                                                                                           mnuOptionsPrecisionHigh,
                                                                                           mnuOptionsPrecisionMedium ,
                                                                                           mnuOptionsPrecisionLow,
                                                                                           mnuOptionsPrecisionVeryLow,
                                                                                           mnuOptionsPrecisionCustom});

            // Views Menu
            this.mnuOptionsViews = new DevComponents.DotNetBar.ButtonItem();
            // Views container. Its six entries are attached together once every child group is
            // built.
            this.mnuOptionsViews.Name = "Views";
            this.mnuOptionsViews.Text = Traduction.TradWord(29488);

            //  Views > Multi Viewports
            this.mnuOptionsViewsMultiViewports = new DevComponents.DotNetBar.ButtonItem();
            // Checkable multi-viewport toggle, the first entry of Views.
            this.mnuOptionsViewsMultiViewports.Name = "MultiViewports";
            this.mnuOptionsViewsMultiViewports.Text = Traduction.TradWord(29871);
            this.mnuOptionsViewsMultiViewports.AutoCheckOnClick = true;


            //  Views > Type
            this.mnuOptionsViewsType = new DevComponents.DotNetBar.ButtonItem();
            // Layout Type container for six plain choices.
            this.mnuOptionsViewsType.Name = "Type";
            this.mnuOptionsViewsType.Text = Traduction.TradWord(29555);

            //  Views > Type > Single
            this.mnuOptionsViewsTypeSingle = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsTypeSingle.Name = "Single";
            this.mnuOptionsViewsTypeSingle.Text = Traduction.TradWord(30215);

            //  Views > Type > 2H
            this.mnuOptionsViewsType2H = new DevComponents.DotNetBar.ButtonItem();
            // Item Names for the layouts keep the digit-plus-letter form: 2H, 2V, 3H, 3V.
            this.mnuOptionsViewsType2H.Name = "2H";
            this.mnuOptionsViewsType2H.Text = Traduction.TradWord(30127);

            //  Views > Type > 2V
            this.mnuOptionsViewsType2V = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsType2V.Name = "2V";
            this.mnuOptionsViewsType2V.Text = Traduction.TradWord(30133);

            //  Views > Type > 3H
            this.mnuOptionsViewsType3H = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsType3H.Name = "3H";
            this.mnuOptionsViewsType3H.Text = Traduction.TradWord(30137);

            //  Views > Type > 3V
            this.mnuOptionsViewsType3V = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsType3V.Name = "3V";
            this.mnuOptionsViewsType3V.Text = Traduction.TradWord(30105);

            //  Views > Type > 4
            this.mnuOptionsViewsType4 = new DevComponents.DotNetBar.ButtonItem();
            // Name "4" here and on the fourth viewport selector below. Name-based searches must
            // take both into account.
            this.mnuOptionsViewsType4.Name = "4";
            this.mnuOptionsViewsType4.Text = Traduction.TradWord(30241);

            // Add Type Menu and sub menu
            this.mnuOptionsViewsType.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsViewsTypeSingle,
                                                                                                  mnuOptionsViewsType2H,
                                                                                                  mnuOptionsViewsType2V,
                                                                                                  mnuOptionsViewsType3H,
                                                                                                  mnuOptionsViewsType3V,
                                                                                                  mnuOptionsViewsType4});

            //  Views > 1
            this.mnuOptionsViewsView1 = new DevComponents.DotNetBar.ButtonItem();
            // First viewport selector. BeginGroup draws a separator above it, grouping all four
            // selectors.
            this.mnuOptionsViewsView1.Name = "1";
            this.mnuOptionsViewsView1.Text = Traduction.TradWord(30348);
            this.mnuOptionsViewsView1.BeginGroup = true;

            //  Views > 1 > 3D
            this.mnuOptionsViewsView1View3D = new DevComponents.DotNetBar.ButtonItem();
            // Direction children get the same Names in all four viewport groups. The parent item
            // is what separates them.
            this.mnuOptionsViewsView1View3D.Name = "3D";
            this.mnuOptionsViewsView1View3D.Text = Traduction.TradWord(30409);


            //  Views > 1 > Top
            this.mnuOptionsViewsView1ViewTop = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView1ViewTop.Name = "Top";
            this.mnuOptionsViewsView1ViewTop.Text = Traduction.TradWord(30055);

            //  Views > 1 > Bottom
            this.mnuOptionsViewsView1ViewBottom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView1ViewBottom.Name = "Bottom";
            this.mnuOptionsViewsView1ViewBottom.Text = Traduction.TradWord(30037);

            //  Views > 1 > Front
            this.mnuOptionsViewsView1ViewFront = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView1ViewFront.Name = "Front";
            this.mnuOptionsViewsView1ViewFront.Text = Traduction.TradWord(29264);

            //  Views > 1 > Rear
            this.mnuOptionsViewsView1ViewRear = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView1ViewRear.Name = "Rear";
            this.mnuOptionsViewsView1ViewRear.Text = Traduction.TradWord(29366);

            //  Views > 1 > Left
            this.mnuOptionsViewsView1ViewLeft = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView1ViewLeft.Name = "Left";
            this.mnuOptionsViewsView1ViewLeft.Text = Traduction.TradWord(29785);

            //  Views > 1 > Right
            this.mnuOptionsViewsView1ViewRight = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView1ViewRight.Name = "Right";
            this.mnuOptionsViewsView1ViewRight.Text = Traduction.TradWord(29770);

            // Add View1  sub Menu's
            this.mnuOptionsViewsView1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsViewsView1View3D,
                                                                                               mnuOptionsViewsView1ViewTop ,
                                                                                               mnuOptionsViewsView1ViewBottom ,
                                                                                               mnuOptionsViewsView1ViewFront,
                                                                                               mnuOptionsViewsView1ViewRear,
                                                                                               mnuOptionsViewsView1ViewLeft,
                                                                                               mnuOptionsViewsView1ViewRight});

            //  Views > 2
            this.mnuOptionsViewsView2 = new DevComponents.DotNetBar.ButtonItem();
            // Each viewport selector gets its own caption key, while the direction children share
            // keys across all groups.
            this.mnuOptionsViewsView2.Name = "2";
            this.mnuOptionsViewsView2.Text = Traduction.TradWord(29806);

            //  Views > 2 > 3D
            this.mnuOptionsViewsView2View3D = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView2View3D.Name = "3D";
            this.mnuOptionsViewsView2View3D.Text = Traduction.TradWord(30409);

            //  Views > 2 > Top
            this.mnuOptionsViewsView2ViewTop = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView2ViewTop.Name = "Top";
            this.mnuOptionsViewsView2ViewTop.Text = Traduction.TradWord(30055);

            //  Views > 2 > Bottom
            this.mnuOptionsViewsView2ViewBottom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView2ViewBottom.Name = "Bottom";
            this.mnuOptionsViewsView2ViewBottom.Text = Traduction.TradWord(30037);

            //  Views > 2 > Front
            this.mnuOptionsViewsView2ViewFront = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView2ViewFront.Name = "Front";
            this.mnuOptionsViewsView2ViewFront.Text = Traduction.TradWord(29264);

            //  Views > 2 > Rear
            this.mnuOptionsViewsView2ViewRear = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView2ViewRear.Name = "Rear";
            this.mnuOptionsViewsView2ViewRear.Text = Traduction.TradWord(29366);

            //  Views > 2 > Left
            this.mnuOptionsViewsView2ViewLeft = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView2ViewLeft.Name = "Left";
            this.mnuOptionsViewsView2ViewLeft.Text = Traduction.TradWord(29785);

            //  Views > 2 > Right
            this.mnuOptionsViewsView2ViewRight = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView2ViewRight.Name = "Right";
            this.mnuOptionsViewsView2ViewRight.Text = Traduction.TradWord(29770);

            // Add View2  sub Menu's
            this.mnuOptionsViewsView2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsViewsView2View3D,
                                                                                              mnuOptionsViewsView2ViewTop ,
                                                                                              mnuOptionsViewsView2ViewBottom ,
                                                                                              mnuOptionsViewsView2ViewFront,
                                                                                              mnuOptionsViewsView2ViewRear,
                                                                                              mnuOptionsViewsView2ViewLeft,
                                                                                              mnuOptionsViewsView2ViewRight});

            //  Views > 3
            this.mnuOptionsViewsView3 = new DevComponents.DotNetBar.ButtonItem();
            // Third selector. Its children copy View1's Names and caption keys.
            this.mnuOptionsViewsView3.Name = "3";
            this.mnuOptionsViewsView3.Text = Traduction.TradWord(30421);

            //  Views > 3 > 3D
            this.mnuOptionsViewsView3View3D = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView3View3D.Name = "3D";
            this.mnuOptionsViewsView3View3D.Text = Traduction.TradWord(30409);

            //  Views > 3 > Top
            this.mnuOptionsViewsView3ViewTop = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView3ViewTop.Name = "Top";
            this.mnuOptionsViewsView3ViewTop.Text = Traduction.TradWord(30055);

            //  Views > 3 > Bottom
            this.mnuOptionsViewsView3ViewBottom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView3ViewBottom.Name = "Bottom";
            this.mnuOptionsViewsView3ViewBottom.Text = Traduction.TradWord(30037);

            //  Views > 3 > Front
            this.mnuOptionsViewsView3ViewFront = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView3ViewFront.Name = "Front";
            this.mnuOptionsViewsView3ViewFront.Text = Traduction.TradWord(29264);

            //  Views > 3 > Rear
            this.mnuOptionsViewsView3ViewRear = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView3ViewRear.Name = "Rear";
            this.mnuOptionsViewsView3ViewRear.Text = Traduction.TradWord(29366);

            //  Views > 3 > Left
            this.mnuOptionsViewsView3ViewLeft = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView3ViewLeft.Name = "Left";
            this.mnuOptionsViewsView3ViewLeft.Text = Traduction.TradWord(29785);

            //  Views > 3 > Right
            this.mnuOptionsViewsView3ViewRight = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView3ViewRight.Name = "Right";
            this.mnuOptionsViewsView3ViewRight.Text = Traduction.TradWord(29770);

            // Add View3  sub Menu's
            this.mnuOptionsViewsView3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsViewsView3View3D,
                                                                                              mnuOptionsViewsView3ViewTop ,
                                                                                              mnuOptionsViewsView3ViewBottom ,
                                                                                              mnuOptionsViewsView3ViewFront,
                                                                                              mnuOptionsViewsView3ViewRear,
                                                                                              mnuOptionsViewsView3ViewLeft,
                                                                                              mnuOptionsViewsView3ViewRight});

            //  Views > 4
            this.mnuOptionsViewsView4 = new DevComponents.DotNetBar.ButtonItem();
            // Fourth selector, named "4" like the four-view layout choice.
            this.mnuOptionsViewsView4.Name = "4";
            this.mnuOptionsViewsView4.Text = Traduction.TradWord(29216);

            //  Views > 4 > 3D
            this.mnuOptionsViewsView4View3D = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView4View3D.Name = "3D";
            this.mnuOptionsViewsView4View3D.Text = Traduction.TradWord(30409);

            //  Views > 4 > Top
            this.mnuOptionsViewsView4ViewTop = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView4ViewTop.Name = "Top";
            this.mnuOptionsViewsView4ViewTop.Text = Traduction.TradWord(30055);

            //  Views > 4 > Bottom
            this.mnuOptionsViewsView4ViewBottom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView4ViewBottom.Name = "Bottom";
            this.mnuOptionsViewsView4ViewBottom.Text = Traduction.TradWord(30037);

            //  Views > 4 > Front
            this.mnuOptionsViewsView4ViewFront = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView4ViewFront.Name = "Front";
            this.mnuOptionsViewsView4ViewFront.Text = Traduction.TradWord(29264);

            //  Views > 4 > Rear
            this.mnuOptionsViewsView4ViewRear = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView4ViewRear.Name = "Rear";
            this.mnuOptionsViewsView4ViewRear.Text = Traduction.TradWord(29366);

            //  Views > 4 > Left
            this.mnuOptionsViewsView4ViewLeft = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView4ViewLeft.Name = "Left";
            this.mnuOptionsViewsView4ViewLeft.Text = Traduction.TradWord(29785);

            //  Views > 4 > Right
            this.mnuOptionsViewsView4ViewRight = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewsView4ViewRight.Name = "Right";
            this.mnuOptionsViewsView4ViewRight.Text = Traduction.TradWord(29770);

            // Add View4  sub Menu's
            this.mnuOptionsViewsView4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsViewsView4View3D,
                                                                                              mnuOptionsViewsView4ViewTop ,
                                                                                              mnuOptionsViewsView4ViewBottom ,
                                                                                              mnuOptionsViewsView4ViewFront,
                                                                                              mnuOptionsViewsView4ViewRear,
                                                                                              mnuOptionsViewsView4ViewLeft,
                                                                                              mnuOptionsViewsView4ViewRight});




            // add Type1, Type2H, type2V, type3H, type3V, type4.....
            this.mnuOptionsViews.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuOptionsViewsMultiViewports,
                                                                                         mnuOptionsViewsType,
                                                                                         mnuOptionsViewsView1,
                                                                                         mnuOptionsViewsView2,
                                                                                         mnuOptionsViewsView3,
                                                                                         mnuOptionsViewsView4});


            // transparency
            this.mnuOptionsTransparency = new DevComponents.DotNetBar.ButtonItem();
            // Transparency toggle, created with BeginGroup so a separator divides the submenus
            // above from the toggles below.
            this.mnuOptionsTransparency.Name = "transparency";
            this.mnuOptionsTransparency.Text = Traduction.TradWord(30000);
            this.mnuOptionsTransparency.AutoCheckOnClick = true;
            this.mnuOptionsTransparency.BeginGroup = true;
            this.mnuOptionsTransparency.AlternateShortCutText = "Ctrl+Shift+T";




            // Colors toggle, checkable, with no shortcut caption.
            this.mnuOptionsColors = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsColors.Name = "colors";
            this.mnuOptionsColors.Text = Traduction.TradWord(29249);
            this.mnuOptionsColors.AutoCheckOnClick = true;

            // Bounding box toggle with a Ctrl+B caption.
            this.mnuOptionsBoundingBox = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsBoundingBox.Name = "boundingBox";
            this.mnuOptionsBoundingBox.Text = Traduction.TradWord(29222);
            this.mnuOptionsBoundingBox.AutoCheckOnClick = true;
            this.mnuOptionsBoundingBox.AlternateShortCutText = "Ctrl+B";

            // Grids toggle with a Ctrl+R caption.
            this.mnuOptionsGrids = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsGrids.Name = "Grids";
            this.mnuOptionsGrids.Text = Traduction.TradWord(29281);
            this.mnuOptionsGrids.AutoCheckOnClick = true;
            this.mnuOptionsGrids.AlternateShortCutText = "Ctrl+R";




            // ---------- Vertices and normals

            this.mnuOptionsVertices = new DevComponents.DotNetBar.ButtonItem();
            // Vertices toggle with a Ctrl+Shift+D caption. It is distinct from the debug toggle's
            // Ctrl+D.
            this.mnuOptionsVertices.Name = "vertices";
            this.mnuOptionsVertices.Text = Traduction.TradWord(29936);
            this.mnuOptionsVertices.AutoCheckOnClick = true;
            this.mnuOptionsVertices.AlternateShortCutText = "Ctrl+Shift+D";

            // Normals toggle with a Ctrl+Shift+G caption.
            this.mnuOptionsNormals = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsNormals.Name = "normals";
            this.mnuOptionsNormals.Text = Traduction.TradWord(29922);
            this.mnuOptionsNormals.AutoCheckOnClick = true;
            this.mnuOptionsNormals.AlternateShortCutText = "Ctrl+Shift+G";

            // --------
            this.mnuOptionsOrigin = new DevComponents.DotNetBar.ButtonItem();
            // Origin toggle with a Ctrl+Shift+W caption.
            this.mnuOptionsOrigin.Name = "origin";
            this.mnuOptionsOrigin.Text = Traduction.TradWord(29896);
            this.mnuOptionsOrigin.AutoCheckOnClick = true;
            this.mnuOptionsOrigin.AlternateShortCutText = "Ctrl+Shift+W";

            // Coordinate system icon toggle. Its Name, "coordinateSystem", is what lookups by Name
            // see.
            this.mnuOptionsSystemIcon = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsSystemIcon.Name = "coordinateSystem";
            this.mnuOptionsSystemIcon.Text = Traduction.TradWord(30074);
            this.mnuOptionsSystemIcon.AutoCheckOnClick = true;
            this.mnuOptionsSystemIcon.AlternateShortCutText = "Ctrl+J";





            // Toolbar toggle whose Name is "StatusBar", with a Ctrl+U caption.
            this.mnuOptionsToolbar = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsToolbar.Name = "StatusBar";
            this.mnuOptionsToolbar.Text = Traduction.TradWord(30046);
            this.mnuOptionsToolbar.AutoCheckOnClick = true;
            this.mnuOptionsToolbar.AlternateShortCutText = "Ctrl+U";

            // View cube toggle with a Ctrl+P caption.
            this.mnuOptionsViewCube = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsViewCube.Name = "ViewCube";
            this.mnuOptionsViewCube.Text = Traduction.TradWord(29793);
            this.mnuOptionsViewCube.AutoCheckOnClick = true;
            this.mnuOptionsViewCube.AlternateShortCutText = "Ctrl+P";

            // Labels toggle with a Ctrl+L caption.
            this.mnuOptionsLabels = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsLabels.Name = "Labels";
            this.mnuOptionsLabels.Text = Traduction.TradWord(29770);
            this.mnuOptionsLabels.AutoCheckOnClick = true;
            this.mnuOptionsLabels.AlternateShortCutText = "Ctrl+L";

            // Legends toggle with a Ctrl+F caption.
            this.mnuOptionsLegends = new DevComponents.DotNetBar.ButtonItem();
            this.mnuOptionsLegends.Name = "Legends";
            this.mnuOptionsLegends.Text = Traduction.TradWord(29812);
            this.mnuOptionsLegends.AutoCheckOnClick = true;
            this.mnuOptionsLegends.AlternateShortCutText = "Ctrl+F";



            // Debug
            this.mnuOptionsDebug = new DevComponents.DotNetBar.ButtonItem();
            // Debug toggle with a Ctrl+D caption. It is built every time but attached only in
            // debug mode.
            this.mnuOptionsDebug.Name = "Debug";
            this.mnuOptionsDebug.Text = Traduction.TradWord(29774);
            this.mnuOptionsDebug.AutoCheckOnClick = true;
            this.mnuOptionsDebug.AlternateShortCutText = "Ctrl+D";


            // Add projection to optiosn Menu
            this.mnuOptions.SubItems.Add(this.mnuOptionsProjection);

            // Add Rendering to options Menu
            this.mnuOptions.SubItems.Add(this.mnuOptionsRendering);

            // Add precision to options menu
            this.mnuOptions.SubItems.Add(this.mnuOptionsPrecision);

            // Add Views to options menu
            this.mnuOptions.SubItems.Add(this.mnuOptionsViews);

            // Add Transparency, colors, box,grids to options menu
            this.mnuOptions.SubItems.Add(this.mnuOptionsTransparency);
            // The toggles are attached one by one in a fixed order. Moving an Add call moves the
            // entry on screen.
            this.mnuOptions.SubItems.Add(this.mnuOptionsColors);
            this.mnuOptions.SubItems.Add(this.mnuOptionsBoundingBox);
            this.mnuOptions.SubItems.Add(this.mnuOptionsGrids);


            // Add Normals and vertices  in options menu
            this.mnuOptions.SubItems.Add(this.mnuOptionsVertices);
            // Normals follows vertices. No separator is set between these toggles, so they read as
            // one block after transparency.
            this.mnuOptions.SubItems.Add(this.mnuOptionsNormals);

            // Add origin, coordinate system, status bar, view cube, labels and legends to options menu
            this.mnuOptions.SubItems.Add(this.mnuOptionsOrigin);
            // Origin, coordinate system, toolbar, view cube, labels and legends complete the
            // always-present toggles: twelve in all, from transparency on.
            this.mnuOptions.SubItems.Add(this.mnuOptionsSystemIcon);
            this.mnuOptions.SubItems.Add(this.mnuOptionsToolbar);
            this.mnuOptions.SubItems.Add(this.mnuOptionsViewCube);
            this.mnuOptions.SubItems.Add(this.mnuOptionsLabels);
            this.mnuOptions.SubItems.Add(this.mnuOptionsLegends);
            // First read of the host's menu options in Build. With debug mode off, Options ends
            // with legends.
            if (this.control.Options.ControlOptions.MenuOptions.IsDebugMode)
            {
                this.mnuOptions.SubItems.Add(this.mnuOptionsDebug);
            }






            // ------------ commands -------------

            // Create commands Menu Item
            this.mnuCommands = new DevComponents.DotNetBar.ButtonItem();
            // Commands is always on the bar and always enabled, whatever the mode flags.
            this.mnuCommands.Name = "Commands";
            this.mnuCommands.Text = Traduction.TradWord(29803);
            this.mnuCommands.Enabled = true;


            // ------------ Screen Shot ---------

            this.mnuCommandsScreenShot = new DevComponents.DotNetBar.ButtonItem();
            // Screenshot container with two plain children.
            this.mnuCommandsScreenShot.Name = "ScreenShot";
            this.mnuCommandsScreenShot.Text = Traduction.TradWord(30442);

            // Current-view and default-view screenshot choices. Neither is checkable.
            this.mnuCommandsScreenShotCurrentView = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsScreenShotCurrentView.Name = "CurrentView";
            this.mnuCommandsScreenShotCurrentView.Text = Traduction.TradWord(30432);

            this.mnuCommandsScreenShotDefaultView = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsScreenShotDefaultView.Name = "DefaultView";
            this.mnuCommandsScreenShotDefaultView.Text = Traduction.TradWord(30392);

            // Add screens shot sub menu's
            this.mnuCommandsScreenShot.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuCommandsScreenShotCurrentView,
                                                                           mnuCommandsScreenShotDefaultView});



            // --------- Camera -------------


            this.mnuCommandsCamera = new DevComponents.DotNetBar.ButtonItem();
            // Camera container. Its six children are attached through one AddRange once the
            // change-view subtree is ready.
            this.mnuCommandsCamera.Name = "Camera";
            this.mnuCommandsCamera.Text = Traduction.TradWord(30407);

            // Plain zoom entry, listed first.
            this.mnuCommandsCameraZoom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraZoom.Name = "Zoom";
            this.mnuCommandsCameraZoom.Text = Traduction.TradWord(30456);

            // Zoom-to-fit, listed second.
            this.mnuCommandsCameraZoomFit = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraZoomFit.Name = "Fit";
            this.mnuCommandsCameraZoomFit.Text = Traduction.TradWord(30456);

            // Zoom window, listed third.
            this.mnuCommandsCameraZoomWindow = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraZoomWindow.Name = "ZoomWindow";
            this.mnuCommandsCameraZoomWindow.Text = Traduction.TradWord(30434);

            // Pan starts a new separated group after the three zoom entries.
            this.mnuCommandsCameraPan = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraPan.Name = "Pan";
            this.mnuCommandsCameraPan.Text = Traduction.TradWord(29772);
            this.mnuCommandsCameraPan.BeginGroup = true;

            // Rotate sits alone in its own separated group.
            this.mnuCommandsCameraRotate = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraRotate.Name = "Rotate";
            this.mnuCommandsCameraRotate.Text = Traduction.TradWord(30396);
            this.mnuCommandsCameraRotate.BeginGroup = true;

            // Change-view container, also in its own group. Its seven direction children are added
            // before it is attached to Camera.
            this.mnuCommandsCameraChangeView = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraChangeView.Name = "ChangeView";
            this.mnuCommandsCameraChangeView.Text = Traduction.TradWord(30067);
            this.mnuCommandsCameraChangeView.BeginGroup = true;

            // Camera directions use "View"-prefixed Names, so they do not clash with the
            // per-viewport direction Names.
            this.mnuCommandsCameraView3D = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraView3D.Name = "View3D";
            this.mnuCommandsCameraView3D.Text = Traduction.TradWord(30409);

            this.mnuCommandsCameraViewTop = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraViewTop.Name = "ViewTop";
            this.mnuCommandsCameraViewTop.Text = Traduction.TradWord(30055);

            this.mnuCommandsCameraViewBottom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraViewBottom.Name = "ViewBottom";
            this.mnuCommandsCameraViewBottom.Text = Traduction.TradWord(30037);

            this.mnuCommandsCameraViewFront = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraViewFront.Name = "ViewFront";
            this.mnuCommandsCameraViewFront.Text = Traduction.TradWord(29264);

            this.mnuCommandsCameraViewRear = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraViewRear.Name = "ViewRear";
            this.mnuCommandsCameraViewRear.Text = Traduction.TradWord(29366);

            this.mnuCommandsCameraViewLeft = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraViewLeft.Name = "ViewLeft";
            this.mnuCommandsCameraViewLeft.Text = Traduction.TradWord(29785);

            this.mnuCommandsCameraViewRight = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsCameraViewRight.Name = "ViewRight";
            this.mnuCommandsCameraViewRight.Text = Traduction.TradWord(29770);

            // Add change view subMenu
            this.mnuCommandsCameraChangeView.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.mnuCommandsCameraView3D,
                                                                                                      this.mnuCommandsCameraViewTop,
                                                                                                      this.mnuCommandsCameraViewBottom,
                                                                                                      this.mnuCommandsCameraViewFront,
                                                                                                      this.mnuCommandsCameraViewRear,
                                                                                                      this.mnuCommandsCameraViewLeft,
                                                                                                      this.mnuCommandsCameraViewRight});


            // Add view command subMenu to commande sub Menu
            this.mnuCommandsCamera.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { mnuCommandsCameraZoom,
                                                                                       mnuCommandsCameraZoomFit,
                                                                                       mnuCommandsCameraZoomWindow,
                                                                                       mnuCommandsCameraPan,
                                                                                       mnuCommandsCameraRotate,
                                                                                       mnuCommandsCameraChangeView});




            // ------------ Modeling --------------


            this.mnuCommandsModeling = new DevComponents.DotNetBar.ButtonItem();
            // Modeling container with BeginGroup. It is separated from camera and screenshot in
            // the Commands submenu.
            this.mnuCommandsModeling.Name = "Modeling";
            this.mnuCommandsModeling.Text = Traduction.TradWord(29123);
            this.mnuCommandsModeling.BeginGroup = true;

            // Real and Fast are plain entries, the only two attached in every mode.
            this.mnuCommandsModelingReal = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingReal.Name = "Real";
            this.mnuCommandsModelingReal.Text = Traduction.TradWord(30224);

            this.mnuCommandsModelingFast = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingFast.Name = "Fast";
            this.mnuCommandsModelingFast.Text = Traduction.TradWord(30494);


            // Custom container, named "Custom" like the precision entry.
            this.mnuCommandsModelingCustom = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingCustom.Name = "Custom";
            this.mnuCommandsModelingCustom.Text = Traduction.TradWord(29538);

            // First of five custom kinds. Holes, markings and scribings share Names with their
            // counterparts in Activate and ShowSolids.
            this.mnuCommandsModelingCustomProfiles = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingCustomProfiles.Name = "Profiles";
            this.mnuCommandsModelingCustomProfiles.Text = Traduction.TradWord(29169);

            this.mnuCommandsModelingCustomHoles = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingCustomHoles.Name = "Holes";
            this.mnuCommandsModelingCustomHoles.Text = Traduction.TradWord(29326);

            this.mnuCommandsModelingCustomMarkings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingCustomMarkings.Name = "Markings";
            this.mnuCommandsModelingCustomMarkings.Text = Traduction.TradWord(29681);

            this.mnuCommandsModelingCustomScribings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingCustomScribings.Name = "Scribings";
            this.mnuCommandsModelingCustomScribings.Text = Traduction.TradWord(30191);

            this.mnuCommandsModelingCustomPocketings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingCustomPocketings.Name = "Pocketings";
            this.mnuCommandsModelingCustomPocketings.Text = Traduction.TradWord(30361);

            // Display order: profiles, holes, markings, scribings, pocketings. The getters appear
            // in the same order, though the fields list scribings before markings.
            this.mnuCommandsModelingCustom.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]{this.mnuCommandsModelingCustomProfiles, 
                                                                                                    mnuCommandsModelingCustomHoles,
                                                                                                    mnuCommandsModelingCustomMarkings,
                                                                                                    mnuCommandsModelingCustomScribings,
                                                                                                    mnuCommandsModelingCustomPocketings});


            // Activate is both auto-checked and a container. Its BeginGroup separates it from
            // whatever precedes it in Modeling.
            this.mnuCommandsModelingActivate = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivate.Name = "Activate";
            this.mnuCommandsModelingActivate.Text = Traduction.TradWord(29520);
            this.mnuCommandsModelingActivate.BeginGroup = true;
            this.mnuCommandsModelingActivate.AutoCheckOnClick = true;

            // Each of the twelve Activate children is auto-checked on click, independently of the
            // others and of the parent.
            this.mnuCommandsModelingActivateOutlines = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateOutlines.Name = "Outlines";
            this.mnuCommandsModelingActivateOutlines.Text = Traduction.TradWord(29273);
            this.mnuCommandsModelingActivateOutlines.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateInlines = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateInlines.Name = "Inlines";
            this.mnuCommandsModelingActivateInlines.Text = Traduction.TradWord(29603);
            this.mnuCommandsModelingActivateInlines.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateBreaks = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateBreaks.Name = "Breaks";
            this.mnuCommandsModelingActivateBreaks.Text = Traduction.TradWord(29507);
            this.mnuCommandsModelingActivateBreaks.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateHoles = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateHoles.Name = "Holes";
            this.mnuCommandsModelingActivateHoles.Text = Traduction.TradWord(29326);
            this.mnuCommandsModelingActivateHoles.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateScribings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateScribings.Name = "Scribings";
            this.mnuCommandsModelingActivateScribings.Text = Traduction.TradWord(30191);
            this.mnuCommandsModelingActivateScribings.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateMarkings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateMarkings.Name = "Markings";
            this.mnuCommandsModelingActivateMarkings.Text = Traduction.TradWord(29681);
            this.mnuCommandsModelingActivateMarkings.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateLeadcuts = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateLeadcuts.Name = "Leadcuts";
            this.mnuCommandsModelingActivateLeadcuts.Text = Traduction.TradWord(29420);
            this.mnuCommandsModelingActivateLeadcuts.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateToolpaths = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateToolpaths.Name = "Toolpaths";
            this.mnuCommandsModelingActivateToolpaths.Text = Traduction.TradWord(29401);
            this.mnuCommandsModelingActivateToolpaths.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateMacros = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateMacros.Name = "Macros";
            this.mnuCommandsModelingActivateMacros.Text = Traduction.TradWord(29731);
            this.mnuCommandsModelingActivateMacros.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateChamfers = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateChamfers.Name = "Chamfers";
            this.mnuCommandsModelingActivateChamfers.Text = Traduction.TradWord(29338);
            this.mnuCommandsModelingActivateChamfers.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivateFolds = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivateFolds.Name = "Folds";
            this.mnuCommandsModelingActivateFolds.Text = Traduction.TradWord(29355);
            this.mnuCommandsModelingActivateFolds.AutoCheckOnClick = true;

            this.mnuCommandsModelingActivatePocketings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingActivatePocketings.Name = "Pocketings";
            this.mnuCommandsModelingActivatePocketings.Text = Traduction.TradWord(29568);
            this.mnuCommandsModelingActivatePocketings.AutoCheckOnClick = true;


            // Twelve children, attached in the same order as the ShowSolids group below.
            this.mnuCommandsModelingActivate.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]{mnuCommandsModelingActivateOutlines,
                                                                                                      mnuCommandsModelingActivateInlines,
                                                                                                      mnuCommandsModelingActivateBreaks,
                                                                                                      mnuCommandsModelingActivateHoles,
                                                                                                      mnuCommandsModelingActivateScribings,
                                                                                                      mnuCommandsModelingActivateMarkings,
                                                                                                      mnuCommandsModelingActivateLeadcuts,
                                                                                                      mnuCommandsModelingActivateToolpaths,
                                                                                                      mnuCommandsModelingActivateMacros,
                                                                                                      mnuCommandsModelingActivateChamfers,
                                                                                                      mnuCommandsModelingActivateFolds,
                                                                                                      mnuCommandsModelingActivatePocketings});

            // ShowSolids is auto-checked too. It has no BeginGroup, so in debug mode it follows
            // Activate within the same group.
            this.mnuCommandsModelingShowSolids = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolids.Name = "ShowSolids";
            this.mnuCommandsModelingShowSolids.Text = Traduction.TradWord(29531);
            this.mnuCommandsModelingShowSolids.AutoCheckOnClick = true;

            // Each ShowSolids child is auto-checked on its own. Some captions use keys different
            // from those of the Activate item of the same kind.
            this.mnuCommandsModelingShowSolidsOutlines = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsOutlines.Name = "Outlines";
            this.mnuCommandsModelingShowSolidsOutlines.Text = Traduction.TradWord(29102);
            this.mnuCommandsModelingShowSolidsOutlines.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsInlines = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsInlines.Name = "Inlines";
            this.mnuCommandsModelingShowSolidsInlines.Text = Traduction.TradWord(29072);
            this.mnuCommandsModelingShowSolidsInlines.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsBreaks = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsBreaks.Name = "Breaks";
            this.mnuCommandsModelingShowSolidsBreaks.Text = Traduction.TradWord(29119);
            this.mnuCommandsModelingShowSolidsBreaks.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsHoles = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsHoles.Name = "Holes";
            this.mnuCommandsModelingShowSolidsHoles.Text = Traduction.TradWord(29112);
            this.mnuCommandsModelingShowSolidsHoles.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsScribings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsScribings.Name = "Scribings";
            this.mnuCommandsModelingShowSolidsScribings.Text = Traduction.TradWord(30191);
            this.mnuCommandsModelingShowSolidsScribings.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsMarkings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsMarkings.Name = "Markings";
            this.mnuCommandsModelingShowSolidsMarkings.Text = Traduction.TradWord(29681);
            this.mnuCommandsModelingShowSolidsMarkings.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsLeadcuts = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsLeadcuts.Name = "Leadcuts";
            this.mnuCommandsModelingShowSolidsLeadcuts.Text = Traduction.TradWord(29420);
            this.mnuCommandsModelingShowSolidsLeadcuts.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsToolpaths = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsToolpaths.Name = "Toolpaths";
            this.mnuCommandsModelingShowSolidsToolpaths.Text = Traduction.TradWord(29401);
            this.mnuCommandsModelingShowSolidsToolpaths.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsMacros = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsMacros.Name = "Macros";
            this.mnuCommandsModelingShowSolidsMacros.Text = Traduction.TradWord(29731);
            this.mnuCommandsModelingShowSolidsMacros.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsChamfers = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsChamfers.Name = "Chamfers";
            this.mnuCommandsModelingShowSolidsChamfers.Text = Traduction.TradWord(29338);
            this.mnuCommandsModelingShowSolidsChamfers.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsFolds = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsFolds.Name = "Folds";
            this.mnuCommandsModelingShowSolidsFolds.Text = Traduction.TradWord(29355);
            this.mnuCommandsModelingShowSolidsFolds.AutoCheckOnClick = true;

            this.mnuCommandsModelingShowSolidsPocketings = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowSolidsPocketings.Name = "Pocketings";
            this.mnuCommandsModelingShowSolidsPocketings.Text = Traduction.TradWord(29568);
            this.mnuCommandsModelingShowSolidsPocketings.AutoCheckOnClick = true;

            // Same twelve-kind order as Activate, so a child's index means the same feature kind
            // in both groups.
            this.mnuCommandsModelingShowSolids.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]{mnuCommandsModelingShowSolidsOutlines,
                                                                                                      mnuCommandsModelingShowSolidsInlines,
                                                                                                      mnuCommandsModelingShowSolidsBreaks,
                                                                                                      mnuCommandsModelingShowSolidsHoles,
                                                                                                      mnuCommandsModelingShowSolidsScribings,
                                                                                                      mnuCommandsModelingShowSolidsMarkings,
                                                                                                      mnuCommandsModelingShowSolidsLeadcuts,
                                                                                                      mnuCommandsModelingShowSolidsToolpaths,
                                                                                                      mnuCommandsModelingShowSolidsMacros,
                                                                                                      mnuCommandsModelingShowSolidsChamfers,
                                                                                                      mnuCommandsModelingShowSolidsFolds,
                                                                                                      mnuCommandsModelingShowSolidsPocketings});
            // ShowDeformed starts a separated group. It is attached only in advanced mode.
            this.mnuCommandsModelingShowDeformed = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowDeformed.Name = "ShowDeformed";
            this.mnuCommandsModelingShowDeformed.Text = Traduction.TradWord(29595);
            this.mnuCommandsModelingShowDeformed.AutoCheckOnClick = true;
            this.mnuCommandsModelingShowDeformed.BeginGroup = true;

            // ShowMachined follows ShowDeformed in the same group, with no separator of its own.
            this.mnuCommandsModelingShowMachined = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsModelingShowMachined.Name = "ShowMachined";
            this.mnuCommandsModelingShowMachined.Text = Traduction.TradWord(29958);
            this.mnuCommandsModelingShowMachined.AutoCheckOnClick = true;

            // Real and Fast go first, unconditionally. Every optional modeling entry is appended
            // after them.
            this.mnuCommandsModeling.SubItems.AddRange((new DevComponents.DotNetBar.BaseItem[]{mnuCommandsModelingReal,
                                                                                               mnuCommandsModelingFast}));

            // Advanced mode appends Custom, ShowDeformed and ShowMachined through three separate
            // checks of the same flag, in that order.
            if (this.control.Options.ControlOptions.MenuOptions.IsAdvancedMode)
            {
                this.mnuCommandsModeling.SubItems.Add(this.mnuCommandsModelingCustom);
            }

            if (this.control.Options.ControlOptions.MenuOptions.IsAdvancedMode)
            {
                this.mnuCommandsModeling.SubItems.Add(this.mnuCommandsModelingShowDeformed);
            }

            if (this.control.Options.ControlOptions.MenuOptions.IsAdvancedMode)
            {
                this.mnuCommandsModeling.SubItems.Add(this.mnuCommandsModelingShowMachined);
            }



            // Debug mode appends Activate and ShowSolids last. With both flags on, the Modeling
            // order is Real, Fast, Custom, ShowDeformed, ShowMachined, Activate, ShowSolids. With
            // both flags off, only Real and Fast remain.
            if (this.control.Options.ControlOptions.MenuOptions.IsDebugMode)
            {
                this.mnuCommandsModeling.SubItems.Add(this.mnuCommandsModelingActivate);
                this.mnuCommandsModeling.SubItems.Add(this.mnuCommandsModelingShowSolids);
            }


            // ----------------------------------


            this.mnuCommandsShowCAM = new DevComponents.DotNetBar.ButtonItem();
            // CAM entry with BeginGroup, separating the debug-only display entries from the three
            // command submenus.
            this.mnuCommandsShowCAM.Name = "ShowCAM";
            this.mnuCommandsShowCAM.Text = Traduction.TradWord(29174);
            this.mnuCommandsShowCAM.BeginGroup = true;
            // STEP entry, created with no separator of its own.
            this.mnuCommandsShowSTEP = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsShowSTEP.Name = "ShowSTEP";
            this.mnuCommandsShowSTEP.Text = Traduction.TradWord(29775);

            // CAD and GXF entries follow the same pattern, plain and not checkable.
            this.mnuCommandsShowCAD = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsShowCAD.Name = "ShowCAD";
            this.mnuCommandsShowCAD.Text = Traduction.TradWord(29227);

            this.mnuCommandsShowGXF = new DevComponents.DotNetBar.ButtonItem();
            this.mnuCommandsShowGXF.Name = "ShowGXF";
            this.mnuCommandsShowGXF.Text = Traduction.TradWord(29339);



            // Add Commands sub menu
            this.mnuCommands.SubItems.Add(this.mnuCommandsScreenShot);
            // Screenshot, Camera and Modeling are always the first three children of Commands.
            this.mnuCommands.SubItems.Add(this.mnuCommandsCamera);
            this.mnuCommands.SubItems.Add(this.mnuCommandsModeling);
            // Debug mode adds up to four entries. Example: debug on with tech flag off gives CAM,
            // CAD, GXF; with both on, STEP appears between CAM and CAD.
            if (this.control.Options.ControlOptions.MenuOptions.IsDebugMode)
            {
                this.mnuCommands.SubItems.Add(this.mnuCommandsShowCAM);

                // A second gate nested inside the debug check, so STEP needs both the control's
                // debug mode and Variables.IsModeDebugTech.
                if (Variables.IsModeDebugTech)
                {
                    this.mnuCommands.SubItems.Add(this.mnuCommandsShowSTEP);
                }

                this.mnuCommands.SubItems.Add(this.mnuCommandsShowCAD);
                this.mnuCommands.SubItems.Add(this.mnuCommandsShowGXF);
            }

            // ---------- Help  -------------------


            // Create help Menu Item
            this.mnuHelp = new DevComponents.DotNetBar.ButtonItem();
            // Help caption from the two-key TradWord overload, the same overload the bar caption
            // uses.
            this.mnuHelp.Name = "Help";
            this.mnuHelp.Text = Traduction.TradWord(29874, 29878);
            this.mnuHelp.Enabled = true;

            // Show OpenGL sub menu
            this.mnuHelpOpenGL = new DevComponents.DotNetBar.ButtonItem();
            // Help child with an F12 caption. As elsewhere, the caption is text only.
            this.mnuHelpOpenGL.Name = "ShowOpenGL";
            this.mnuHelpOpenGL.Text = Traduction.TradWord(29027);
            this.mnuHelpOpenGL.AlternateShortCutText = "F12";

            this.mnuHelp.SubItems.Add(this.mnuHelpOpenGL);





            // ------------ Add items to menu bar -------------


            this.barMenu.Items.Add(this.mnuMenu);
            // Viewports follows the File entry. Both are attached in every mode.
            this.barMenu.Items.Add(this.mnuViewports);
            // Options is attached only in advanced mode. Example: with advanced mode off, the bar
            // holds File, Viewports, Commands and Help, four entries; with it on, Options appears
            // third, giving five.
            if (this.control.Options.ControlOptions.MenuOptions.IsAdvancedMode)
            {
                this.barMenu.Items.Add(this.mnuOptions);
            }
            // Commands and Help always close the bar, in that order.
            this.barMenu.Items.Add(this.mnuCommands);
            this.barMenu.Items.Add(this.mnuHelp);

        }



        #endregion  Menu Build

        /// <summary>
        /// Virtual, so an override replaces this teardown unless it calls base.Dispose(). Each
        /// parent's SubItems is cleared first, then its children are disposed one by one, then the
        /// parent itself. Every item is disposed whether or not Build attached it to the menu.
        /// </summary>
        public virtual void Dispose()
        {
            // barMenu is the only guard. It is set once the object is constructed and nulled at
            // the end of this block, so a second Dispose does nothing. Every item reached inside
            // the block is one that Build creates.
            if (this.barMenu != null)
            {
                // File
                this.mnuMenu.SubItems.Clear();
                // The debug-mode item is disposed even when Variables.IsModeDebugTech kept it off
                // the File submenu, since Build always creates it.
                this.mnuMenuAdvancedMode.Dispose();
                this.mnuMenuDebugMode.Dispose();
                this.mnuMenuClose.Dispose();
                this.mnuMenu.Dispose();

                // Viewports: its collection is cleared, then its one child and the entry itself
                // are disposed.
                this.mnuViewports.SubItems.Clear();
                this.mnuViewportsShowTabs.Dispose();
                this.mnuViewports.Dispose();

                // Options
                this.mnuOptions.SubItems.Clear();
                // From here each Options subtree is handled bottom-up: clear its collection,
                // dispose its children, dispose the container.
                this.mnuOptionsProjection.SubItems.Clear();
                this.mnuOptionsProjectionOrthographic.Dispose();
                this.mnuOptionsProjectionPerspective.Dispose();
                this.mnuOptionsProjection.Dispose();

                // The four rendering choices are disposed in field order, not display order. The
                // order does not matter once the collection is cleared.
                this.mnuOptionsRendering.SubItems.Clear();
                this.mnuOptionsRenderingShaded.Dispose();
                this.mnuOptionsRenderingWireframe.Dispose();
                this.mnuOptionsRenderingHiddenLines.Dispose();
                this.mnuOptionsRenderingRendered.Dispose();
                this.mnuOptionsRendering.Dispose();

                // All six precision items, then their container.
                this.mnuOptionsPrecision.SubItems.Clear();
                this.mnuOptionsPrecisionVeryHigh.Dispose();
                this.mnuOptionsPrecisionHigh.Dispose();
                this.mnuOptionsPrecisionMedium.Dispose();
                this.mnuOptionsPrecisionLow.Dispose();
                this.mnuOptionsPrecisionVeryLow.Dispose();
                this.mnuOptionsPrecisionCustom.Dispose();
                this.mnuOptionsPrecision.Dispose();


                // Views' own collection is cleared first, so each child group below is already
                // detached from Views when it is torn down.
                this.mnuOptionsViews.SubItems.Clear();
                this.mnuOptionsViewsMultiViewports.Dispose();

                // The six layout choices and the Type container.
                this.mnuOptionsViewsType.SubItems.Clear();
                this.mnuOptionsViewsTypeSingle.Dispose();
                this.mnuOptionsViewsType2H.Dispose();
                this.mnuOptionsViewsType2V.Dispose();
                this.mnuOptionsViewsType3H.Dispose();
                this.mnuOptionsViewsType3V.Dispose();
                this.mnuOptionsViewsType4.Dispose();
                this.mnuOptionsViewsType.Dispose();

                // The first viewport group: seven direction items, then the selector. The next
                // three blocks repeat this for the other viewports.
                this.mnuOptionsViewsView1.SubItems.Clear();
                this.mnuOptionsViewsView1View3D.Dispose();
                this.mnuOptionsViewsView1ViewTop.Dispose();
                this.mnuOptionsViewsView1ViewBottom.Dispose();
                this.mnuOptionsViewsView1ViewFront.Dispose();
                this.mnuOptionsViewsView1ViewRear.Dispose();
                this.mnuOptionsViewsView1ViewLeft.Dispose();
                this.mnuOptionsViewsView1ViewRight.Dispose();
                this.mnuOptionsViewsView1.Dispose();

                this.mnuOptionsViewsView2.SubItems.Clear();
                this.mnuOptionsViewsView2View3D.Dispose();
                this.mnuOptionsViewsView2ViewTop.Dispose();
                this.mnuOptionsViewsView2ViewBottom.Dispose();
                this.mnuOptionsViewsView2ViewFront.Dispose();
                this.mnuOptionsViewsView2ViewRear.Dispose();
                this.mnuOptionsViewsView2ViewLeft.Dispose();
                this.mnuOptionsViewsView2ViewRight.Dispose();
                this.mnuOptionsViewsView2.Dispose();

                this.mnuOptionsViewsView3.SubItems.Clear();
                this.mnuOptionsViewsView3View3D.Dispose();
                this.mnuOptionsViewsView3ViewTop.Dispose();
                this.mnuOptionsViewsView3ViewBottom.Dispose();
                this.mnuOptionsViewsView3ViewFront.Dispose();
                this.mnuOptionsViewsView3ViewRear.Dispose();
                this.mnuOptionsViewsView3ViewLeft.Dispose();
                this.mnuOptionsViewsView3ViewRight.Dispose();
                this.mnuOptionsViewsView3.Dispose();

                this.mnuOptionsViewsView4.SubItems.Clear();
                this.mnuOptionsViewsView4View3D.Dispose();
                this.mnuOptionsViewsView4ViewTop.Dispose();
                this.mnuOptionsViewsView4ViewBottom.Dispose();
                this.mnuOptionsViewsView4ViewFront.Dispose();
                this.mnuOptionsViewsView4ViewRear.Dispose();
                this.mnuOptionsViewsView4ViewLeft.Dispose();
                this.mnuOptionsViewsView4ViewRight.Dispose();
                this.mnuOptionsViewsView4.Dispose();

                // Views is disposed only after all six of its former entries have been disposed.
                this.mnuOptionsViews.Dispose();

                // The flat Options toggles have no children, so each is disposed directly. The
                // debug toggle is included whether or not it was shown.
                this.mnuOptionsTransparency.Dispose();
                this.mnuOptionsColors.Dispose();
                this.mnuOptionsBoundingBox.Dispose();
                this.mnuOptionsVertices.Dispose();
                this.mnuOptionsNormals.Dispose();
                this.mnuOptionsLabels.Dispose();
                this.mnuOptionsLegends.Dispose();
                this.mnuOptionsGrids.Dispose();
                this.mnuOptionsOrigin.Dispose();
                this.mnuOptionsSystemIcon.Dispose();
                this.mnuOptionsToolbar.Dispose();
                this.mnuOptionsViewCube.Dispose();
                this.mnuOptionsDebug.Dispose();
                // Options is disposed even in non-advanced mode, when it was never on the bar.
                this.mnuOptions.Dispose();

                // Commands
                this.mnuCommands.SubItems.Clear();

                // Screenshot container and its two choices.
                this.mnuCommandsScreenShot.SubItems.Clear();
                this.mnuCommandsScreenShotCurrentView.Dispose();
                this.mnuCommandsScreenShotDefaultView.Dispose();
                this.mnuCommandsScreenShot.Dispose();

                //  Camera
                this.mnuCommandsCamera.SubItems.Clear();
                // The five direct camera entries, before the change-view subtree.
                this.mnuCommandsCameraZoom.Dispose();
                this.mnuCommandsCameraZoomWindow.Dispose();
                this.mnuCommandsCameraZoomFit.Dispose();
                this.mnuCommandsCameraPan.Dispose();
                this.mnuCommandsCameraRotate.Dispose();

                // The change-view subtree is cleared and disposed before the Camera container that
                // held it.
                this.mnuCommandsCameraChangeView.SubItems.Clear();
                this.mnuCommandsCameraView3D.Dispose();
                this.mnuCommandsCameraViewTop.Dispose();
                this.mnuCommandsCameraViewBottom.Dispose();
                this.mnuCommandsCameraViewFront.Dispose();
                this.mnuCommandsCameraViewRear.Dispose();
                this.mnuCommandsCameraViewLeft.Dispose();
                this.mnuCommandsCameraViewRight.Dispose();
                this.mnuCommandsCameraChangeView.Dispose();

                // Camera goes last among its own subtree.
                this.mnuCommandsCamera.Dispose();


                // modeling
                this.mnuCommandsModeling.SubItems.Clear();
                // Modeling's collection was cleared just above, so Custom, Activate, ShowSolids
                // and the advanced toggles are already detached from it.
                this.mnuCommandsModelingReal.Dispose();
                this.mnuCommandsModelingFast.Dispose();

                // The five custom kinds, then the Custom container.
                this.mnuCommandsModelingCustom.SubItems.Clear();
                this.mnuCommandsModelingCustomProfiles.Dispose();
                this.mnuCommandsModelingCustomHoles.Dispose();
                this.mnuCommandsModelingCustomMarkings.Dispose();
                this.mnuCommandsModelingCustomScribings.Dispose();
                this.mnuCommandsModelingCustomPocketings.Dispose();
                this.mnuCommandsModelingCustom.Dispose();

                // Modeling is disposed before the Activate and ShowSolids groups, which is
                // possible because it no longer holds them.
                this.mnuCommandsModeling.Dispose();

                // The twelve Activate children, then Activate itself.
                this.mnuCommandsModelingActivate.SubItems.Clear();
                this.mnuCommandsModelingActivateOutlines.Dispose();
                this.mnuCommandsModelingActivateInlines.Dispose();
                this.mnuCommandsModelingActivateBreaks.Dispose();
                this.mnuCommandsModelingActivateHoles.Dispose();
                this.mnuCommandsModelingActivateScribings.Dispose();
                this.mnuCommandsModelingActivateMarkings.Dispose();
                this.mnuCommandsModelingActivateLeadcuts.Dispose();
                this.mnuCommandsModelingActivateToolpaths.Dispose();
                this.mnuCommandsModelingActivateMacros.Dispose();
                this.mnuCommandsModelingActivateChamfers.Dispose();
                this.mnuCommandsModelingActivateFolds.Dispose();
                this.mnuCommandsModelingActivatePocketings.Dispose();
                this.mnuCommandsModelingActivate.Dispose();

                // The twelve ShowSolids children, then ShowSolids itself.
                this.mnuCommandsModelingShowSolids.SubItems.Clear();
                this.mnuCommandsModelingShowSolidsOutlines.Dispose();
                this.mnuCommandsModelingShowSolidsInlines.Dispose();
                this.mnuCommandsModelingShowSolidsBreaks.Dispose();
                this.mnuCommandsModelingShowSolidsHoles.Dispose();
                this.mnuCommandsModelingShowSolidsScribings.Dispose();
                this.mnuCommandsModelingShowSolidsMarkings.Dispose();
                this.mnuCommandsModelingShowSolidsLeadcuts.Dispose();
                this.mnuCommandsModelingShowSolidsToolpaths.Dispose();
                this.mnuCommandsModelingShowSolidsMacros.Dispose();
                this.mnuCommandsModelingShowSolidsChamfers.Dispose();
                this.mnuCommandsModelingShowSolidsFolds.Dispose();
                this.mnuCommandsModelingShowSolidsPocketings.Dispose();
                this.mnuCommandsModelingShowSolids.Dispose();

                // Deformed and machined toggles, disposed in every mode.
                this.mnuCommandsModelingShowDeformed.Dispose();
                this.mnuCommandsModelingShowMachined.Dispose();




                // CAM, STEP, CAD, GXF
                this.mnuCommandsShowCAM.Dispose();
                // STEP is disposed along with the others whatever the mode flags were.
                this.mnuCommandsShowSTEP.Dispose();
                this.mnuCommandsShowCAD.Dispose();
                this.mnuCommandsShowGXF.Dispose();

                // Commands goes last, after every former child has been disposed.
                this.mnuCommands.Dispose();



                // Help
                this.mnuHelp.SubItems.Clear();
                // Help's single child, then Help.
                this.mnuHelpOpenGL.Dispose();
                this.mnuHelp.Dispose();

                // The bar is disposed after all of its items. Setting it to null is what turns
                // later Dispose calls into no-ops and makes BarMenu return null.
                this.barMenu.Dispose();
                this.barMenu = null;
            }

        }


        #endregion
    }
}
