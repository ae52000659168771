namespace QuavoRio.TeklaLink
{
    /// <summary>
    /// Zoom is either performed on a given element, or on the whole model.
    /// </summary>
    internal enum ZoomMode
    {
        /// <summary>
        /// Unknown comes first, so it is the default value 0.
        /// </summary>
        Unknown,
        FitToElement,
        FitToModel
    }
}
