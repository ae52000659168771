/*
 * Wraps a Tekla GridPlane behind IGridPlane, mapping its visibility, extensions, magnetism, label,
 * plane and parent grid. Scalar properties fall back to false, 0 or string.Empty while obj is null
 * and drop writes then. The Plane and Father properties instead return null and convert between
 * the library wrappers and the Tekla objects. Delete, Insert, Modify and Select forward to the
 * wrapped GridPlane.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
    [Serializable()]
    public class TGridPlane : TModelObject, IGridPlane
    {
        #region Properties
        public virtual int Color
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Reads false while obj is null; otherwise the Tekla flag is passed through.
        /// </summary>
        public virtual bool DrawingVisibility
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

        /// <summary>
        /// Extensions are passed through unchecked and read 0 without a wrapped GridPlane. The same
        /// holds for ExtensionBelow, ExtensionLeft and ExtensionRight.
        /// </summary>
        public virtual double ExtensionAbove
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionAbove;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionAbove = value;
            }
        }

        public virtual double ExtensionBelow
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionBelow;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionBelow = value;
            }
        }

        public virtual double ExtensionForMagneticArea
        {
            get { return 0; }
            set { }
        }

        public virtual double ExtensionLeft
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionLeft;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionLeft = value;
            }
        }

        public virtual double ExtensionRight
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionRight;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).ExtensionRight = value;
            }
        }

        /// <summary>
        /// The Tekla Parent grid is exposed here as Father. Each read wraps it in a new TGrid, even
        /// when Parent is null, because the null check covers only obj.
        /// </summary>
        public virtual IGrid Father
        {
            get
            {
                if (obj == null)
                    return null;

                return new TGrid(((global::Tekla.Structures.Model.GridPlane)obj).Parent);
            }
            set
            {
                // value must be non-null and its Obj must be a Tekla Grid, otherwise this throws
                // NullReferenceException or InvalidCastException.
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).Parent = (global::Tekla.Structures.Model.Grid)value.Obj;
            }
        }

        public virtual bool IsMagnetic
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

        /// <summary>
        /// Label defaults to string.Empty when no GridPlane is wrapped.
        /// </summary>
        public virtual string Label
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.GridPlane)obj).Label;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).Label = value;
            }
        }

        public virtual IPlane Plane
        {
            get
            {
                if (obj == null)
                    return null;

                // Each read creates a new TPlane around the Tekla Plane; the setter below unwraps
                // a TPlane the same way through Obj.
                return new TPlane(((global::Tekla.Structures.Model.GridPlane)obj).Plane);
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.GridPlane)obj).Plane = (global::Tekla.Structures.Model.Plane)value.Obj;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an empty in-memory GridPlane that Insert later writes to the model.
        /// </summary>
        public TGridPlane()
        {
            obj = new global::Tekla.Structures.Model.GridPlane();
        }

        /// <summary>
        /// Builds the Tekla GridPlane directly from the unwrapped plane and the label. Plane must
        /// be non-null and its Obj must be a Tekla Plane.
        /// </summary>
        public TGridPlane(IPlane Plane, string Label)
        {
            obj = new global::Tekla.Structures.Model.GridPlane((global::Tekla.Structures.Model.Plane)Plane.Obj, Label);
        }

        /// <summary>
        /// The supplied object must be a Tekla GridPlane for the casts below to succeed.
        /// </summary>
        public TGridPlane(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// These methods cast obj without a null check, so they need a wrapped GridPlane or they
        /// throw NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Delete();
        }

        /// <summary>
        /// Insert adds the GridPlane to the model and returns the Tekla success flag unchanged.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Modify();
        }

        /// <summary>
        /// Select reloads the wrapped object from the model before its properties are read.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.GridPlane)obj).Select();
        }

        #endregion
    }
}
