// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.

namespace Tekla.Structures.Forming
{

    public class FormingStates
    {
        public DeformingType Deforming { get; set; }
        public FoldingType Folding { get; set; }
        public WrappingType Wrapping { get; set; }
    }
}
