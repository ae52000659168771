/*
 * Wraps a host model view so the Api layer can read and change its name, identifier, coordinate
 * systems, depths, filter and display settings. When no view is wrapped, getters fall back to
 * neutral values and setters skip the host. The enum properties convert between host and Api enums
 * through Enum.GetName and Enum.Parse. Setters write straight to the host object. Insert, Modify,
 * Delete and Select forward to the host and return its flag.
 */
using System;
using TS = Tekla.Structures.Model;

namespace QuavoRio.V2025.Model.UI
{
    [Serializable()]
    public class TView : Api.Model.UI.TView
    {
        #region constructors

        #region default constructor

        public TView()
        {
            // Creates an empty host view, so obj is set and the null defaults below do not apply.
            this.obj = new TS.UI.View();
        }

        #endregion

        public TView(object obj) : base(obj)
        {

        }
        #endregion

        #region public methods
        
        #region gets or sets the coordinate system used for display purposes

        public override Api.Geometry3d.ICoordinateSystem DisplayCoordinateSystem
        {
            get
            {
                // Every read wraps the host coordinate system in a new TCoordinateSystem, so the
                // returned wrapper differs on each read.
                if (this.obj == null) return null; return new Api.Geometry3d.TCoordinateSystem(((TS.UI.View)this.obj).DisplayCoordinateSystem);
            }
            set
            {
                // value must be non-null, since its Obj is read and cast without a check; the cast
                // throws if Obj is not a host CoordinateSystem.
                if (this.obj != null) ((TS.UI.View)this.obj).DisplayCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        #endregion

        #region gets or sets the display type of the view

        public override DisplayOrientationType DisplayType
        {
            get
            {
                // Enum.GetName looks up, in the Api enum, the name for the host display type, and
                // Enum.Parse turns it into that Api member. A host value with no such member gives
                // a null name and Enum.Parse throws. DISPLAY_3D is returned only when no view is
                // wrapped.
                if (this.obj == null) return DisplayOrientationType.DISPLAY_3D; return (DisplayOrientationType)Enum.Parse(typeof(DisplayOrientationType), Enum.GetName(typeof(DisplayOrientationType), ((TS.UI.View)this.obj).DisplayType));
            }
            set
            {
                // The setter does the reverse lookup in the host enum, with the same exception for
                // a value that enum does not define.
                if (this.obj != null) ((TS.UI.View)this.obj).DisplayType = (TS.UI.View.DisplayOrientationType)Enum.Parse(typeof(TS.UI.View.DisplayOrientationType), Enum.GetName(typeof(TS.UI.View.DisplayOrientationType), value));
            }
        }

        #endregion

        #region gets or sets the identifier of the view

        public override Api.IIdentifier Identifier
        {
            get
            {
                // Returns a new TIdentifier on each read; null comes back only when no view is
                // wrapped.
                if (this.obj == null) return null; return new TIdentifier(((TS.UI.View)this.obj).Identifier);
            }
            set
            {
                // value must be non-null and its Obj must be a host Identifier, otherwise this
                // line throws.
                if (this.obj != null) ((TS.UI.View)this.obj).Identifier = (global::Tekla.Structures.Identifier)value.Obj;
            }
        }

        #endregion

        #region gets or sets the name of the view

        public override string Name
        {
            get
            {
                if (this.obj == null) return string.Empty; return ((TS.UI.View)this.obj).Name;
            }
            set
            {
                if (this.obj != null) ((TS.UI.View)this.obj).Name = value;
            }
        }

        #endregion

        #region gets or sets the coordinate system of the view

        public override Api.Geometry3d.ICoordinateSystem ViewCoordinateSystem
        {
            get
            {
                if (this.obj == null) return null; return new Api.Geometry3d.TCoordinateSystem(((TS.UI.View)this.obj).ViewCoordinateSystem);
            }
            set
            {
                if (this.obj != null) ((TS.UI.View)this.obj).ViewCoordinateSystem = (global::Tekla.Structures.Geometry3d.CoordinateSystem)value.Obj;
            }
        }

        #endregion

        #region gets or sets the depth of the view below the z-coordinate 0 of the view coordinate system

        public override double ViewDepthDown
        {
            get
            {
                // 0 is the default only when no view is wrapped; the host value is passed through
                // with no range check, as in ViewDepthUp.
                if (this.obj == null) return 0; return ((TS.UI.View)this.obj).ViewDepthDown;
            }
            set
            {
                if (this.obj != null) ((TS.UI.View)this.obj).ViewDepthDown = value;
            }
        }

        #endregion

        #region gets or sets the depth of the view above the z-coordinate 0 of the view coordinate system

        public override double ViewDepthUp
        {
            get
            {
                if (this.obj == null) return 0; return ((TS.UI.View)this.obj).ViewDepthUp;
            }
            set
            {
                if (this.obj != null) ((TS.UI.View)this.obj).ViewDepthUp = value;
            }
        }

        #endregion

        #region gets or sets the current filter set in the view

        public override string ViewFilter
        {
            get
            {
                if (this.obj == null) return string.Empty; return ((TS.UI.View)this.obj).ViewFilter;
            }
            set
            {
                if (this.obj != null) ((TS.UI.View)this.obj).ViewFilter = value;
            }
        }

        #endregion

        #region gets the current view projection type

        public override ViewProjectionType ViewProjection
        {
            get
            {
                // Read-only here: the host projection converts as DisplayType does, and
                // ORTHOGONAL_PROJECTION is the default when no view is wrapped.
                if (this.obj == null) return ViewProjectionType.ORTHOGONAL_PROJECTION; return (ViewProjectionType)Enum.Parse(typeof(ViewProjectionType), Enum.GetName(typeof(ViewProjectionType), ((TS.UI.View)this.obj).ViewProjection));
            }
        }

        #endregion

        #region gets the used view rendering type

        public override ViewRenderingType ViewRendering
        {
            get
            {
                // Same conversion; RENDERED_VIEW is the default when no view is wrapped.
                if (this.obj == null) return ViewRenderingType.RENDERED_VIEW; return (ViewRenderingType)Enum.Parse(typeof(ViewRenderingType), Enum.GetName(typeof(ViewRenderingType), ((TS.UI.View)this.obj).ViewRendering));
            }
        }
        #endregion

        #region deletes the view in the database

        public override bool Delete()
        {
            // Like the other database methods below, this casts obj without a null check, so a
            // view must be wrapped; the result is the host's flag.
            return ((TS.UI.View)this.obj).Delete();
        }

        #endregion

        #region gets the clipping planes of the view

        public override Api.Model.UI.IClipPlaneCollection GetClipPlanes()
        {
            // The host collection is wrapped in a new TClipPlaneCollection on each call.
            return new TClipPlaneCollection(((TS.UI.View)this.obj).GetClipPlanes());
        }
        #endregion
        #region inserts the view to the database

        public override bool Insert()
        {
            return ((TS.UI.View)this.obj).Insert();
        }

        #endregion

        #region determines whether the view projection is perspective or orthogonal

        public override bool IsPerspectiveViewProjection()
        {
            return ((TS.UI.View)this.obj).IsPerspectiveViewProjection();
        }

        #endregion

        #region determines whether the view is visible or hidden

        public override bool IsVisible()
        {
            return ((TS.UI.View)this.obj).IsVisible();
        }

        #endregion

        #region modifies the view

        public override bool Modify()
        {
            return ((TS.UI.View)this.obj).Modify();
        }

        #endregion

        #region selects the view

        public override bool Select()
        {
            return ((TS.UI.View)this.obj).Select();
        }
        #endregion

        #endregion
    }
}
