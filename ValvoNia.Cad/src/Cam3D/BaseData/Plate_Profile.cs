/*
 * Holds the thickness A of a plate section and is the base for the more specific plate profiles.
 * Both thickness queries return A. GetTransformation2D builds a local coordinate system on either
 * web face from that thickness and the supplied width. ConvertToFlat turns the plate into a
 * B_Profile of a given height that carries the same thickness and descriptive data.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Plate_Profile : Profile
    {
        #region Properties

        protected double a;

        public double A
        {
            get { return a; }
            set { a = value; }
        }

        #endregion Properties

        #region Constructor

        #region Empty profile

        public Plate_Profile() : base()
        {
            a = 0;
            type = SectionType.Plate;
            subType = SectionSubType.Default;
        }

        #endregion Empty profile

        #region Standard profile

        /// <summary>
        /// Only values[0] is read, as A; a null or empty array keeps A at the 0 set by the
        /// parameterless constructor.
        /// </summary>
        public Plate_Profile(params double[] values) : this()
        {
            if (values != null && values.Length > 0)
            {
                a = values.Length > 0 ? values[0] : 0;
            }
        }

        #endregion Standard profile

        #region Copy constructor

        public Plate_Profile(Plate_Profile clone) : base(clone)
        {
            a = clone.A;
        }

        #endregion Copy constructor

        #endregion Constructor

        #region Methods

        /// <summary>
        /// The includeRadius flag does not change the result here; web thickness is simply A.
        /// </summary>
        public override double GetWebThickness(bool includeRadius)
        {
            return a;
        }
        public override double GetThickness()
        {
            return a;
        }
        /// <summary>
        /// Compares thickness only, and only against Plate_Profile instances or their subclasses.
        /// Plate2_Profile calls this from its own override to reuse the A check.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is Plate_Profile p)
            {
                return Math.Abs(a - p.A) < precision;
            }

            return false;
        }
        public override Transformation3D GetTransformation2D(PartPlane plane, double length = 0, double width = 0)
        {
            // The default plane and both section planes give null. The switch below also leaves br
            // null, and so returns null, for any plane other than FrontWeb or BackWeb.
            if (plane != default(PartPlane) && plane != PartPlane.FrontSection && plane != PartPlane.BackSection)
            {
                Point3D br = null;
                Vector3D i = null, j = null;
                switch (plane)
                {
                    case PartPlane.FrontWeb:
                        {
                            // The front web origin is half a thickness along Z. With A = 10 the
                            // origin is (0, 0, 5), with i along Y and j along X.
                            br = new Point3D(0, 0, GetWebThickness(false) / 2);
                            i = Vector3D.AxisY;
                            j = Vector3D.AxisX;
                        }
                        break;
                    case PartPlane.BackWeb:
                        {
                            // The back web origin sits at the far edge and half a thickness the
                            // other way, with i reversed. With A = 10 and width = 200 the origin
                            // is (0, 200, -5) and i is negative Y.
                            br = new Point3D(0, width, -GetWebThickness(false) / 2);
                            i = Vector3D.NegativeAxisY;
                            j = Vector3D.AxisX;
                        }
                        break;
                }

                if (br != null && i != null && j != null)
                {
                    // The axes are passed as j then i, so X comes first. The result is whatever
                    // PlanarSurface.XY.CS.ToAnotherCS returns for going from the XY system to this
                    // local one.
                    var localCS = new CoordinateSystem3D(br, j, i);
                    return PlanarSurface.XY.CS.ToAnotherCS(localCS);
                }
            }

            return null;
        }
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.R;
        }
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.B;
        }

        public override bool HasFace(PartPlane face)
        {
            switch (face)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A zero or negative height gives null. Otherwise the flat profile takes A as its
        /// thickness and height as H, and copies the name, description, unit and section from this
        /// profile.
        /// </summary>
        public virtual B_Profile ConvertToFlat(double height)
        {
            if (height > 0)
                return new B_Profile()
                {
                    A = a,
                    H = height,
                    Name = name,
                    Description = description,
                    Unit = unit,
                    Section = section
                };
            else
                return null;
        }

        public override Object Clone()
        {
            return new Plate_Profile(this);
        }

        #endregion Methods
    }
}
