/*
 * Event delegate receiving the sender and a ProcessTimeEventArgs; returns nothing.
 */
namespace NormeLin.Plm.LinearAuto
{
    public delegate void ProcessTimeEventHandler(object sender, ProcessTimeEventArgs e);
}
