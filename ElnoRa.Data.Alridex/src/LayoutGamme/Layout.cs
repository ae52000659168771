/*
 * A WinForms panel that shows a layout of workstations, connections and start points, with its
 * zoom, size, mode and read-only state held as properties. Assigning LayoutXmlSerialize subscribes
 * to that object's PropertyChanged and copies its width and height into LayoutWidth and
 * LayoutHeight. Those setters size the control in pixels from the zoom percentage and write the
 * value back to the serializer. Changing Zoom hands ResizeWorkstation a ratio relative to the
 * current scaleFactor, and AllowDrop is recomputed from ReadOnly and Mode. The two events shown
 * use lock-free add and remove accessors.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;

namespace ElnoRa.Data.Alridex.LayoutGamme {
	/// <summary>
	/// Contrôle layout principal
	/// </summary>
	public partial class Layout : Panel {
		// const variables
		private const float MaxScale = 4;
		private const float ScaleStep = 0.1f; // 10%
		private const int MinZoom = 25;
		#region public const int MinHeight
		public const int MinHeight = 1500;
		#endregion public const int MinHeight
		#region public const int MinWidth
		public const int MinWidth = 2500;
		#endregion public const int MinWidth
		/// <summary>
		/// Rayon des cercles des points de départ.
		/// </summary>
		private const int StartPointRadius = 3;
		// dpi class
		private DpiManager dpiManager;
		// The connections manager
		private Connection connectionInstanceCreated;
		// the attributes
		private ElnoRa.Data.Alridex.LayoutGamme.Serialization.LayoutXmlSerialize layoutXmlSerialize;
		private bool resettingWorkstations;
		private bool isPainting;
		/// <summary>
		/// Exposed through ScaleAction and set together with suspendPainting by the SuspendPainting
		/// setter, so it reads true whenever painting is suspended.
		/// </summary>
		private bool isScaling;
		private bool showGrid;
		private bool readOnly;
		private bool suspendPainting;
		private WorkflowMode mode;
		private Workstation currentWorkstation;
		private LayoutContainer layoutContainer;
		private ElnoRa.Data.Alridex.LayoutGamme.ItemList.WorkstationItem parentWorkstation;
		private Cursor previousCursor;
		private ResizeAction resizeAction;
		private LayoutManager parentLayoutManager;
		public LayoutManager ParentLayoutManager {
			get {return this.parentLayoutManager;}
			internal set {this.parentLayoutManager = value;}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElnoRa.Data.Alridex.LayoutGamme.ItemList.WorkstationItem ParentWorkstation {
			get {
				return parentWorkstation;
			}
			internal set {
				parentWorkstation = value;
			}
		}
		/// <summary>
		/// Conteneur de layout courant
		/// </summary>
		/// <returns></returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public LayoutContainer LayoutContainer {
			get {return this.layoutContainer;}
			internal set {
				// The equality check stops a second MouseDown subscription when the same container
				// is assigned again. The old container is unsubscribed first, so a container that
				// is replaced no longer calls OnMouseDown.
				if (layoutContainer != value) {
					if (layoutContainer != null) layoutContainer.MouseDown -= OnMouseDown;
					layoutContainer = value;
					if (layoutContainer != null) layoutContainer.MouseDown += OnMouseDown;
				}
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Workstation CurrentWorksation {
			get {
				return currentWorkstation;
			}
			internal set {
				// Refresh runs only when the workstation actually changes.
				// OnCurrentWorkstationChanged is raised on every assignment, including one that
				// repeats the current value.
				if (currentWorkstation != value) {
					this.currentWorkstation = value;
					this.Refresh();
				}
				this.OnCurrentWorkstationChanged();
			}
		}
		/// <summary>
		/// Fichier Xml sérializé
		/// </summary>
		/// <returns></returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElnoRa.Data.Alridex.LayoutGamme.Serialization.LayoutXmlSerialize LayoutXmlSerialize {
			get {
				return layoutXmlSerialize;
			}
			set {
				// The previous serializer is detached first, so changes to it no longer reach
				// Control_PropertyChanged.
				if (layoutXmlSerialize != null) layoutXmlSerialize.PropertyChanged -= Control_PropertyChanged;
				layoutXmlSerialize = value;
				if (layoutXmlSerialize != null) {
					layoutXmlSerialize.PropertyChanged += Control_PropertyChanged;
					// The field must already hold the new serializer here, because the LayoutWidth
					// and LayoutHeight setters do nothing while it is null. They also write the
					// copied size back to this same serializer.
					if (LayoutWidth != layoutXmlSerialize.Width) {
						LayoutWidth = layoutXmlSerialize.Width;
					}
					if (LayoutHeight != layoutXmlSerialize.Height) {
						LayoutHeight = layoutXmlSerialize.Height;
					}
				}
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal float ScaleFactor {
			get {
				return scaleFactor;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool ScaleAction {
			get {
				return isScaling;
			}
		}
		/// <summary>
		/// Liste des connexions
		/// </summary>
		/// <returns></returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConnectionCollection Connections {
			get {
				// Returns the outgoingConnections collection.
				return outgoingConnections;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WorkstationCollection SelectedWorkstations {
			get {return selectedWorkstations;}
			set {selectedWorkstations = value;}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConnectionCollection SelectedConnections {
			get {return selectedConnections;}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StartPointCollection SelectedStartPoint {
			// Returns the startPoints collection.
			get {return startPoints;}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool SuspendPainting {
			get {
				return suspendPainting;
			}
			set {
				// isScaling follows suspendPainting, so suspending painting also reports a scaling
				// action in progress until painting resumes.
				if (suspendPainting != value) {
					suspendPainting = value;
					isScaling = value;
				}
			}
		}
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet de définir s’il est possible de sélectionner plusieurs éléments en même temps.")]
		public bool MultiSelect {
			get {
				return multipleSelect;
			}
			set {
				multipleSelect = value;
			}
		}
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Zoom du control ( 25 -> 400 ).")]
		public int Zoom {
			get {
				return zoom;
			}
			set {
				if (value != zoom) {
					// Values outside 10 to 400 are ignored without an error, and zoom keeps its
					// previous value.
					if (value <= 400 && value >= 10) {
						zoom = value;
						// The ratio is relative to the current scale scaleFactor, so the scaling routine
						// receives a multiplier, not an absolute scale. Going from scaleFactor = 1.0 to
						// Zoom = 150 passes 1.5.
						ResizeWorkstation(value / 100.0f / scaleFactor);
					}
				}
			}
		}
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Largeur du layout.")]
		public int LayoutWidth {
			get {
				return layoutWidth;
			}
			set {
				// Nothing is stored while no serializer is attached. The pixel width is the layout
				// width scaled by zoom percent, so 2500 at zoom 150 gives 3750.
				if (layoutXmlSerialize != null && layoutWidth != value) {
					layoutWidth = value;
					this.Width = (int)ValvoNia.Base.Tools.Math.Round(value * (double)zoom / 100.0d, false);
					layoutXmlSerialize.Width = layoutWidth;
					OnLayoutWidthChanged();
				}
			}
		}
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Hauteur du layout.")]
		public int LayoutHeight {
			get {
				return layoutHeight;
			}
			set {
				// Same rule as LayoutWidth: ignored without a serializer, and the pixel height is
				// the layout height times zoom / 100, so 1500 at zoom 50 gives 750.
				if (layoutXmlSerialize != null && layoutHeight != value) {
					layoutHeight = value;
					this.Height = (int)ValvoNia.Base.Tools.Math.Round(value * (double)zoom / 100.0d, false);
					layoutXmlSerialize.Height = layoutHeight;
					OnLayoutHeightChanged();
				}
			}
		}
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet d'afficher/masquer la grille.")]
		public bool ShowGrid {
			get {
				return showGrid;
			}
			set {
				// Repaints only when the value changes, so assigning the same value costs nothing.
				if (showGrid != value) {
					showGrid = value;
					this.Refresh();
				}
			}
		}
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Permet de passer le control en lecture seule")]
		public bool ReadOnly {
			get {
				return readOnly;
			}
			set {
				readOnly = value;
				// Dropping is allowed only when the control is editable and in Setting mode. The
				// Mode setter recomputes the same expression, so the two properties can be set in
				// either order.
				this.AllowDrop = !readOnly && mode == WorkflowMode.Setting;
			}
		}
		[Browsable(true)]
		[Category("SelbeRel")]
		[Description("Mode du layout.")]
		public WorkflowMode Mode {
			get {
				return mode;
			}
			set {
				mode = value;
				this.AllowDrop = !readOnly && mode == WorkflowMode.Setting;
			}
		}
		/// <summary>
		/// Backing delegates for the control's events. ConnectionAdding and ConnectionAdded update
		/// theirs through the accessors below rather than through compiler-generated ones.
		/// </summary>
		private ConnectionAddingEventHandler connectionAdding;
		private ConnectionAddedEventHandler connectionAdded;
		private ConnectionRemovedEventHandler connectionRemoved;
		private ConnectionDoubleClicEventHandler connectionDoubleClic;
		private EventHandler currentWorkstationChanged;
		private EventHandler workstationDoubleClic;
		private DragEventHandler innerControlDragDrop;
		private DragEventHandler innerControlDragOver;
		private EventHandler innerControlDragStart;
		private QueryContinueDragEventHandler innerControlQueryContinueDrag;
		private EventHandler layoutWidthChanged;
		private EventHandler layoutHeightChanged;
		private GripResizingChangedEventHandler gripResizingChanged;
		private ResizingChangingEventHandler resizingChanging;
		private ProductionToolingRemovedEventHandler productionToolingRemoved;
		private WorkstationCancelEventHandler workstationRemoving;
		private WorkstationIcon workstationIcon;
		public event ConnectionAddingEventHandler ConnectionAdding {
			add {
				ConnectionAddingEventHandler oldHandler;
				ConnectionAddingEventHandler reg;
				ConnectionAddingEventHandler newHandler;
				oldHandler = connectionAdding;
				// Lock-free subscribe: a new combined delegate is built from a snapshot, and
				// CompareExchange stores it only if the field still equals that snapshot. If
				// another thread changed the field in between, the loop retries with the value it
				// returned, so concurrent subscriptions are not lost.
				do {
					reg = oldHandler;
					newHandler = (ConnectionAddingEventHandler)Delegate.Combine(reg, value);
					oldHandler = Interlocked.CompareExchange(ref connectionAdding, newHandler, reg);
				} while (oldHandler != reg);
			}
			remove {
				ConnectionAddingEventHandler oldHandler;
				ConnectionAddingEventHandler reg;
				ConnectionAddingEventHandler newHandler;
				oldHandler = connectionAdding;
				do {
					reg = oldHandler;
					// Delegate.Remove drops the last occurrence of the handler and returns the
					// list unchanged if the handler is absent. The same compare-and-retry loop
					// keeps concurrent removals from overwriting each other.
					newHandler = (ConnectionAddingEventHandler)Delegate.Remove(reg, value);
					oldHandler = Interlocked.CompareExchange(ref connectionAdding, newHandler, reg);
				} while (oldHandler != reg);
			}
		}
		public event ConnectionAddedEventHandler ConnectionAdded {
			add {
				ConnectionAddedEventHandler oldHandler;
				ConnectionAddedEventHandler reg;
				ConnectionAddedEventHandler newHandler;
				oldHandler = connectionAdded;
				do {
					reg = oldHandler;
					// Same compare-and-retry pattern as ConnectionAdding, applied to the
					// connectionAdded field.
					newHandler = (ConnectionAddedEventHandler)Delegate.Combine(reg, value);
					oldHandler = Interlocked.CompareExchange(ref connectionAdded, newHandler, reg);
				} while (oldHandler != reg);
			}
			remove {
				ConnectionAddedEventHandler oldHandler;
				ConnectionAddedEventHandler reg;
				ConnectionAddedEventHandler newHandler;
				oldHandler = connectionAdded;
				do {
					reg = oldHandler;
					// Removal mirrors ConnectionAdding's: an absent handler leaves the field
					// unchanged, and a lost race repeats the attempt.
					newHandler = (ConnectionAddedEventHandler)Delegate.Remove(reg, value);
					oldHandler = Interlocked.CompareExchange(ref connectionAdded, newHandler, reg);
				} while (oldHandler != reg);
			}
		}
	}
}
