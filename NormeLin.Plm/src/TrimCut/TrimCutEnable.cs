/*
 * Result that turns the trim cut on and carries no other data.
 */
namespace NormeLin.Plm.TrimCut
{
    public class TrimCutEnable : ITrimCutEnable, ITrimCutResult
    {
        public bool Value => true;
    }
}
