using System;

namespace ValvoNia.Single
{
    /// <summary>
    /// The password hash that must match the stored hashes, and the support password check; the tree
    /// does not show their algorithm, so they throw (sign-in is not rebuilt, and no check is bypassed).
    /// </summary>
    public static partial class Tools
    {
        public static string Hash(string password)
        {
            throw new NotSupportedException("Tools.Hash: its body did not come with the commit");
        }

        public static bool IsPasswordSelbeRel(string password)
        {
            throw new NotSupportedException("Tools.IsPasswordSelbeRel: its body did not come with the commit");
        }
    }
}
