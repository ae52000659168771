/*
 * Event delegate receiving the sender and INamedMefBuilderRequiredEventArgs; returns nothing.
 */
namespace NormeLin.Plm.MefBuilder
{
    public delegate void INamedMefBuilderRequiredEventHandler(object sender, INamedMefBuilderRequiredEventArgs e);
}
