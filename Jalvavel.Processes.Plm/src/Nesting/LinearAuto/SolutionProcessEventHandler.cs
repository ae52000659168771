/*
 * Handler signature taking a sender and SolutionProcessEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.Nesting.LinearAuto
{
    public delegate void SolutionProcessEventHandler(object sender, SolutionProcessEventArgs e);
}
