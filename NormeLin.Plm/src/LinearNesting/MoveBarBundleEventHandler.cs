/*
 * Event delegate receiving the sender and MoveBarBundleEventArgs; returns nothing.
 */
namespace NormeLin.Plm.LinearNesting
{
    public delegate void MoveBarBundleEventHandler(object sender, MoveBarBundleEventArgs e);

}
