using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Splitter that CCam.SplitPart uses to cut a program into pieces of a maximum length. The class
    /// did not come with the commit: it holds only what CCam.SplitPart calls, and SplitPart throws
    /// NotSupportedException when reached.
    /// </summary>
    internal class PartSplitter
    {
        private readonly CCam cam;

        internal PartSplitter(CCam cam)
        {
            this.cam = cam;
        }

        /// <summary>Splits the program into pieces no longer than length.</summary>
        internal CCam[] SplitPart(double length)
        {
            throw new NotSupportedException("PartSplitter.SplitPart: its body did not come with the commit");
        }
    }
}
