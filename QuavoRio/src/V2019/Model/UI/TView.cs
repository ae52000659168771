/*
 * Wraps a native Tekla model view so its coordinate systems, display and projection settings,
 * depth limits, filter and visibility can be used through the QuavoRio view type. When nothing is
 * wrapped, getters return a fixed default and setters drop the value; the model calls have no such
 * guard. Geometry and identifier values are wrapped in new QuavoRio objects on every read and
 * unwrapped through Obj on every write. Enum values are converted between the two libraries
 * through Enum.GetName and Enum.Parse.
 */
namespace QuavoRio.V2019.Model.UI
{
    using QuavoRio.Api;
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.Api.Model.UI;
    using System;

    [Serializable]
    public class TView : QuavoRio.Api.Model.UI.TView
    {
        public override ICoordinateSystem DisplayCoordinateSystem
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                // Each read builds a new TCoordinateSystem around the native value, so two reads
                // give distinct wrappers.
                return new QuavoRio.Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)base.obj).DisplayCoordinateSystem);
            }
            set
            {
                // The setter dereferences value without a null check, so value must be non-null
                // and wrap a native CoordinateSystem; the ViewCoordinateSystem and Identifier
                // setters follow the same rule.
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
                }
            }
        }

        public override QuavoRio.Api.Model.UI.TView.DisplayOrientationType DisplayType
        {
            get
            {
                if (base.obj == null)
                {
                    return QuavoRio.Api.Model.UI.TView.DisplayOrientationType.DISPLAY_3D;
                }
                // Passes the native DisplayType to Enum.GetName with the QuavoRio enum type and
                // parses the returned name into that type, so the result is always a named
                // QuavoRio member; when no name is found, an exception is thrown instead of a
                // value. DISPLAY_3D is returned when no view is wrapped.
                return (QuavoRio.Api.Model.UI.TView.DisplayOrientationType)Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.DisplayOrientationType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.DisplayOrientationType), ((global::Tekla.Structures.Model.UI.View)base.obj).DisplayType));
            }
            set
            {
                // The reverse runs the same two steps with the native enum type, so a value is
                // written only when a matching native member name is found.
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).DisplayType = (global::Tekla.Structures.Model.UI.View.DisplayOrientationType)Enum.Parse(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), Enum.GetName(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), value));
                }
            }
        }

        public override IIdentifier Identifier
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                // Each read wraps the native Identifier in a new TIdentifier, so null is returned
                // only when no view is wrapped.
                return new TIdentifier(((global::Tekla.Structures.Model.UI.View)base.obj).Identifier);
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
                }
            }
        }

        /// <summary>
        /// Name and ViewFilter read as string.Empty when no view is wrapped and are written
        /// unchanged.
        /// </summary>
        public override string Name
        {
            get
            {
                if (base.obj == null)
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.UI.View)base.obj).Name;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).Name = value;
                }
            }
        }

        public override ICoordinateSystem ViewCoordinateSystem
        {
            get
            {
                if (base.obj == null)
                {
                    return null;
                }
                return new QuavoRio.Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View)base.obj).ViewCoordinateSystem);
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
                }
            }
        }

        /// <summary>
        /// ViewDepthDown and ViewDepthUp default to 0.0 when no view is wrapped; values pass
        /// through in both directions without a range check.
        /// </summary>
        public override double ViewDepthDown
        {
            get
            {
                if (base.obj == null)
                {
                    return 0.0;
                }
                return ((global::Tekla.Structures.Model.UI.View)base.obj).ViewDepthDown;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).ViewDepthDown = value;
                }
            }
        }

        public override double ViewDepthUp
        {
            get
            {
                if (base.obj == null)
                {
                    return 0.0;
                }
                return ((global::Tekla.Structures.Model.UI.View)base.obj).ViewDepthUp;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).ViewDepthUp = value;
                }
            }
        }

        public override string ViewFilter
        {
            get
            {
                if (base.obj == null)
                {
                    return string.Empty;
                }
                return ((global::Tekla.Structures.Model.UI.View)base.obj).ViewFilter;
            }
            set
            {
                if (base.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View)base.obj).ViewFilter = value;
                }
            }
        }

        /// <summary>
        /// ViewProjection and ViewRendering have no setter in this class and use the same enum
        /// conversion as DisplayType; their defaults when no view is wrapped are
        /// ORTHOGONAL_PROJECTION and RENDERED_VIEW.
        /// </summary>
        public override QuavoRio.Api.Model.UI.TView.ViewProjectionType ViewProjection
        {
            get
            {
                if (base.obj == null)
                {
                    return QuavoRio.Api.Model.UI.TView.ViewProjectionType.ORTHOGONAL_PROJECTION;
                }
                return (QuavoRio.Api.Model.UI.TView.ViewProjectionType)Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.ViewProjectionType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.ViewProjectionType), ((global::Tekla.Structures.Model.UI.View)base.obj).ViewProjection));
            }
        }

        public override QuavoRio.Api.Model.UI.TView.ViewRenderingType ViewRendering
        {
            get
            {
                if (base.obj == null)
                {
                    return QuavoRio.Api.Model.UI.TView.ViewRenderingType.RENDERED_VIEW;
                }
                return (QuavoRio.Api.Model.UI.TView.ViewRenderingType)Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.ViewRenderingType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.ViewRenderingType), ((global::Tekla.Structures.Model.UI.View)base.obj).ViewRendering));
            }
        }

        /// <summary>
        /// Runs the base constructor, then sets base.obj to a new native View, so the guarded
        /// members always have an object to read.
        /// </summary>
        public TView()
        {
            base.obj = new global::Tekla.Structures.Model.UI.View();
        }

        /// <summary>
        /// Adopts an existing native object through the base constructor; every cast in this class
        /// needs it to be a View.
        /// </summary>
        public TView(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Delete, Insert, Modify, Select, IsPerspectiveViewProjection and IsVisible cast base.obj
        /// without a null guard and return the native bool directly.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.UI.View)base.obj).Delete();
        }

        /// <summary>
        /// Wraps the native clip planes in this namespace's TClipPlaneCollection, with a new
        /// wrapper on each call.
        /// </summary>
        public override IClipPlaneCollection GetClipPlanes()
        {
            return new TClipPlaneCollection(((global::Tekla.Structures.Model.UI.View)base.obj).GetClipPlanes());
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.UI.View)base.obj).Insert();
        }

        public override bool IsPerspectiveViewProjection()
        {
            return ((global::Tekla.Structures.Model.UI.View)base.obj).IsPerspectiveViewProjection();
        }

        public override bool IsVisible()
        {
            return ((global::Tekla.Structures.Model.UI.View)base.obj).IsVisible();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.UI.View)base.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.UI.View)base.obj).Select();
        }
    }
}
