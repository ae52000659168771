namespace ValvoNia.Cad.Step
{
    // Written from its caller (116's STEP import, another version: after a part is analysed, it "defines the default result
    // item"); no piece holds it.
    public partial class StepPart
    {
        /// <summary>
        /// Selects the analysis' first result as the part's default (its profile, length and width go to the nomenclature);
        /// with no result, the part gets the unknown profile (as SetDefaultResultItem(int) does for an index past the end).
        /// </summary>
        public void SetDefaultResultItem()
        {
            SetDefaultResultItem(0);
        }
    }
}
