using SentinelRMSCore.Structs;

namespace VelviLor
{
    public static class RMSExtensions
    {
        // In case of an unlimited license the value of num_licenses is 0x1FFFFE (2097150) or higher
        public static bool IsUnlimited(this VLSFeatureInfo lfi)
        {
            // A feature counts as unlimited if either the hard or the soft licence count reaches
            // the threshold.
            return lfi.num_licenses >= 2097150 || (lfi.soft_num_licenses >= 2097150);
        }

        public static bool IsUnlimited(this VLSlicenseInfo lii)
        {
            // Licence info has only the hard count to check.
            return lii.num_licenses >= 2097150;
        }

    }

}
