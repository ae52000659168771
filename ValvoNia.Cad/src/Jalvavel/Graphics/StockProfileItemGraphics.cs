/*
 * Profile item graphics tagged with the StockProfileItem entity kind and holding no data of its
 * own. The default constructor sets the kind, and Clone copies through the copy constructor to the
 * base.
 */
namespace Jalvavel.Graphics
{
    public sealed class StockProfileItemGraphics : ProfileItemGraphics
    {
        #region INIT ************************************************************
        public StockProfileItemGraphics()
            : base()
        {
            type = EntityType.StockProfileItem;
        }

        public StockProfileItemGraphics(StockProfileItemGraphics clone)
            : base(clone)
        {
        }
        #endregion INIT

        #region METHODS *********************************************************
        public override object Clone()
        {
            return new StockProfileItemGraphics(this);
        }
        #endregion METHODS
    }
}
