/*
 * Event delegate receiving the sender and NewBarBundleEventArgs; returns nothing.
 */
namespace NormeLin.Plm.LinearNesting
{
    public delegate void NewBarBundleEventHandler(object sender, NewBarBundleEventArgs e);
}
