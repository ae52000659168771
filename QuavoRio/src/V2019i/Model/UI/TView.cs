/*
 * Wraps a host Tekla.Structures model View, exposing its coordinate systems, depth range, filter
 * and display options, and forwards Insert, Modify, Select and Delete to it. With no host view the
 * getters return a default and the setters do nothing. The enum-typed properties convert between
 * wrapper and host enums by underlying number. ViewProjection and ViewRendering can only be read
 * here. GetClipPlanes wraps the host's clip planes in this namespace's TClipPlaneCollection.
 */
namespace QuavoRio.V2019i.Model.UI
{
    using QuavoRio.Api.Geometry3d;
    using QuavoRio.Api.Model.UI;
    using QuavoRio.V2019i.Model;
    using System;
    using QuavoRio.Api;

    [Serializable]
    public class TView : QuavoRio.Api.Model.UI.TView
    {
        public override QuavoRio.Api.Geometry3d.ICoordinateSystem DisplayCoordinateSystem
        {
            get
            {
                // A new TCoordinateSystem wrapper is made on each read, so two reads compare
                // unequal by reference.
                return ((this.obj != null) ? new QuavoRio.Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View) this.obj).DisplayCoordinateSystem) : null);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem) value.Obj;
                }
            }
        }

        public override QuavoRio.Api.Model.UI.TView.DisplayOrientationType DisplayType
        {
            get
            {
                // The host value's underlying number is named in the wrapper enum and parsed back,
                // so members match by number, and a number with no wrapper member makes Parse
                // throw. With no host view the result is DISPLAY_3D.
                return ((this.obj != null) ? ((QuavoRio.Api.Model.UI.TView.DisplayOrientationType) Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.DisplayOrientationType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.DisplayOrientationType), ((global::Tekla.Structures.Model.UI.View) this.obj).DisplayType))) : QuavoRio.Api.Model.UI.TView.DisplayOrientationType.DISPLAY_3D);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).DisplayType = (global::Tekla.Structures.Model.UI.View.DisplayOrientationType) Enum.Parse(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), Enum.GetName(typeof(global::Tekla.Structures.Model.UI.View.DisplayOrientationType), value));
                }
            }
        }

        public override QuavoRio.Api.IIdentifier Identifier
        {
            get
            {
                // Wraps the host identifier in a new TIdentifier on each read; the result is null
                // when there is no host view.
                return ((this.obj != null) ? new TIdentifier(((global::Tekla.Structures.Model.UI.View) this.obj).Identifier) : null);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).Identifier = (global::Tekla.Structures.Identifier) value.Obj;
                }
            }
        }

        public override string Name
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.View) this.obj).Name : string.Empty);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).Name = value;
                }
            }
        }

        public override QuavoRio.Api.Geometry3d.ICoordinateSystem ViewCoordinateSystem
        {
            get
            {
                return ((this.obj != null) ? new QuavoRio.Api.Geometry3d.TCoordinateSystem(((global::Tekla.Structures.Model.UI.View) this.obj).ViewCoordinateSystem) : null);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem) value.Obj;
                }
            }
        }

        public override double ViewDepthDown
        {
            get
            {
                // Both depths read 0.0 when there is no host view, and no ordering or sign is
                // enforced between ViewDepthDown and ViewDepthUp here.
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.View) this.obj).ViewDepthDown : 0.0);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).ViewDepthDown = value;
                }
            }
        }

        public override double ViewDepthUp
        {
            get
            {
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.View) this.obj).ViewDepthUp : 0.0);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).ViewDepthUp = value;
                }
            }
        }

        public override string ViewFilter
        {
            get
            {
                // A missing host view reads as string.Empty, the same as an empty filter name.
                return ((this.obj != null) ? ((global::Tekla.Structures.Model.UI.View) this.obj).ViewFilter : string.Empty);
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.UI.View) this.obj).ViewFilter = value;
                }
            }
        }

        public override QuavoRio.Api.Model.UI.TView.ViewProjectionType ViewProjection
        {
            get
            {
                // This property is read-only here. It uses the same by-number enum mapping and
                // defaults to ORTHOGONAL_PROJECTION when there is no host view.
                return ((this.obj != null) ? ((QuavoRio.Api.Model.UI.TView.ViewProjectionType) Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.ViewProjectionType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.ViewProjectionType), ((global::Tekla.Structures.Model.UI.View) this.obj).ViewProjection))) : QuavoRio.Api.Model.UI.TView.ViewProjectionType.ORTHOGONAL_PROJECTION);
            }
        }

        public override QuavoRio.Api.Model.UI.TView.ViewRenderingType ViewRendering
        {
            get
            {
                // This property is read-only and defaults to RENDERED_VIEW when there is no host
                // view.
                return ((this.obj != null) ? ((QuavoRio.Api.Model.UI.TView.ViewRenderingType) Enum.Parse(typeof(QuavoRio.Api.Model.UI.TView.ViewRenderingType), Enum.GetName(typeof(QuavoRio.Api.Model.UI.TView.ViewRenderingType), ((global::Tekla.Structures.Model.UI.View) this.obj).ViewRendering))) : QuavoRio.Api.Model.UI.TView.ViewRenderingType.RENDERED_VIEW);
            }
        }

        public TView()
        {
            // Starts with a fresh host View for the setters to fill before Insert.
            this.obj = new global::Tekla.Structures.Model.UI.View();
        }

        public TView(object obj) : base(obj)
        {
        }

        public override bool Delete()
        {
            // Delete and the other operations below cast obj without a null check, so a wrapper
            // with no host view throws NullReferenceException.
            return ((global::Tekla.Structures.Model.UI.View) this.obj).Delete();
        }

        public override IClipPlaneCollection GetClipPlanes()
        {
            // Wraps the host's clip planes in a new TClipPlaneCollection whose items come back as
            // host objects.
            return new TClipPlaneCollection(((global::Tekla.Structures.Model.UI.View) this.obj).GetClipPlanes());
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.UI.View) this.obj).Insert();
        }

        public override bool IsPerspectiveViewProjection()
        {
            // The host is asked directly on each call, whereas ViewProjection goes through the
            // enum mapping.
            return ((global::Tekla.Structures.Model.UI.View) this.obj).IsPerspectiveViewProjection();
        }

        public override bool IsVisible()
        {
            return ((global::Tekla.Structures.Model.UI.View) this.obj).IsVisible();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.UI.View) this.obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.UI.View) this.obj).Select();
        }
    }
}
