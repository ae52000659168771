namespace NormeLin.Base.Project
{
    /// <summary>
    /// Step of a job service line (js_step), named by Project_Factory.GetCommandToUpdateDocFlag, a piece of another version; no part gives
    /// its values, so they are chosen here.
    /// </summary>
    public enum Step
    {
        /// <summary>Line not connected to the flow.</summary>
        Disconnected = 0,
        /// <summary>Line open, not yet started.</summary>
        Open = 1,
        /// <summary>Line held by constraints.</summary>
        Constraints = 2,
        /// <summary>Top-level line.</summary>
        TopLevel = 3,
        /// <summary>Line at price calculation.</summary>
        PriceCalculation = 4
    }
}
