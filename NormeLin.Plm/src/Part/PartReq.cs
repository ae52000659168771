using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The SQL texts Part_Factory loads the parts of a component, assembly or drawing with.
    /// The texts did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class PartReq
    {
        public static string ForComponent
        {
            get { throw new NotSupportedException("PartReq.ForComponent: its body did not come with the commit"); }
        }

        public static string ForAssemble
        {
            get { throw new NotSupportedException("PartReq.ForAssemble: its body did not come with the commit"); }
        }

        public static string ForDrawing
        {
            get { throw new NotSupportedException("PartReq.ForDrawing: its body did not come with the commit"); }
        }

        public static string ForComponent2
        {
            get { throw new NotSupportedException("PartReq.ForComponent2: its body did not come with the commit"); }
        }
    }
}
