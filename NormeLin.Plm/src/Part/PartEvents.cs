/*
 * Handler signature for a part's production update, with PartUpdateProductionEventArgs.
 */
namespace NormeLin.Plm.Part
{
    public delegate void PartUpdateProductionEventHandler( object sender, PartUpdateProductionEventArgs e );
}
