/*
 * Wraps a Tekla Grid behind IGrid. Each property reads from or writes to the wrapped Grid by
 * casting obj. While obj is null, properties fall back to a fixed default (string.Empty, 0 or
 * false) and ignore writes. Delete, Insert, Modify and Select forward to the Grid and return its
 * result. The parameterless constructor creates a fresh Tekla Grid, while the other wraps an
 * object obtained elsewhere.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
    [Serializable()]
    public class TGrid : TModelObject, IGrid
    {
        #region Properties
        public virtual int Color
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Returns string.Empty, never null, when no Grid is wrapped; otherwise the Grid's string
        /// is passed through unparsed.
        /// </summary>
        public virtual string CoordinateX
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Grid)obj).CoordinateX;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).CoordinateX = value;
            }
        }

        /// <summary>
        /// Uses the same pass-through as CoordinateX, for the Y direction.
        /// </summary>
        public virtual string CoordinateY
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Grid)obj).CoordinateY;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).CoordinateY = value;
            }
        }

        /// <summary>
        /// Uses the same pass-through, for the Z direction.
        /// </summary>
        public virtual string CoordinateZ
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Grid)obj).CoordinateZ;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).CoordinateZ = value;
            }
        }

        public virtual double ExtensionForMagneticArea
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Extension values are handed to the Grid as given, with no range check, and reads give 0
        /// while obj is null.
        /// </summary>
        public virtual double ExtensionLeftX
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftX;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftX = value;
            }
        }

        /// <summary>
        /// Behaves like ExtensionLeftX; nothing here links one axis to another.
        /// </summary>
        public virtual double ExtensionLeftY
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftY;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftY = value;
            }
        }

        public virtual double ExtensionLeftZ
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftZ;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftZ = value;
            }
        }

        /// <summary>
        /// The right-side extensions follow the same pattern as the left ones, with 0 as the
        /// default.
        /// </summary>
        public virtual double ExtensionRightX
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightX;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightX = value;
            }
        }

        public virtual double ExtensionRightY
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightY;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightY = value;
            }
        }

        public virtual double ExtensionRightZ
        {
            get
            {
                if (obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightZ;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightZ = value;
            }
        }

        /// <summary>
        /// Reads false while obj is null, so a missing Grid cannot be told apart from a
        /// non-magnetic one.
        /// </summary>
        public virtual bool IsMagnetic
        {
            get
            {
                if (obj == null)
                    return false;

                return ((global::Tekla.Structures.Model.Grid)obj).IsMagnetic;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).IsMagnetic = value;
            }
        }

        /// <summary>
        /// Labels, like the coordinates, default to string.Empty and are passed through as strings.
        /// </summary>
        public virtual string LabelX
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Grid)obj).LabelX;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).LabelX = value;
            }
        }

        public virtual string LabelY
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Grid)obj).LabelY;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).LabelY = value;
            }
        }

        public virtual string LabelZ
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Grid)obj).LabelZ;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).LabelZ = value;
            }
        }

        /// <summary>
        /// Name defaults to string.Empty when no Grid is wrapped.
        /// </summary>
        public virtual string Name
        {
            get
            {
                if (obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Grid)obj).Name;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).Name = value;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Only the in-memory Tekla Grid is created here; it reaches the model through Insert.
        /// </summary>
        public TGrid()
        {
            obj = new global::Tekla.Structures.Model.Grid();
        }

        /// <summary>
        /// The supplied object must be a Tekla Grid, or the first property or method that casts it
        /// throws InvalidCastException.
        /// </summary>
        public TGrid(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// These four methods cast obj without the null check the properties make, so calling them
        /// on an unwrapped instance throws NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Delete();
        }

        /// <summary>
        /// Returns the Tekla Insert result as is, where false means the Grid was not added.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Insert();
        }

        /// <summary>
        /// Modify writes the values set through the properties back to the model object.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Modify();
        }

        /// <summary>
        /// Select refreshes the wrapped Grid from the model, so later property reads see the stored
        /// values.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Select();
        }

        #endregion
    }
}
