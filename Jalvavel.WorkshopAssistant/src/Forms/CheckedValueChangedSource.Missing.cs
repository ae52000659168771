namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (no file holds it): where a stock row's tick change came from, as InfoStockNode reports it —
    /// a click on its check button, or a value set by the program.
    /// </summary>
    public enum CheckedValueChangedSource
    {
        UI = 0, // chosen
        Code = 1 // chosen
    }
}
