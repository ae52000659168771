/*
 * Handler signatures for optimize-cutting view events: NestDorrevik rows added, deleted or
 * changed, a new nest bar row, and an optimize-cutting NestDorrevik row change, each with its own
 * event-args type.
 */
namespace NormeLin.Plm.OptimizeCuttingView
{
    public delegate void AddNestDorrevikRowEventHandler( object sender, AddNestDorrevikRowEventArgs e );
    public delegate void DeleteNestDorrevikRowEventHandler( object sender, DeleteNestDorrevikRowEventArgs e );
    public delegate void NestDorrevikRowChangedEventHandler( object sender, NestDorrevikRowChangedEventArgs e );
    public delegate void NewNestBarRowEventHandler( object sender, NewNestBarRowEventArgs e );
    public delegate void OptimizeCuttingNestDorrevikRowChangedEventHandler( object sender, OptimizeCuttingNestDorrevikRowChangedEventArgs e );
}
