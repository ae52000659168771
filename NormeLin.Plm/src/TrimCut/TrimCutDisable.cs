/*
 * Result that turns the trim cut off; GoToWsSec is fixed at construction and read-only afterwards.
 */
namespace NormeLin.Plm.TrimCut
{
    public class TrimCutDisable : ITrimCutDisable, ITrimCutResult
    {
        public bool GoToWsSec { get; private set; }
        public bool Value => false;

        public TrimCutDisable(bool goToWsSec)
        {
            this.GoToWsSec = goToWsSec;
        }
    }
}
