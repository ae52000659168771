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
    }
}
