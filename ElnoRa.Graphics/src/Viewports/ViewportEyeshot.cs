/*
 * Holds the shared state of an Eyeshot-based viewport: label layout constants, mouse pick
 * tolerances, the reserved "SP_" layer names, and the fields for mouse, selection, drafting,
 * snapping, analysis and dimensioning. Several private properties are aliases, each reading and
 * writing one backing field, so a write through any alias is seen through all of them. Public
 * properties expose the viewport's kind, lifecycle flags, engine status and owning objects; only
 * IsResized and ModelUnits can be set from outside. Name and IsModeling are derived on each read
 * rather than stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;
using DevComponents.DotNetBar;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Drafter.DrafterInput;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using Jalvavel.Graphics;
using System.Linq;
using devDept.Graphics;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEngine, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
    {
        #region Constants

        /// <summary>
        /// Label sizes are whole numbers; only LABEL_FONT_SIZE is a double.
        /// </summary>
        private const int LABEL_WIDTH = 140;
        private const int LABEL_HEIGHT = 40;
        private const int LABEL_ROW_HEIGHT = 14;
        private const int LABEL_MARGIN = 10;
        private const int LABEL_ICON_SIZE = 16;
        private const double LABEL_FONT_SIZE = 12d;

        // distance from mouse point to entity not bigger than 30 pixels
        protected const double MOUSE_PRECISION2D = 30;

        // distance from mouse point to entity not bigger than 10 pixels
        protected const double MOUSE_PRECISION3D = 10;

        // refresh background box distance
        private const double DISTANCE_BACKGROUND_BOX = 99999;

        // maximum waiting count for first round
        private const double SOLID_POLL_FIRST_ROUND = 150d;

        #endregion Constants

        #region Layers

        // special layers we reserved for fast implementation
        public const string LAYER_SNAP_POINTS = "SP_SnapPoints";

        /// <summary>
        /// Each reserved layer name starts with "SP_" and must stay unique, since two constants
        /// with the same string would address the same layer.
        /// </summary>
        public const string LAYER_LINEAR_DIMENSIONING = "SP_Linear";
        public const string LAYER_ANGULAR_DIMENSIONING = "SP_Angular";
        public const string LAYER_RADIAL_DIMENSIONING = "SP_Radial";
        /// <summary>
        /// "SP_Part" here and "SP_Parts" in LAYER_PARTS_SOLIDS differ only by the trailing s, so
        /// they name two separate layers; keep them apart when editing.
        /// </summary>
        public const string LAYER_PART_SOLIDS = "SP_Part";
        public const string LAYER_SOLIDS = "SP_Solids";
        public const string LAYER_TOOLINGS = "SP_Toolings";
        public const string LAYER_TOOLINGS_OUTLINE = "SP_Outline";
        public const string LAYER_TOOLINGS_INLINE = "SP_Inline";
        public const string LAYER_TOOLINGS_BREAK = "SP_Break";
        public const string LAYER_TOOLINGS_CHAMFER = "SP_Chamfer";
        public const string LAYER_TOOLINGS_HOLE = "SP_Hole";
        public const string LAYER_TOOLINGS_MARKING = "SP_Marking";
        public const string LAYER_TOOLINGS_FOLD = "SP_Fold";
        public const string LAYER_TOOLINGS_TOOLPATH = "SP_Toolpath";
        public const string LAYER_TOOLINGS_LEADCUT = "SP_Leadcut";
        public const string LAYER_TOOLINGS_POCKETING = "SP_Pocketing";
        public const string LAYER_TOOLINGS_SCRIBING = "SP_Scribing";
        public const string LAYER_TOOLINGS_MACRO = "SP_Macro";
        public const string LAYER_UNKNOWN_SOLIDS = "SP_Unknown";
        public const string LAYER_DEFAULT_SOLIDS = "SP_Default";
        public const string LAYER_PARTS_SOLIDS = "SP_Parts";
        public const string LAYER_STOCK_SOLIDS = "SP_Stock";
        /// <summary>
        /// "SP_Remain" and "SP_Remains" (LAYER_REMAINS_SOLIDS) are likewise two distinct layers
        /// despite the near-identical names.
        /// </summary>
        public const string LAYER_REMAIN_SOLIDS = "SP_Remain";
        public const string LAYER_BARS_SOLIDS = "SP_Bars";
        public const string LAYER_CUT_SCRAPS_SOLIDS = "SP_CutScraps";
        public const string LAYER_MACRO_SCRAPS_SOLIDS = "SP_MacroScraps";
        public const string LAYER_ENDCUTS_SOLIDS = "SP_EndCuts";
        public const string LAYER_REMAINS_SOLIDS = "SP_Remains";
        /// <summary>
        /// Six layers follow, one for each standard view direction: front, top, bottom, back, right
        /// and left.
        /// </summary>
        public const string LAYER_FRONT_VIEW = "SP_Front";
        public const string LAYER_TOP_VIEW = "SP_Top";
        public const string LAYER_BOTTOM_VIEW = "SP_Bottom";
        public const string LAYER_BACK_VIEW = "SP_Back";
        public const string LAYER_RIGHT_VIEW = "SP_Right";
        public const string LAYER_LEFT_VIEW = "SP_Left";
        public const string LAYER_TOOLINGS_DRAFT = "SP_Draft";
        public const string LAYER_BOUNDING_BOX = "SP_Bbox";
        public const string LAYER_TRANSPARENT_OUTLINES = "SP_Transparent_Outlines";
        public const string LAYER_BACKGROUND_OUTLINE = "SP_Background_Outlines";
        public const string LAYER_BACKGROUND_STOCK = "SP_Background_Bars";
        #endregion Layers

        #region Fields

        /// <summary>
        /// Returned unchanged by the Graphics property.
        /// </summary>
        protected GraphicsObject graphics;
        protected GraphicManager manager;
        protected GraphicTab tab;
        /// <summary>
        /// Name falls back to this value's enum name when no explicit name was given.
        /// </summary>
        protected ViewportType type;
        protected DisplayType displayType;
        protected DataType dataType;
        protected EngineType engineType;
        protected ViewportLayoutType layoutType;
        protected string name;
        /// <summary>
        /// Exposed read-only as IsInitialized, as isActivated is through IsActivated.
        /// </summary>
        protected bool isInitialized;
        protected bool isActivated;
        /// <summary>
        /// Backs IsResized, which outside code may also set.
        /// </summary>
        protected bool isResized;
        /// <summary>
        /// Also reached through the mouseDown alias.
        /// </summary>
        private bool _isMouseDown;
        protected bool selectionByBoxEnabled;

        protected System.Drawing.Point mouseLocation;
        /// <summary>
        /// Shared by the zoomCenterPoint and selectionStartLocation aliases, so setting either one
        /// overwrites the point the other returns.
        /// </summary>
        private System.Drawing.Point _mouseDownLocation;
        /// <summary>
        /// Read and written through both keyPressed and pressedKey; they always hold the same key.
        /// </summary>
        private Keys _lastKeyDown;
        /// <summary>
        /// entityUnderMouseLocation and clickedEntityOnSelectionBorder both map here, so the
        /// hovered entity and the clicked border entity cannot be held at the same time.
        /// </summary>
        private Entity _selectedEntity;
        private ContextMenuBar _contextMenuBar;
        private ButtonItem _btnAddItem;
        private bool _doNotShowDialog;

        protected Point3D assistedMouseLocation;

        protected linearUnitsType modelUnits;
        protected TextOnly lblBbox;
        /// <summary>
        /// Four aliases map to this one list: viewportSelectedEntities, entityList and
        /// _BindingEntitiesHightlight among them. Assigning a new list through any of them replaces
        /// it for all.
        /// </summary>
        private BindingEntityList _modelEntities;
        protected BlockReference blkRefBbox;
        /// <summary>
        /// IsModeling is computed from this on every read, so changing the status changes
        /// IsModeling at once.
        /// </summary>
        protected ModelerStatus status;
        /// <summary>
        /// Starts false and is exposed read-only through IsAborting.
        /// </summary>
        protected bool isAborting = false;
        protected IGraphicWorkUnit workUnit;
        protected bool createWorkUnit;
        protected GraphicTimer timer;
        protected int waitingTime;
        protected bool useTimer;
        protected GraphicsTimerChangedHandler graphicsTimerChanged;
        protected Color backgroundColor;
        private DraftMode draftMode;
        protected List<ViewType> views;
        protected bool showDebug;
        protected Exception exception;
        protected GraphicDebug debug;
        protected bool showLegends;
        protected GraphicLegend legend;
        /// <summary>
        /// draftPoints, draftList and _GraphicalPoint all read and write this same list.
        /// </summary>
        private BindingList<Point3D> _assistedPoints;
        private List<Tuple<DraftView, Entity>> _drafts;
        /// <summary>
        /// Also reached as _DraftInputManager.
        /// </summary>
        private DrafterInputManager _drafterInputManager;
        /// <summary>
        /// The explicit null matches the default a reference field gets anyway.
        /// </summary>
        private Transformation _currentPlaneTransformation = null;
        private Point3D[] _currentPlane;

        protected List<Entity> analyzedSolids;
        protected List<Entity> analyzedEntities;
        protected List<Entity> analyzedCurves;
        /// <summary>
        /// Nested by two integer keys, with a list of points at the innermost level.
        /// </summary>
        protected Dictionary<int, Dictionary<int, List<Point3D>>> snapPointsByEntitiesAndCurves;
        protected Dictionary<int, List<Point3D>> snapPointsByEntities;
        protected Dictionary<int, List<Point3D>> snapPointsByCurves;
        /// <summary>
        /// Keyed by Point3D, so lookups depend on how Point3D defines equality and hashing; a point
        /// with slightly different coordinates is a different key.
        /// </summary>
        protected Dictionary<Point3D, List<Tuple<int, SnapPointType>>> curvesBySnapPoints;
        protected Dictionary<SnapPointType, List<Point3D>> snapPoints;
        protected Tuple<Point3D, SnapPointType> currentSnapPoint;
        protected Dictionary<SnapPointType, List<devDept.Eyeshot.Entities.Point>> snapPoints3D;
        /// <summary>
        /// Also keyed by Point3D, with the same equality rule as curvesBySnapPoints.
        /// </summary>
        private Dictionary<Point3D, List<Point3D>> _connectedSnapPoints;
        private bool _snapPointsComputed;
        protected DimensioningAction dimensioningAction;
        private bool _isDimensioning;
        private List<Tuple<Point3D, SnapPointType>> _selectedSnapPoints;
        private int _dimensioningStep;
        private Dictionary<Guid, LeaderAndText> _dimensioningLabels;
        private Dictionary<Guid, BlockReference> _dimensioningBlocks;
        private CompositeCurve _draftCurve;

        // The same fields under the names that the other pieces (Events, 18, 27) give them.
        private Entity entityUnderMouseLocation { get => _selectedEntity; set => _selectedEntity = value; }
        private Entity clickedEntityOnSelectionBorder { get => _selectedEntity; set => _selectedEntity = value; }
        /// <summary>
        /// Each alias from here down is a pass-through property with no logic of its own; renaming
        /// or retyping the backing field changes all of its aliases together.
        /// </summary>
        private BindingEntityList viewportSelectedEntities { get => _modelEntities; set => _modelEntities = value; }
        private BindingEntityList entityList { get => _modelEntities; set => _modelEntities = value; }
        private BindingEntityList _BindingEntitiesHightlight { get => _modelEntities; set => _modelEntities = value; }
        private BindingList<Point3D> draftPoints { get => _assistedPoints; set => _assistedPoints = value; }
        private BindingList<Point3D> draftList { get => _assistedPoints; set => _assistedPoints = value; }
        private BindingList<Point3D> _GraphicalPoint { get => _assistedPoints; set => _assistedPoints = value; }
        private DrafterInputManager _DraftInputManager { get => _drafterInputManager; set => _drafterInputManager = value; }
        private Keys keyPressed { get => _lastKeyDown; set => _lastKeyDown = value; }
        private Keys pressedKey { get => _lastKeyDown; set => _lastKeyDown = value; }
        private bool mouseDown { get => _isMouseDown; set => _isMouseDown = value; }
        /// <summary>
        /// Both aliases of _mouseDownLocation; see that field for the sharing this causes.
        /// </summary>
        private System.Drawing.Point zoomCenterPoint { get => _mouseDownLocation; set => _mouseDownLocation = value; }
        private System.Drawing.Point selectionStartLocation { get => _mouseDownLocation; set => _mouseDownLocation = value; }
        private CompositeCurve polyLine { get => _draftCurve; set => _draftCurve = value; }

        // Fields those pieces read that no main piece declares: the analysis stop flag (nothing sets it),
        // the switchPlane flag the dimensions' planes are built with (nothing sets it), and the context-menu switches.
        private bool stopAnalysis;
        private bool switchPlane;
        private bool ars;
        private bool showDefaultContextMenu;
        // Set at the end of InitializeAnalysis (ViewportEyeshot.AnalyzeEntities), once its collections exist; nothing reads it.
        private bool analysisInitialized;
        // Toggled by the space key while dimensioning (ViewportEyeshot.UnhandleTimerEvents); nothing else reads it.
        private bool dimensioningToggled;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The viewport itself is the Windows Forms control, so this returns the instance and not a
        /// child control.
        /// </summary>
        public Control Control
        {
            get
            {
                return this;
            }
        }

        public ViewportType Type
        {
            get
            {
                return this.type;
            }
        }

        public DisplayType DisplayType
        {
            get
            {
                return this.displayType;
            }
        }

        public DataType DataType
        {
            get
            {
                return this.dataType;
            }
        }

        public EngineType EngineType
        {
            get
            {
                return this.engineType;
            }
        }

        public ViewportLayoutType LayoutType
        {
            get
            {
                return this.layoutType;
            }
        }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        /// <summary>
        /// Null and empty both trigger the fallback. For example, with name null and type set to a
        /// member named Top, this returns "Top". Enum.GetName returns null for a value that is not
        /// a defined member, so Name can then be null.
        /// </summary>
        public string Name
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                    return Enum.GetName(typeof(ViewportType), type);

                return name;
            }
        }

        /// <summary>
        /// Reports the control's own Visible flag; nothing separate is stored.
        /// </summary>
        public bool IsVisible
        {
            get { return Visible; }
        }

        public bool IsActivated
        {
            get { return isActivated; }
        }

        /// <summary>
        /// Unlike the other lifecycle flags, this one has a public setter, so callers can clear it
        /// after handling a resize.
        /// </summary>
        public bool IsResized
        {
            get { return isResized; }
            set { isResized = value; }
        }

        public GraphicTab Tab
        {
            get { return tab; }
        }

        /// <summary>
        /// Read and written directly with no validation or conversion.
        /// </summary>
        public linearUnitsType ModelUnits
        {
            get { return modelUnits; }
            set { modelUnits = value; }
        }

        /// <summary>
        /// The base returns actionType.None. Derived viewports override this to start in another
        /// mode.
        /// </summary>
        public virtual actionType DefaultActionMode
        {
            get { return actionType.None; }
        }

        /// <summary>
        /// The base pick size is 6; derived viewports may override it.
        /// </summary>
        public virtual int DefaultPickSize
        {
            get { return 6; }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Called when worker done its work and return to master
        /// </summary>
        public event EventHandler ModelerCompleted;

        #endregion Events

        #region IGraphicEngine Members

        public Jalvavel.Graphics.GraphicsObject Graphics
        {
            get { return graphics; }
        }

        /// <summary>
        /// Callers should treat any value other than Waiting as busy (see IsModeling).
        /// </summary>
        public ModelerStatus Status
        {
            get { return status; }
        }

        public bool IsAborting
        {
            get { return isAborting; }
        }

        public bool IsModeling
        {
            // Any status other than Waiting (the idle status the viewport returns to) counts as
            // modeling, so a new status value is treated as busy by default.
            get { return status != ModelerStatus.Waiting; }
        }

        /// <summary>
        /// Returns the current work unit as is, so it may be null.
        /// </summary>
        public IGraphicWorkUnit WorkUnit
        {
            get { return workUnit; }
        }
        #endregion IGraphicEngine Members

        #region Internal Properties

        /// <summary>
        /// Internal, so only this assembly can reach the owning manager.
        /// </summary>
        internal GraphicManager Manager
        {
            get { return manager; }
        }

        #endregion Internal Properties

        #region Events

        /// <summary>
        /// Three viewport events pass the viewport through ViewportEventHandler; ModelerCompleted
        /// uses a plain EventHandler instead.
        /// </summary>
        public event ViewportEventHandler ViewportGotFocus;

        public event ViewportEventHandler ViewportLostFocus;

        public event ViewportEventHandler ViewportVisibleChanged;

        #endregion Events
    }
}
