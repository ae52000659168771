namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>
    /// Written piece (no file holds it): the handler of InfoStockNode.CheckedValueChanged, which hands on the node and
    /// the source of the change.
    /// </summary>
    public delegate void CheckedValueChangedEventHandler(object sender, CheckedValueChangedEventArgs e);
}
