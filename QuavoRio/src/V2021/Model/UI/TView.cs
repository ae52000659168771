/*
 * Wraps a Tekla model View for the Api UI layer. Each getter returns a default when obj is null,
 * and each setter then does nothing. Coordinate systems and the identifier are wrapped on read,
 * and the Obj of the value is passed on write. Enum properties convert between Tekla and Api enums
 * through Enum.GetName and Enum.Parse. The methods call the wrapped View's own Insert, Select,
 * Modify and Delete, plus its clip plane and visibility queries.
 */
using System;

namespace QuavoRio.V2021.Model.UI
{
    /// <summary>
    /// Modelobject of Type View
    /// </summary>
    [Serializable]
    public class TView : Api.Model.UI.TView
    {
        public override Api.Geometry3d.ICoordinateSystem DisplayCoordinateSystem
        {
            get
            {
                // Builds a new TCoordinateSystem on each read.
                return obj is null ? null : new Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem);
            }
            set
            {
                // The setter reads value.Obj, so a null value throws, and a value that does not
                // wrap a Tekla CoordinateSystem fails the cast.
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        public override DisplayOrientationType DisplayType
        {
            get
            {
                // GetName finds the Api member with the Tekla value's underlying number, and Parse
                // turns its name into the Api value. A number the Api enum lacks gives a null
                // name, and Parse throws. An empty wrapper reads as DISPLAY_3D.
                return obj is null ? DisplayOrientationType.DISPLAY_3D : 
                    (DisplayOrientationType)Enum.Parse(typeof(DisplayOrientationType), Enum.GetName(typeof(DisplayOrientationType), ((global::Tekla.Structures.Model.UI.View)obj).DisplayType));
            }
            set
            {
                // Does the same conversion in the other direction, into the Tekla View enum.
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).DisplayType = (global::Tekla.Structures.Model.UI.View.DisplayOrientationType)Enum.Parse(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), Enum.GetName(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), value));
            }
        }

        public override Api.IIdentifier Identifier
        {
            get
            {
                // Wraps the Tekla Identifier in a new TIdentifier on each read.
                return obj is null ? null : new TIdentifier(((global::Tekla.Structures.Model.UI.View)obj).Identifier);
            }
            set
            {
                // value must wrap a Tekla Identifier, and a null value throws.
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
            }
        }

        public override string Name
        {
            get
            {
                return obj is null ? string.Empty : ((global::Tekla.Structures.Model.UI.View)obj).Name;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).Name = value;
            }
        }

        public override Api.Geometry3d.ICoordinateSystem ViewCoordinateSystem
        {
            get
            {
                // Builds a new wrapper on each read, the same way as DisplayCoordinateSystem.
                return obj is null ? null : new Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem);
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        public override double ViewDepthDown
        {
            get
            {
                return obj is null ? 0.0 : ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthDown;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthDown = value;
            }
        }

        public override double ViewDepthUp
        {
            get
            {
                return obj is null ? 0.0 : ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).ViewDepthUp = value;   
            }
        }

        public override string ViewFilter
        {
            get
            {
                return obj is null ? string.Empty : ((global::Tekla.Structures.Model.UI.View)obj).ViewFilter;
            }
            set
            {
                if (!(obj is null)) ((global::Tekla.Structures.Model.UI.View)obj).ViewFilter = value;
            }
        }

        public override ViewProjectionType ViewProjection
        {
            get
            {
                // Read-only, and converted the same way as DisplayType. Falls back to
                // ORTHOGONAL_PROJECTION when no View is wrapped.
                return obj is null ? ViewProjectionType.ORTHOGONAL_PROJECTION : 
                    (ViewProjectionType)Enum.Parse(typeof(ViewProjectionType), Enum.GetName(typeof(ViewProjectionType), ((global::Tekla.Structures.Model.UI.View)obj).ViewProjection));
            }
        }

        public override ViewRenderingType ViewRendering
        {
            get
            {
                // Read-only, and converted the same way. Falls back to RENDERED_VIEW when no View
                // is wrapped.
                return obj is null ? ViewRenderingType.RENDERED_VIEW : 
                    (ViewRenderingType)Enum.Parse(typeof(ViewRenderingType), Enum.GetName(typeof(ViewRenderingType), ((global::Tekla.Structures.Model.UI.View)obj).ViewRendering));
            }
        }

        public TView()
        {
            // Starts a fresh Tekla View that Tekla does not hold until Insert is called.
            obj = new global::Tekla.Structures.Model.UI.View();
        }
        public TView(object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            // Calls the View's own methods directly, with no ModelObject cast, and throws on an
            // empty wrapper.
            return ((global::Tekla.Structures.Model.UI.View)obj).Delete();
        }

        public override Api.Model.UI.IClipPlaneCollection GetClipPlanes()
        {
            // Wraps Tekla's clip plane collection in a new TClipPlaneCollection on each call.
            return new TClipPlaneCollection(((global::Tekla.Structures.Model.UI.View)obj).GetClipPlanes());

        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.UI.View)obj).Insert();
        }

        public override bool IsPerspectiveViewProjection()
        {
            // Passes Tekla's answer through unchanged.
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
