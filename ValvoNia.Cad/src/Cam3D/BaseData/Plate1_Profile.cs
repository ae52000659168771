/*
 * Describes a plate section that adds a value E to the thickness A held by Plate_Profile. The
 * values constructor fills E and then A. The copy constructor lets the base copy A and then copies
 * E, and Clone goes through that copy constructor.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Plate1_Profile : Plate_Profile
    {
        #region Properties

        protected double e;
        public double E
        {
            get { return e; }
            set { e = value; }
        }

        #endregion Properties

        #region Constructor

        #region Empty profile

        /// <summary>
        /// The base constructor runs first and sets subType to Default. Assigning Plate1 afterwards
        /// is what makes this instance report the Plate1 subtype.
        /// </summary>
        public Plate1_Profile() : base()
        {
            e = 0;
            type = SectionType.Plate;
            subType = SectionSubType.Plate1;
        }

        #endregion Empty profile

        #region Standard profile

        /// <summary>
        /// Positional values: values[0] is E and values[1] is A, so new Plate1_Profile(3, 8) gives
        /// E = 3 and A = 8. Missing entries, a null array or an empty one leave the zeros set by
        /// the parameterless constructor.
        /// </summary>
        public Plate1_Profile(params double[] values) : this()
        {
            if (values != null && values.Length > 0)
            {
                e = values.Length > 0 ? values[0] : 0;
                a = values.Length > 1 ? values[1] : 0;
            }
        }

        #endregion Standard profile

        #region Copy constructor

        public Plate1_Profile(Plate1_Profile clone) : base(clone)
        {
            e = clone.E;
        }

        #endregion Copy constructor

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Returns true when the other profile is a Plate1_Profile, or derives from it, and its E
        /// differs from this E by less than precision. Any other profile type gives false.
        /// </summary>
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is Plate1_Profile p)
            {
                return Math.Abs(e - p.E) < precision;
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
            return new Plate1_Profile(this);
        }

        #endregion Methods
    }
}
