/*
 * Wraps a Tekla GridPlane, whose Parent links it to a grid, behind IGridPlane. Properties forward
 * to the object in obj and fall back to fixed defaults when it is null. Plane and Father convert
 * between API wrappers and Tekla types: they unwrap Obj on write and build a new wrapper on read.
 * Construct one from a plane and a label, from an existing Tekla object, or empty, then call
 * Insert or Modify on the wrapped GridPlane.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TGridPlane : TModelObject, IGridPlane
    {
        virtual public int Color
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        virtual public bool DrawingVisibility
        {
            get
            {
                if (obj == null)
                    return false;
                return ((global::Tekla.Structures.Model.GridPlane)obj).DrawingVisibility;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).DrawingVisibility = value;
            }
        }

        virtual public double ExtensionAbove
        {
            get
            {
                // The four extensions are copied both ways without checks. 0 stands both for a
                // missing object and for a real zero extension.
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionAbove = value;
            }
        }

        virtual public double ExtensionBelow
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionBelow = value;
            }
        }

        virtual public double ExtensionForMagneticArea
        {
            get
            {
                return 0d;
            }
            set
            {
            }
        }

        virtual public double ExtensionLeft
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionLeft;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionLeft = value;
            }
        }

        virtual public double ExtensionRight
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionRight;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionRight = value;
            }
        }

        virtual public IGrid Father
        {
            get
            {
                if (obj == null)
                    return null;
                // Parent is reached by casting obj to GridPlane and then widening it to
                // GridSurface. An obj that is not a GridPlane therefore throws
                // InvalidCastException, even though only the GridSurface part is used. The parent
                // is wrapped in a new TGrid on each read.
                return new TGrid(((global::Tekla.Structures.Model.GridSurface)(global::Tekla.Structures.Model.GridPlane)obj).Parent);
            }
            set
            {
                // value.Obj is cast to Grid before widening to GridBase, so any other object
                // throws InvalidCastException and a null value throws NullReferenceException.
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridSurface)(global::Tekla.Structures.Model.GridPlane)obj).Parent = (global::Tekla.Structures.Model.GridBase)(global::Tekla.Structures.Model.Grid)value.Obj;
            }
        }

        virtual public bool IsMagnetic
        {
            get
            {
                if (obj == null)
                    return false;
                return ((global::Tekla.Structures.Model.GridPlane)obj).IsMagnetic;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).IsMagnetic = value;
            }
        }

        virtual public string Label
        {
            get
            {
                if (obj == null)
                    return string.Empty;
                // The label is forwarded without checks, and string.Empty means no GridPlane is
                // wrapped.
                return ((global::Tekla.Structures.Model.GridPlane)obj).Label;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).Label = value;
            }
        }

        virtual public IPlane Plane
        {
            get
            {
                if (obj == null)
                    return null;
                // Each read wraps the Tekla Plane in a new TPlane, and writes cast value.Obj back
                // to a Tekla Plane.
                return new TPlane(((global::Tekla.Structures.Model.GridPlane)obj).Plane);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        public TGridPlane() :
            base()
        {
            this.obj = new global::Tekla.Structures.Model.GridPlane();
        }

        public TGridPlane(IPlane Plane, string Label) :
            base()
        {
            // Both arguments go straight to the Tekla constructor. Plane must not be null because
            // its Obj is read here.
            this.obj = new global::Tekla.Structures.Model.GridPlane((global::Tekla.Structures.Model.Plane)Plane.Obj, Label);
        }

        /// <summary>
        /// No type check is made here, and the members cast obj to GridPlane when they run.
        /// </summary>
        public TGridPlane(object obj) :
          base(obj)
        { }

        /// <summary>
        /// Unlike the properties, there is no null test here, so a null obj throws
        /// NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Select();
        }
    }
}
