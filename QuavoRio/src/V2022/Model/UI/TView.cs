/*
 * Wraps a Tekla model view for the QuavoRio view API, holding the Tekla View in obj and casting it
 * on every access. When obj is null, the properties fall back to defaults: null for the coordinate
 * systems and identifier, string.Empty, 0.0, DISPLAY_3D, ORTHOGONAL_PROJECTION or RENDERED_VIEW.
 * The methods cast obj unguarded. Enum properties translate between the Tekla and QuavoRio enums
 * by member name. GetClipPlanes hands its result to TClipPlaneCollection.
 */
using System;

namespace QuavoRio.V2022.Model.UI
{
	using Api.Model.UI;
    using Api;
    using Api.Geometry3d;
    using Tekla = global::Tekla;

    /// <summary>
    /// This class is used to create, modify, delete or get information about existing view objects in a model.
    /// </summary>
    [Serializable]
	public class TView : QuavoRio.Api.Model.UI.TView
	{
		#region Constructors
		/// <summary>
		/// Creates a new instance of View
		/// </summary>
		public TView()
			: base()
		{
			// Starts the wrapper with a new Tekla view, which Insert can later add to the model.
			this.obj = new Tekla.Structures.Model.UI.View();
		}
		public TView(object obj)
			: base(obj)
		{
		}
		#endregion Constructors

		#region Public derived properties from QuavoRio.Api.Model.TView
		public override QuavoRio.Api.Geometry3d.ICoordinateSystem DisplayCoordinateSystem
        {
            get
            {
                // A new TCoordinateSystem is built on every read, so changing the returned object
                // does not set the property. Assign it back through the setter instead.
                return (obj != null) ? new TCoordinateSystem(((Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem) : null;
            }
            set
            {
                // value must be non-null and its Obj must hold a Tekla CoordinateSystem. A null
                // value throws at value.Obj.
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem = (Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        public override QuavoRio.Api.Model.UI.TView.DisplayOrientationType DisplayType
        {
            get
            {
                // The conversion goes by name, not by number. For example, a Tekla DISPLAY_3D
                // becomes the QuavoRio member named DISPLAY_3D whatever the two numeric values
                // are. A Tekla value with no QuavoRio member of that name makes GetName return
                // null and Enum.Parse throw.
                return (obj != null) ? (QuavoRio.Api.Model.UI.TView.DisplayOrientationType)Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.DisplayOrientationType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.DisplayOrientationType), ((Tekla.Structures.Model.UI.View)obj).DisplayType)) : QuavoRio.Api.Model.UI.TView.DisplayOrientationType.DISPLAY_3D;
            }
            set
            {
                // The setter maps the QuavoRio value to the Tekla member of the same name, with
                // the same failure on names missing from the Tekla enum.
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).DisplayType = (Tekla.Structures.Model.UI.View.DisplayOrientationType)Enum.Parse(typeof(Tekla.Structures.Model.UI.View.DisplayOrientationType), Enum.GetName(typeof(Tekla.Structures.Model.UI.View.DisplayOrientationType), value));
            }
        }

        public override IIdentifier Identifier
        {
            get
            {
                // A new TIdentifier wraps the Tekla identifier on every read.
                return (obj != null) ? new TIdentifier(((Tekla.Structures.Model.UI.View)obj).Identifier) : null;
            }
            set
            {
                // value.Obj must hold a Tekla Identifier. A null value throws.
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).Identifier = (Tekla.Structures.Identifier)value.Obj;
            }
        }

