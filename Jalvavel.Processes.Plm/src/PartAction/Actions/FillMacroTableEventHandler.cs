/*
 * Handler signature taking a sender and FillMacroTableEventArgs, returning nothing.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    public delegate void FillMacroTableEventHandler(object sender, FillMacroTableEventArgs e);
}
