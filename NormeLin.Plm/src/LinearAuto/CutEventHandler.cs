/*
 * Event delegate receiving the sender and a CutEventArgs; returns nothing.
 */
namespace NormeLin.Plm.LinearAuto
{
    public delegate void CutEventHandler(object sender, CutEventArgs e);
}
