/*
 * Hosts a set of graphic managers, one per ManagerType, stored in a dictionary on the control, and
 * raises four viewport input events. Each event's add and remove accessors update a backing
 * delegate field with a lock-free compare-and-swap loop. The constructor only sets defaults and an
 * empty manager dictionary, and Initialize then builds child controls, the menu, DPI scaling,
 * style and event wiring. AddManager creates and wires at most one manager per type, the indexer
 * and GetManager look managers up, and Abort stops active modeling in the current manager's
 * viewports.
 */
namespace ElnoRa.Graphics
{
	using ElnoRa.Graphics.Options;
	using ElnoRa.Graphics.Viewports;
	using ValvoNia.UI.Enums;
	using Jalvavel.Graphics;
	using Jalvavel.Graphics.Items;
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Core = ValvoNia;
	using Resources = ElnoRa.Graphics.Properties.Resources;

	public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
	{
        #region Events

        public event ViewportMouseEventHandler ViewportMouseDoubleClick
        {
            // Subscribes by combining the current invocation list with the new handler.
            // Delegate.Combine with a null value returns the list unchanged, so adding null leaves
            // subscribers as they are.
            add
            {
                ViewportMouseEventHandler handler;
                ViewportMouseEventHandler comparand = this.viewportMouseDoubleClick;
                do
                {
                    handler = comparand;
                    ViewportMouseEventHandler updated = (ViewportMouseEventHandler)Delegate.Combine(handler, value);
                    // CompareExchange writes the combined list only if the field still holds the
                    // list that was read, and it returns the field's prior value. If another
                    // thread changed the field in between, that value differs from handler, so the
                    // loop retries on the newer list and neither subscription is lost.
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportMouseEventHandler>(ref this.viewportMouseDoubleClick, updated, handler);
                }
                while (comparand != handler);
            }
            // Mirrors add with Delegate.Remove, which drops the last matching occurrence and
            // returns the list unchanged when the handler was never subscribed.
            remove
            {
                ViewportMouseEventHandler handler;
                ViewportMouseEventHandler comparand = this.viewportMouseDoubleClick;
                do
                {
                    handler = comparand;
                    ViewportMouseEventHandler updated = (ViewportMouseEventHandler)Delegate.Remove(handler, value);
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportMouseEventHandler>(ref this.viewportMouseDoubleClick, updated, handler);
                }
                while (comparand != handler);
            }
        }

        /// <summary>
        /// Same compare-and-swap subscription pattern as ViewportMouseDoubleClick, applied to the
        /// viewportKeyDown field.
        /// </summary>
        public event ViewportKeyEventHandler ViewportKeyDown
        {
            add
            {
                ViewportKeyEventHandler handler;
                ViewportKeyEventHandler comparand = this.viewportKeyDown;
                do
                {
                    handler = comparand;
                    ViewportKeyEventHandler updated = (ViewportKeyEventHandler)Delegate.Combine(handler, value);
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportKeyEventHandler>(ref this.viewportKeyDown, updated, handler);
                }
                while (comparand != handler);
            }
            remove
            {
                ViewportKeyEventHandler handler;
                ViewportKeyEventHandler comparand = this.viewportKeyDown;
                do
                {
                    handler = comparand;
                    ViewportKeyEventHandler updated = (ViewportKeyEventHandler)Delegate.Remove(handler, value);
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportKeyEventHandler>(ref this.viewportKeyDown, updated, handler);
                }
                while (comparand != handler);
            }
        }

        /// <summary>
        /// Same compare-and-swap subscription pattern, applied to the viewportKeyUp field.
        /// </summary>
        public event ViewportKeyEventHandler ViewportKeyUp
        {
            add
            {
                ViewportKeyEventHandler handler;
                ViewportKeyEventHandler comparand = this.viewportKeyUp;
                do
                {
                    handler = comparand;
                    ViewportKeyEventHandler updated = (ViewportKeyEventHandler)Delegate.Combine(handler, value);
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportKeyEventHandler>(ref this.viewportKeyUp, updated, handler);
                }
                while (comparand != handler);
            }
            remove
            {
                ViewportKeyEventHandler handler;
                ViewportKeyEventHandler comparand = this.viewportKeyUp;
                do
                {
                    handler = comparand;
                    ViewportKeyEventHandler updated = (ViewportKeyEventHandler)Delegate.Remove(handler, value);
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportKeyEventHandler>(ref this.viewportKeyUp, updated, handler);
                }
                while (comparand != handler);
            }
        }

        /// <summary>
        /// Same compare-and-swap subscription pattern, applied to the viewportKeyPress field.
        /// </summary>
        public event ViewportKeyPressEventHandler ViewportKeyPress
        {
            add
            {
                ViewportKeyPressEventHandler handler;
                ViewportKeyPressEventHandler comparand = this.viewportKeyPress;
                do
                {
                    handler = comparand;
                    ViewportKeyPressEventHandler updated = (ViewportKeyPressEventHandler)Delegate.Combine(handler, value);
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportKeyPressEventHandler>(ref this.viewportKeyPress, updated, handler);
                }
                while (comparand != handler);
            }
            remove
            {
                ViewportKeyPressEventHandler handler;
                ViewportKeyPressEventHandler comparand = this.viewportKeyPress;
                do
                {
                    handler = comparand;
                    ViewportKeyPressEventHandler updated = (ViewportKeyPressEventHandler)Delegate.Remove(handler, value);
                    comparand = System.Threading.Interlocked.CompareExchange<ViewportKeyPressEventHandler>(ref this.viewportKeyPress, updated, handler);
                }
                while (comparand != handler);
            }
        }

        #endregion

        /// <summary>
        /// Delegates to GetManager, so an unregistered type yields null rather than a
        /// KeyNotFoundException.
        /// </summary>
        public GraphicManager this[ManagerType type]
        {
            get
            {
                return this.GetManager(type);
            }
        }

        /// <summary>
        /// Sets defaults only, with no manager registered, no active viewport, and no graphics or
        /// selection yet; managers come from later AddManager calls.
        /// </summary>
        public GraphicControl()
		{
			InitializeComponent();
			this.type = ControlType.Unknown;
			this.options = new GraphicOptions();
			this.currentManager = ManagerType.Unknown;
			this.managers = new Dictionary<ManagerType, GraphicManager>();
			// This 200 by 200 size holds until a parent lays the control out, because
			// DockStyle.Fill then stretches it to the parent's client area.
			this.Size = new System.Drawing.Size(200, 200);
			this.Margin = new Padding(0);
			this.Padding = new Padding(0);
			this.Dock = DockStyle.Fill;
			this.graphics = null;
			this.activeViewport = string.Empty;
			this.selectedItems = null;
			this.waitSelection = false;
		}

		/// <summary>
		/// Scaling runs after InitializeControls and LoadMenu, so Control.Scale also resizes the
		/// child controls those steps create. HandleEvents runs last, after the layout is in place.
		/// </summary>
		public void Initialize()
		{
			this.InitializeControls();
			this.LoadMenu();
			this.SetAutoSizeMode(AutoSizeMode.GrowAndShrink);
			// Applies the default DPI factors to both axes. For example, an XFactor of 1.5 turns
			// the 200-pixel default width into 300.
			this.Scale(new System.Drawing.SizeF((float)Core.Base.DpiManager.GetDefault().XFactor, (float)Core.Base.DpiManager.GetDefault().YFactor));
			this.UpdateControlStyle();
			this.HandleEvents();
		}

		#region Public methods

		/// <summary>
		/// Does nothing when the dictionary is null or the type is already registered, so repeated
		/// calls keep the first instance. A type with no case below, such as ManagerType.Unknown,
		/// leaves manager null and throws InvalidOperationException.
		/// </summary>
		public virtual void AddManager(ManagerType type)
		{
			if (this.managers != null)
			{
				if (!this.managers.ContainsKey(type))
				{
					GraphicManager manager = null;
					switch (type)
					{
						case ManagerType.PartPreview:
							manager = new Preview.PartPreview.PartPreviewManager(this);
							break;
						case ManagerType.PlateNestingPreview:
							manager = new Preview.PlateNestingPreview.PlateNestingPreviewManager(this);
							break;
						case ManagerType.AssemblyPreview:
							manager = new Preview.AssemblyPreview.AssemblyPreviewManager(this);
							break;
						case ManagerType.BarNestingPreview:
							manager = new Preview.BarNestingPreview.BarNestingPreviewManager(this);
							break;
						case ManagerType.NestingPartPreview:
							manager = new Preview.NestingPartPreview.NestingPartPreviewManager(this);
							break;
						case ManagerType.NestingStockPreview:
							manager = new Preview.NestingStockPreview.NestingStockPreviewManager(this);
							break;
						case ManagerType.PartDimensioning:
							manager = new Dimensioning.PartDimensioning.PartDimensioningManager(this);
							break;
						case ManagerType.PartAutocad2D:
							manager = new Autocad2D.PartAutocad2DManager(this);
							break;
						case ManagerType.PartDrafter:
							manager = new Drafter.PartDrafter.PartDrafterManager(this);
							break;
						case ManagerType.NestingRemain:
							manager = new Preview.NestingRemainPreview.NestingRemainPreviewManager(this);
							break;
						case ManagerType.ProjectPreview:
							manager = new Preview.ProjectPreview.ProjectPreviewManager(this);
							break;
						case ManagerType.StepPreview:
							manager = new Preview.StepImport.StepImportPreviewManager(this);
							break;
						case ManagerType.SupervisorPreview:
							manager = new Supervisor.BenchDrafterManager(this);
							break;
					}

					if (manager != null)
					{
						// Events are hooked before the manager is stored. If HandleManagerEvents
						// throws, the type stays unregistered and a later call can retry.
						this.HandleManagerEvents(manager);
						this.managers.Add(type, manager);
					}
					else
					{
						throw new InvalidOperationException(Resources.Errors.UnsupportedManager);
					}
				}
			}
		}

		/// <summary>
		/// Returns null both when the dictionary is missing and when the type was never added
		/// through AddManager.
		/// </summary>
		public GraphicManager GetManager(ManagerType type)
		{
			if (this.managers != null)
			{
				if (this.managers.ContainsKey(type))
				{
					return this.managers[type];
				}
			}

			return null;
		}

		/// <summary>
		/// Acts only on the manager returned by GetCurrentManager. A null manager or an empty or
		/// null viewport list makes this a no-op.
		/// </summary>
		public void Abort()
		{
			GraphicManager manager = this.GetCurrentManager();

			if (manager != null)
			{
				List<IGraphicViewport> viewports = manager.GetAllViewports();

				if (viewports != null && viewports.Count > 0)
				{
					foreach (IGraphicViewport viewport in viewports)
					{
						IGraphicModeler modeler = viewport.GetModeler();

						if (modeler != null)
						{
							// Only Eyeshot modelers that report IsModeling are aborted. Other
							// modeler kinds and idle modelers are left untouched.
							if (modeler is IGraphicEyeshotModeler)
							{
								if (modeler.IsModeling)
								{
									modeler.AbortModeler();
								}
							}
						}
					}
				}
			}
		}

		#endregion
	}
}
