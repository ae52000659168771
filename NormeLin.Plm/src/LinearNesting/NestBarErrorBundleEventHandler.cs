/*
 * Event delegate receiving the sender and NestBarErrorBundleEventArgs; returns nothing.
 */
namespace NormeLin.Plm.LinearNesting
{
    public delegate void NestBarErrorBundleEventHandler(object sender, NestBarErrorBundleEventArgs e);

}
