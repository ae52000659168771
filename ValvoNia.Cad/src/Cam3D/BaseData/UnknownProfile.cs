/*
 * Models a section profile of unknown type that is described only by a height and a width, and
 * these values are what GetHeight and GetWidth return. The params constructor reads the height and
 * then the width, while the copy constructor and Clone carry both values over. IsEqual matches
 * only other UnknownProfile instances whose two dimensions both fall within the tolerance.
 */
using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class UnknownProfile : Profile
    {
        #region Fields

        #region [ Protected ]

        protected double h;
        protected double b;

        #endregion [ Protected ]

        #endregion Fields


        #region Properties

        public double H { get { return h; } set { h = value; } }
        public double B { get { return b; } set { b = value; } }
        #endregion Properties

        #region Constructors and Destructor

        public UnknownProfile() : base()
        {
            type = SectionType.Unknown;
            subType = SectionSubType.Unknown;
            h = 0;
            b = 0;
        }
        public UnknownProfile(params double[] values) : this()
        {
            if (values != null && values.Length > 0)
            {
                h = values.Length > 0 ? values[0] : 0;
                // A single value leaves the width at 1, not 0; for example, new UnknownProfile(5)
                // gives h=5 and b=1, while a null or empty array keeps both at 0.
                b = values.Length > 1 ? values[1] : 1;
            }
        }

        public UnknownProfile(UnknownProfile clone) : base(clone)
        {
            h = clone.H;
            b = clone.B;
        }
        #endregion Constructors and Destructor


        public override double GetHeight()
        {
            return H;
        }

        public override double GetWidth()
        {
            return B;
        }
        public override bool IsEqual(Profile otherProfile, double precision = 0.0001)
        {
            if (otherProfile is UnknownProfile)
            {
                UnknownProfile sec = (UnknownProfile)otherProfile;
                // The comparison is strict, so a difference exactly equal to precision counts as
                // unequal.
                if (Math.Abs(h - sec.H) < precision &&
                    Math.Abs(b - sec.B) < precision)
                {
                    return true;
                }
            }
            return false;
        }
        public override Profile_Category GetProfileCategory()
        {
            return Profile_Category.Null;
        }
        public override Object Clone()
        {
            return new UnknownProfile(this);
        }

    }
}
