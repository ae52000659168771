/*
 * Wraps a Tekla Grid behind IGrid, exposing its coordinate strings, labels, per-axis extensions,
 * magnetism and name. Each forwarding property reads and writes the Tekla object held in obj. When
 * obj is null, reads fall back to 0, false or an empty string and writes are ignored. Coordinate
 * and label strings pass through as they are, and nothing here parses or checks them. Insert,
 * Modify, Select and Delete call the same method on the wrapped Grid and return its result.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2019.Model
{
    [Serializable]
    public class TGrid : TModelObject, IGrid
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

        virtual public string CoordinateX
        {
            get
            {
                // The X coordinates travel as one string, returned just as the wrapped Grid gives
                // it. With no Grid, the result is string.Empty rather than null.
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

        virtual public string CoordinateY
        {
            get
            {
                // Y and Z follow the same pass-through rule as X.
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

        virtual public string CoordinateZ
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

        virtual public double ExtensionLeftX
        {
            get
            {
                // The six extension properties are plain doubles copied both ways with no range
                // check. 0 is returned when obj is null, which a caller cannot tell apart from a
                // real zero extension.
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftX;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftX = value;
            }
        }

        virtual public double ExtensionLeftY
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftY;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftY = value;
            }
        }

        virtual public double ExtensionLeftZ
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftZ;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionLeftZ = value;
            }
        }

        virtual public double ExtensionRightX
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightX;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightX = value;
            }
        }

        virtual public double ExtensionRightY
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightY;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightY = value;
            }
        }

        virtual public double ExtensionRightZ
        {
            get
            {
                if (obj == null)
                    return 0d;
                return ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightZ;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Grid)obj).ExtensionRightZ = value;
            }
        }

        virtual public bool IsMagnetic
        {
            get
            {
                // Reads false when nothing is wrapped, so an absent Grid looks the same as a
                // non-magnetic one.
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

        virtual public string LabelX
        {
            get
            {
                // Like the coordinates, the per-axis labels are forwarded without any check.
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

        virtual public string LabelY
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

        virtual public string LabelZ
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

        virtual public string Name
        {
            get
            {
                // Returns string.Empty rather than null when nothing is wrapped, so callers can
                // compare the name without a null check. A name read from the Grid is returned as
                // it is.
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

        public TGrid() :
          base()
        {
            // Creates a new, empty Tekla Grid, so the wrapper can be filled in through its
            // properties before Insert is called.
            this.obj = new global::Tekla.Structures.Model.Grid();
        }

        /// <summary>
        /// Takes an existing object with no type check of its own. Each member casts obj to Grid
        /// and throws InvalidCastException if it is another type.
        /// </summary>
        public TGrid(object obj) :
          base(obj)
        { }

        /// <summary>
        /// The model operations skip the null test the properties make, so a null obj throws
        /// NullReferenceException rather than returning false.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Insert();
        }

        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Modify();
        }

        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Grid)obj).Select();
        }
    }
}
