/*
 * Sorts Profile_Category values into fixed groups and computes a density-scaled weight for a
 * category. Each Is… method tests membership in a hard-coded set of enum members, and IsProfile is
 * simply the complement of IsPlate. GetWeight first picks a base formula from the category, then
 * rescales the result by density and clamps it to zero. Callers must pass length and width in
 * units that the divisions by 1000 expect.
 */
namespace ValvoNia.Base.Extensions
{
    using Enums;

    public static partial class ProfileCategoryExtensions
    {
        public static bool IsPlate(this Profile_Category category) => category == Profile_Category.R || category == Profile_Category._5 || category == Profile_Category._6;

        public static bool IsProfile(this Profile_Category category) => !category.IsPlate();

        public static bool IsAngle(this Profile_Category category) => category == Profile_Category.D || category == Profile_Category.L;

        public static bool IsI(this Profile_Category category) => category == Profile_Category.B || category == Profile_Category.C || category == Profile_Category.P;

        public static bool IsC(this Profile_Category category) => category == Profile_Category.A || category == Profile_Category.T || category == Profile_Category.N;

        public static bool IsT(this Profile_Category category) => category == Profile_Category.U || category == Profile_Category.Z;

        public static bool IsFlat(this Profile_Category category) => category == Profile_Category.Y || category == Profile_Category.G;

        public static bool IsTube(this Profile_Category category) => category == Profile_Category.E || category == Profile_Category._7;

        /// <summary>
        /// Base formulas: most categories use profileWeight × length / 1000. Q, _5, _6 and R use
        /// profileWeight × length × width / 1,000,000, or, when exactPlateWeight is set for _5, _6
        /// and R, profileWeight × (surface − surfaceInt). X returns profileWeight unchanged.
        /// </summary>
        public static double GetWeight(this Profile_Category profileCategory, double profileWeight, double density, double length, double width = 0.0, bool exactPlateWeight = false, double surface = 0.0, double surfaceInt = 0.0)
        {
            double weight = 0.0;

            // Compares the underlying integer values, so which categories take this branch depends
            // on the enum's declaration order relative to Q.
            if ((int)profileCategory <= (int)Profile_Category.Q)
            {
                if (profileCategory == Profile_Category._5 || profileCategory == Profile_Category._6)
                {
                    // Uses the net area (surface minus surfaceInt) instead of length × width; with
                    // the default surface of 0 this yields 0 or a negative value, which the final
                    // clamp turns into 0.
                    if (exactPlateWeight)
                    {
                        weight = profileWeight * (surface - surfaceInt);
                    }
                    else
                    {
                        // Example: profileWeight 50, length 2000, width 1000 gives 50 × 2000 ×
                        // 1000 / 1000 / 1000 = 100.
                        weight = profileWeight * length * width / 1000.0 / 1000.0;
                    }
                }
                else
                {
                    switch (profileCategory)
                    {
                        case Profile_Category.Q:
                            weight = profileWeight * length * width / 1000.0 / 1000.0;
                            break;
                        default:
                            // Example: profileWeight 10, length 2000 gives 10 × 2000 / 1000 = 20;
                            // width is ignored here.
                            weight = profileWeight * length / 1000.0;
                            break;
                    }
                }
            }
            else
            {
                switch (profileCategory)
                {
                    case Profile_Category.R:
                        if (exactPlateWeight)
                        {
                            weight = profileWeight * (surface - surfaceInt);
                        }
                        else
                        {
                            weight = profileWeight * length * width / 1000.0 / 1000.0;
                        }
                        break;
                    case Profile_Category.X:
                        // Length, width and surface are ignored for X; only the density scaling
                        // below still applies.
                        weight = profileWeight;
                        break;
                    default:
                        weight = profileWeight * length / 1000.0;
                        break;
                }
            }

            // Scales by density relative to 7.85, so a density of 7.85 leaves the weight
            // unchanged; a density of 0 gives 0.
            double num = weight / 7.85 * density;

            // Negative results become 0, and so does NaN, because NaN >= 0 is false.
            return num >= 0 ? num : 0.0;
        }
    }
}
