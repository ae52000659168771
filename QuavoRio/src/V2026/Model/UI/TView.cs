using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.UI;
using System;

namespace QuavoRio.V2026.Model.UI
{
	/// <summary>
	/// Defining view wrapper
	/// </summary>
	[Serializable]
	public class TView : QuavoRio.Api.Model.UI.TView
	{
		/// <summary>
		/// Defines the display coordinate system of this view.
		/// </summary>
		public override ICoordinateSystem DisplayCoordinateSystem
		{
			get
			{
				if (obj != null)
				{
					// A new wrapper is created on each read, so changing the returned system's
					// fields does not change the view; assign it back through the setter.
					return new TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
				}
			}
		}
		/// <summary>
		/// Defines the display orientation type.
		/// </summary>
		public override DisplayOrientationType DisplayType
		{
			get
			{
				if (obj != null)
				{
					// Enum values are mapped by name, so both enums must keep the same member
					// names or Enum.Parse throws.
					return (DisplayOrientationType)Enum.Parse(typeof(DisplayOrientationType), Enum.GetName(typeof(DisplayOrientationType), ((global::Tekla.Structures.Model.UI.View)obj).DisplayType));
				}
				// DISPLAY_3D, like the other enum fallbacks in this class, only marks a view that
				// was never wrapped.
				return DisplayOrientationType.DISPLAY_3D;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).DisplayType = (global::Tekla.Structures.Model.UI.View.DisplayOrientationType)Enum.Parse(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), Enum.GetName(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), value));
				}
			}
		}
		/// <summary>
		/// Gets or sets the identifier of this object.
		/// </summary>
		public override QuavoRio.Api.IIdentifier Identifier
		{
			get
			{
				if (obj != null)
				{
					// Setting Identifier on an existing wrapper switches it to another view; call
					// Select afterwards to load that view's fields.
					return new TIdentifier(((global::Tekla.Structures.Model.UI.View)obj).Identifier);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
				}
			}
		}
		/// <summary>
		/// Defines the identification string for the view.
		/// </summary>
		public override string Name
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.UI.View)obj).Name;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).Name = value;
				}
			}
		}
		/// <summary>
		/// Defines the view coordinate system of this view.
		/// </summary>
		public override ICoordinateSystem ViewCoordinateSystem
		{
			get
			{
				if (obj != null)
				{
					return new TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem);
				}
				return null;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
				}
			}
		}
		/// <summary>
		/// Defines the depth of the front clipping plane of the view.
		/// </summary>
		public override double ViewDepthDown
		{
			get
			{
				if (obj != null)
				{
					// ViewDepthDown and ViewDepthUp are only read and written here; nothing in
					// this class checks their range or order against each other.
					return ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthDown;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).ViewDepthDown = value;
				}
			}
		}
		/// <summary>
		/// Defines the depth of the back clipping plane of the view.
		/// </summary>
		public override double ViewDepthUp
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp;
				}
				return 0;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp = value;
				}
			}
		}
		/// <summary>
		/// Defines the view filter.
		/// </summary>
		public override string ViewFilter
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Model.UI.View)obj).ViewFilter;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Model.UI.View)obj).ViewFilter = value;
				}
			}
		}
		/// <summary>
		/// Defines the view projection type.
		/// </summary>
		public override ViewProjectionType ViewProjection
		{
			get
			{
				if (obj != null)
				{
					// Projection and rendering are read-only here; IsPerspectiveViewProjection
					// gives the same projection answer as a bool.
					return (ViewProjectionType)Enum.Parse(typeof(ViewProjectionType), Enum.GetName(typeof(ViewProjectionType), ((global::Tekla.Structures.Model.UI.View)obj).ViewProjection));
				}
				return ViewProjectionType.ORTHOGONAL_PROJECTION;
			}
		}
		/// <summary>
		/// Defines the view rendering type.
		/// </summary>
		public override ViewRenderingType ViewRendering
		{
			get
			{
				if (obj != null)
				{
					return (ViewRenderingType)Enum.Parse(typeof(ViewRenderingType), Enum.GetName(typeof(ViewRenderingType), ((global::Tekla.Structures.Model.UI.View)obj).ViewRendering));
				}
				return ViewRenderingType.RENDERED_VIEW;
			}
		}
		/// <summary>
		/// Construct a new instance of the View
		/// </summary>
		public TView()
		{
			// A new View is temporary until Insert runs; Modify and Delete act only on permanent
			// views.
			obj = new global::Tekla.Structures.Model.UI.View();
		}
		public TView(object obj)
			: base(obj)
		{
		}
		/// <summary>
		/// Deletes this view if it's a permanent view.
		/// </summary>
		/// <returns>true if view was deleted successfully; otherwise false</returns>
		public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).Delete();
		}
		/// <summary>
		/// Gets the clipping planes used in this view.
		/// </summary>
		/// <returns>Clipping planes used in this view.
		/// The objects within the collection will be of type
		/// Tekla.Structures.Geometry3d.ClipPlane</returns>
		public override IClipPlaneCollection GetClipPlanes()
		{
			// The collection's items are raw Tekla ClipPlane objects.
			return new TClipPlaneCollection(((global::Tekla.Structures.Model.UI.View)obj).GetClipPlanes());
		}
		/// <summary>
		/// Inserts this view into the model if it is a temporary view.
		/// </summary>
		/// <returns>true if view was inserted successfully; otherwise false</returns>
		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).Insert();
		}
		/// <summary>
		/// Checks is the view projection type of this view perspective.
		/// </summary>
		/// <return>If view projection type is perspective, returns
		/// true; otherwise false.</return>
		public override bool IsPerspectiveViewProjection()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).IsPerspectiveViewProjection();
		}
		/// <summary>
		/// Checks is this view visible.
		/// </summary>
		/// <returns>If this view is visible, returns
		/// true; otherwise false.</returns>
		public override bool IsVisible()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).IsVisible();
		}
		/// <summary>
		/// Applies view changes to the model if it is a permanent view.
		/// </summary>
		/// <returns>true if view was modified successfully; otherwise false</returns>
		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).Modify();
		}
		/// <summary>
		/// Selects this view.
		/// </summary>
		/// <returns>true if view was selected succefully; otherwise false</returns>
		public override bool Select()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).Select();
		}
	}
}
