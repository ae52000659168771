using System;

namespace NormeLin.Plm.PartView
{
    /// <summary>
    /// CAM header keys of another version that PartView_Table clears on a new part; nothing in the tree spells them.
    /// </summary>
    internal static class ElnoRa
    {
        public static string Created1
        {
            get { throw new NotSupportedException("ElnoRa.Created1: its body did not come with the commit"); }
        }

        public static string Created2
        {
            get { throw new NotSupportedException("ElnoRa.Created2: its body did not come with the commit"); }
        }
    }
}
