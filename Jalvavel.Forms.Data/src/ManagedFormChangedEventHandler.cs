namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Methode to trigger if list of managed forms has changed
    /// </summary>
    public delegate void ManagedFormChangedEventHandler(object sender
        , ManagedFormChangedEventArgs e);
}
