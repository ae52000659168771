/*
 * Handler signature taking a sender and SelectBarEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.Nesting.LinearAuto
{
    public delegate void SelectBarEventHandler(object sender, SelectBarEventArgs e);
}