        public override string Name
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.UI.View)obj).Name : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).Name = value;
            }
        }

        public override QuavoRio.Api.Geometry3d.ICoordinateSystem ViewCoordinateSystem
        {
            get
            {
                return (obj != null) ? new TCoordinateSystem(((Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem) : null;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem = (Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        /// <summary>
        /// The 0.0 default for an empty wrapper also applies to ViewDepthUp below.
        /// </summary>
        public override double ViewDepthDown
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.UI.View)obj).ViewDepthDown : 0.0;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).ViewDepthDown = value;
            }
        }

        public override double ViewDepthUp
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.UI.View)obj).ViewDepthUp : 0.0;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).ViewDepthUp = value;
            }
        }

        public override string ViewFilter
        {
            get
            {
                return (obj != null) ? ((Tekla.Structures.Model.UI.View)obj).ViewFilter : string.Empty;
            }
            set
            {
                if (obj != null)
                    ((Tekla.Structures.Model.UI.View)obj).ViewFilter = value;
            }
        }

        /// <summary>
        /// Read-only, so the projection cannot be set through this wrapper. The conversion is by
        /// name, as in DisplayType.
        /// </summary>
        public override QuavoRio.Api.Model.UI.TView.ViewProjectionType ViewProjection
        {
            get
            {
                return (obj != null) ? (QuavoRio.Api.Model.UI.TView.ViewProjectionType)Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.ViewProjectionType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.ViewProjectionType), ((Tekla.Structures.Model.UI.View)obj).ViewProjection)) : QuavoRio.Api.Model.UI.TView.ViewProjectionType.ORTHOGONAL_PROJECTION;
            }
        }

        public override QuavoRio.Api.Model.UI.TView.ViewRenderingType ViewRendering
        {
            get
            {
                // Read-only as well, with the same by-name conversion and RENDERED_VIEW as the
                // empty-wrapper default.
                return (obj != null) ? (QuavoRio.Api.Model.UI.TView.ViewRenderingType)Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.ViewRenderingType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.ViewRenderingType), ((Tekla.Structures.Model.UI.View)obj).ViewRendering)) : QuavoRio.Api.Model.UI.TView.ViewRenderingType.RENDERED_VIEW;
            }
        }

        /// <summary>
		/// Deletes the active View.
		/// </summary>
		/// <returns>Value</returns>
		public override bool Delete()
		{
			// obj must hold a Tekla View, or the call throws. The same holds for every method
			// below.
			return ((Tekla.Structures.Model.UI.View)this.obj).Delete();
		}

		/// <summary>
		/// Gets the current clip planes (section cuts) in a view.
		/// </summary>
		/// <returns>Value</returns>
		public override QuavoRio.Api.Model.UI.IClipPlaneCollection GetClipPlanes()
		{
			// The Tekla collection is handed to TClipPlaneCollection, which casts it back on each
			// access.
			Tekla.Structures.Model.UI.ClipPlaneCollection x = ((Tekla.Structures.Model.UI.View)this.obj).GetClipPlanes();
			TClipPlaneCollection y = new TClipPlaneCollection(x);
			return y;
		}

		/// <summary>
		/// Inserts the active View object in the model.
		/// </summary>
		/// <returns>Value</returns>
		public override bool Insert()
		{
			// Returns the Tekla Insert result unchanged.
			return ((Tekla.Structures.Model.UI.View)this.obj).Insert();
		}

		/// <summary>
		/// Checks if a view projection is perspective
		/// </summary>
		/// <returns>Value</returns>
		public override bool IsPerspectiveViewProjection()
		{
			// Forwards to Tekla and does not consult the ViewProjection property above.
			return ((Tekla.Structures.Model.UI.View)this.obj).IsPerspectiveViewProjection();
		}

		/// <summary>
		/// Checks if a View is currently visible in the user interface.
		/// </summary>
		public override bool IsVisible()
		{
			// The answer comes from the Tekla view object, not from any state held by this
			// wrapper.
			return ((Tekla.Structures.Model.UI.View)this.obj).IsVisible();
		}

		/// <summary>
		/// Modifies an existing view which has the same identifier as the active view object, has in the model.
		/// </summary>
		/// <returns>Value</returns>
		public override bool Modify()
		{
			// The Tekla call targets the model view by the Identifier set on the wrapped object.
			return ((Tekla.Structures.Model.UI.View)this.obj).Modify();
		}
		/// <summary>
		/// Selects the active view object in Viewhandler.
		/// </summary>
		public override bool Select()
		{
			// Returns the Tekla Select result unchanged.
			return ((Tekla.Structures.Model.UI.View)this.obj).Select();
		}
		#endregion Public derived methods from QuavoRio.Api.Model.TView
	}
}
