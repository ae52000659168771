

/*
 * Converts the LockMask enum to and from its text names, and maps each named value to a fixed
 * unsigned mask number. Both enum-based methods throw ProtectException for any value without a
 * case, including LockMask.Unkown, while parsing text never throws.
 */
namespace VelviLor
{
    public static class Utils
    {

        // Helper function to get the mask string based on the enum value
        public static string StringLockMaskFromEnum(LockMask mask)
        {
            // These names must match the strings EnumLockMaskFromSTring accepts, so VM to "vm" and
            // back to VM round-trips for all five named values.
            switch (mask)
            {
                case LockMask.BareMetal:
                    return "bare_metal";
                case LockMask.Laptop:
                    return "laptop";
                case LockMask.VM:
                    return "vm";
                case LockMask.CuslteredVM:
                    return "clustered_vm";
                case LockMask.Legacy:
                    return "legacy";
                default:
                    throw new ProtectException();
            }
        }

        // Helper function to get the mask value based on the enum value
        public static uint UIntLockMaskFromEnum(LockMask mask)
        {
            // Each mask returns one fixed constant, e.g. Laptop gives 6144u.
            switch (mask)
            {
                case LockMask.BareMetal:
                    return 6160u;
                case LockMask.Laptop:
                    return 6144u;
                case LockMask.VM:
                    return 4112u;
                case LockMask.CuslteredVM:
                    return 8192u;
                case LockMask.Legacy:
                    return 8208u;
                default:
                    throw new ProtectException();
            }
        }

        public static LockMask EnumLockMaskFromSTring(string mask)
        {
            // Matching is exact and case-sensitive: "VM", " vm" or null all fall through to
            // Unkown.
            if (mask == "bare_metal")
                return LockMask.BareMetal;
            if (mask == "laptop")
                return LockMask.Laptop;
            if (mask == "vm")
                return LockMask.VM;
            if (mask == "clustered_vm")
                return LockMask.CuslteredVM;
            if (mask == "legacy")
                return LockMask.Legacy;
            return LockMask.Unkown;
        }
    }
}
