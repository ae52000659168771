namespace Jalvavel.Hmi.Models
{
    /// <summary>
    /// Profile section dimensions plus per-metre weight and surface; the abbreviated names are kept
    /// as they stand.
    /// </summary>
    public class ProfileAttributes
    {
        public double ProfileSA { get; set; }

        public double ProfileTA { get; set; }

        public double ProfileSBA { get; set; }

        public double ProfileTBA { get; set; }

        public double ProfileSBB { get; set; }

        public double ProfileTBB { get; set; }

        public double ProfileR { get; set; }

        public double ProfileSAB { get; set; }

        public double ProfileDSA { get; set; }

        public double ProfileDSB { get; set; }

        public double LinearWeight { get; set; }

        public double LinearSurface { get; set; }

        // Display names of the gateway's profile attributes (ProfileDetails finds the dimensions by them), named by
        // another version of this class; the texts did not come with the commit: chosen (each name as its text).
        public const string Profile_SA = "Profile_SA";
        public const string Profile_TA = "Profile_TA";
        public const string Profile_SBA = "Profile_SBA";
        public const string Profile_SBB = "Profile_SBB";
        public const string Profile_TBA = "Profile_TBA";
        public const string Profile_TBB = "Profile_TBB";
        public const string Profile_R = "Profile_R";
        public const string Profile_SAB = "Profile_SAB";
        public const string Profile_DSA = "Profile_DSA";
        public const string Profile_DSB = "Profile_DSB";
        public const string Profile_WtPerM = "Profile_WtPerM";
        public const string Profile_SRFA = "Profile_SRFA";
    }
}
