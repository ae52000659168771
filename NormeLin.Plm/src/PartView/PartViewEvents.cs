/*
 * Handler signatures for part view events: a master part changing, a sub-assembly element renamed,
 * and a profile selected.
 */
namespace NormeLin.Plm.PartView
{
    public delegate void MasterPartChangingEventHandler( object sender, MasterPartChangingEventArgs e );
    public delegate void RenameSubAssemblyElementEventHandler( object sender, RenameSubAssemblyElementEventArgs e );
    public delegate void SelectProfileEventHandler( object sender, SelectProfileEventArgs e );
}
