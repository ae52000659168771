/*
 * Wraps a Tekla model view in obj and exposes it through the QuavoRio view type. Getters read from
 * the wrapped view when obj is set and otherwise return defaults such as null, an empty string,
 * 0.0 or a fixed enum member. Setters write through only when obj is set. Coordinate systems and
 * the identifier are wrapped in QuavoRio types on read and unwrapped through their Obj on write,
 * and enum values are converted between the two libraries' enums. The action methods cast obj
 * without a check and need a wrapped view.
 */
using System;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.Api.Model.UI;

namespace QuavoRio.V2020.Model.UI
{
	/// <summary>
	/// V2020 Specific representation of a View
	/// </summary>
	[Serializable]
	public class TView : global::QuavoRio.Api.Model.UI.TView
	{
		public override QuavoRio.Api.Geometry3d.ICoordinateSystem DisplayCoordinateSystem
	{
		get
		{
			if(obj!=null)
			{
				return new global::QuavoRio.Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem);
			}
			return null;
		}
		set
		{
        // value.Obj is read with no null check, so assigning null throws NullReferenceException
        // while a view is wrapped.
        if (obj != null)
        {
            ((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
        }
		}
	}
		public override global::QuavoRio.Api.Model.UI.TView.DisplayOrientationType DisplayType
	{
		get
		{
			if(obj!=null)
			{
				// Enum.GetName finds the member of the QuavoRio enum whose number matches the
				// Tekla value, and Enum.Parse turns that name into the QuavoRio type, so the two
				// enums are matched by underlying number. For example, a Tekla value numbered 1
				// becomes whichever QuavoRio member is numbered 1. A number with no member there
				// yields a null name, and Enum.Parse then throws.
				return (global::QuavoRio.Api.Model.UI.TView.DisplayOrientationType)Enum.Parse(typeof(global::QuavoRio.Api.Model.UI.TView.DisplayOrientationType), Enum.GetName(typeof(global::QuavoRio.Api.Model.UI.TView.DisplayOrientationType), ((global::Tekla.Structures.Model.UI.View)obj).DisplayType));
			}
			return global::QuavoRio.Api.Model.UI.TView.DisplayOrientationType.DISPLAY_3D;
		}
		set
		{
        // Uses the same conversion in the other direction: the QuavoRio value's number picks the
        // Tekla member by name.
        if (obj != null)
        {
            ((global::Tekla.Structures.Model.UI.View)obj).DisplayType = (global::Tekla.Structures.Model.UI.View.DisplayOrientationType)Enum.Parse(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), Enum.GetName(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), value));
        }
		}
	}
		public override global::QuavoRio.Api.IIdentifier Identifier
	{
		get
		{
			if(obj!=null)
			{
				// Each read builds a new TIdentifier around the view's Identifier.
				return new global::QuavoRio.V2020.TIdentifier(((global::Tekla.Structures.Model.UI.View)obj).Identifier);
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
		public override string Name
	{
		get
		{
			if(obj!=null)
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
		public override global::QuavoRio.Api.Geometry3d.ICoordinateSystem ViewCoordinateSystem
	{
		get
		{
			if(obj!=null)
			{
				return new QuavoRio.Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem);
			}
			return null;
		}
		set
		{
        // As with DisplayCoordinateSystem, a null value throws when a view is wrapped.
        if (obj != null)
        {
            ((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
        }
		}
	}
		/// <summary>
		/// Specifies the depth of the view, downwards from the plane.
		/// </summary>
		public override double ViewDepthDown
	{
		get
		{
			if(obj!=null)
			{
				return ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthDown;
			}
			return 0.0;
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
		/// Specifies the depth of the view, upwards from the plane.
		/// </summary>
		public override double ViewDepthUp
	{
		get
		{
			if(obj!=null)
			{
				return ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp;
			}
			return 0.0;
		}
		set
		{
        if (obj != null)
        {
            ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp = value;
        }
		}
	}
		public override string ViewFilter
	{
		get
		{
			if(obj!=null)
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
		/// This property is read-only. It uses the same number-to-name conversion as DisplayType
		/// and falls back to ORTHOGONAL_PROJECTION when no view is wrapped.
		/// </summary>
		public override global::QuavoRio.Api.Model.UI.TView.ViewProjectionType ViewProjection
	{
		get
		{
			if(obj!=null)
			{
				return (global::QuavoRio.Api.Model.UI.TView.ViewProjectionType)Enum.Parse(typeof(global::QuavoRio.Api.Model.UI.TView.ViewProjectionType), Enum.GetName(typeof(global::QuavoRio.Api.Model.UI.TView.ViewProjectionType), ((global::Tekla.Structures.Model.UI.View)obj).ViewProjection));
			}
			return global::QuavoRio.Api.Model.UI.TView.ViewProjectionType.ORTHOGONAL_PROJECTION;
		}
	}
		public override global::QuavoRio.Api.Model.UI.TView.ViewRenderingType ViewRendering
	{
		get
		{
			if(obj!=null)
			{
				return (global::QuavoRio.Api.Model.UI.TView.ViewRenderingType)Enum.Parse(typeof(global::QuavoRio.Api.Model.UI.TView.ViewRenderingType), Enum.GetName(typeof(global::QuavoRio.Api.Model.UI.TView.ViewRenderingType), ((global::Tekla.Structures.Model.UI.View)obj).ViewRendering));
			}
			return global::QuavoRio.Api.Model.UI.TView.ViewRenderingType.RENDERED_VIEW;
		}
	}


		/// <summary>
		/// Starts with a new Tekla View, which Insert can then add to the model.
		/// </summary>
		public TView():base()
		{
			this.obj = new global::Tekla.Structures.Model.UI.View();
		}

        public TView(object obj) : base(obj)
		{
		}


        public override bool Delete()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).Delete();
		}

		public override IClipPlaneCollection GetClipPlanes()
		{
			// Wraps the result in this namespace's TClipPlaneCollection, so its Count and
			// enumeration forward to the Tekla clip planes.
			return new TClipPlaneCollection(((global::Tekla.Structures.Model.UI.View)obj).GetClipPlanes());
		}

		public override bool Insert()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).Insert();
		}

		public override bool IsPerspectiveViewProjection()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).IsPerspectiveViewProjection();
		}

		public override bool IsVisible()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).IsVisible();
		}

		public override bool Modify()
		{
			return ((global::Tekla.Structures.Model.UI.View)obj).Modify();
		}


        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).Select();
        }
    }
}
