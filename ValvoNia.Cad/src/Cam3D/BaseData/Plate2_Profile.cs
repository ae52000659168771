/*
 * Describes a plate section with three values E, H and B in addition to the thickness A inherited
 * from Plate_Profile. Every constructor path first runs the parameterless constructor, which sets
 * the Plate2 subtype and zeroes the fields, before positional values are applied. Clone reuses the
 * copy constructor. Equality first defers to the base comparison and then checks all four
 * dimensions against one tolerance.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Plate2_Profile : Plate_Profile
    {
        #region Properties

        protected double e;

        public double E
        {
            get { return e; }
            set { e = value; }
        }

        protected double h;

        public double H
        {
            get { return h; }
            set { h = value; }
        }

        protected double b;

        public double B
        {
            get { return b; }
            set { b = value; }
        }

        #endregion Properties

        #region Constructor

        #region Empty profile

        public Plate2_Profile() : base()
        {
            type = SectionType.Plate;
            subType = SectionSubType.Plate2;
            e = 0;
            h = 0;
            b = 0;
        }

        #endregion Empty profile

        #region Standard profile

        /// <summary>
        /// The order is E, A, H, B. For example, new Plate2_Profile(5, 10) gives E = 5 and A = 10
        /// and leaves H and B at 0, since absent entries fall back to zero.
        /// </summary>
        public Plate2_Profile(params double[] values) : this()
        {
            if (values != null && values.Length > 0)
            {
                e = values.Length > 0 ? values[0] : 0;
                a = values.Length > 1 ? values[1] : 0;
                h = values.Length > 2 ? values[2] : 0;
                b = values.Length > 3 ? values[3] : 0;
            }
        }

        #endregion Standard profile

        #region Copy constructor

        /// <summary>
        /// The base copy constructor has already copied A; the body then copies the three values
        /// this class adds.
        /// </summary>
        public Plate2_Profile(Plate2_Profile clone) : base(clone)
        {
            e = clone.E;
            a = clone.A;
            h = clone.H;
            b = clone.B;
        }

        #endregion Copy constructor

        #endregion Constructor

        #region Methods

        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is Plate2_Profile p)
            {
                // The base thickness check must pass first. After that, any field whose difference
                // reaches precision (0.0001 or more at the default) makes the result false.
                if (base.IsEqual(p, precision))
                {
                    return
                        Math.Abs(e - p.E) < precision &&
                        Math.Abs(a - p.A) < precision &&
                        Math.Abs(h - p.H) < precision &&
                        Math.Abs(b - p.B) < precision;
                }
            }

            return false;
        }
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.R;
        }
        public override DstvProgarlaVel GetDstvProgarlaVel()
        {
            return DstvProgarlaVel.B;
        }

        /// <summary>
        /// Only the two web faces exist for this section; every other plane, including the section
        /// ends, returns false.
        /// </summary>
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

        public override Object Clone()
        {
            return new Plate2_Profile(this);
        }

        #endregion Methods
    }
}
