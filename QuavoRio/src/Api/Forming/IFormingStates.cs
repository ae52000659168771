/*
 * Holds the deforming, folding and wrapping settings of a part, each as its own enumeration.
 */
namespace QuavoRio.Api.Forming
{
    public interface IFormingStates : ITekla
    {
        TFormingStates.DeformingType Deforming { get; set; }
        TFormingStates.FoldingType Folding { get; set; }
        TFormingStates.WrappingType Wrapping { get; set; }
    }
}
