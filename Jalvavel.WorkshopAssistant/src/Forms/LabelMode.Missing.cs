namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (no file holds it): how many labels a label screen's node prints — none, one,
    /// or one per piece — as the label nodes' buttons and the label screens set it.
    /// </summary>
    public enum LabelMode
    {
        No = 0, // chosen
        One = 1, // chosen
        All = 2 // chosen
    }
}
