namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (no file holds it): the handler of FormMenuManager.Selected, which hands on
    /// the module the operator picked.
    /// </summary>
    public delegate void SelectedModuleEventHandler(object sender, SelectedModuleEventArgs e);
}
