namespace ValvoNia.UI.Cad.Events
{
    /// <summary>
    /// Declares the handler signature for viewport toolbar clicks with their toolbar arguments.
    /// </summary>
    public delegate void ViewportToolbarClickEventHandler(object sender, ViewportToolbarEventArgs e);
}
