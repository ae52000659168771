/*
 * Handler signatures for production entities: deletion, a change of bar quantity, and a nest bar
 * update.
 */
using NormeLin.Plm.Production;

namespace NormeLin.Plm.Production
{
    public delegate void ProductionEntityDeleteEventHandler( object sender, ProductionEntityDeleteEventArgs e );
    public delegate void ProductionEntityBarQtyChangedEventHandler( object sender, ProductionEntityBarQtyChangedEventArgs e );
    public delegate void NestbarUpdateHandler( object sender, NestbarUpdateEventArgs e );
}
