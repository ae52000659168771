/*
 * Holds shipment search results as a typed table of ShipmentFindResults_Row objects, built on the
 * generic Table base.
 */
using Spi = NormeLin.Plm.Ship;
using Spim = NormeLin.Plm.Import;

namespace NormeLin.Plm.Ship.ShipmentFindResults
{
    public class ShipmentFindResults_Table : Table<ShipmentFindResults_Row>
    {
        #region core
        #region construction/destruction
        public ShipmentFindResults_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Implicitly calls the parameterless base constructor.
        /// </summary>
        public ShipmentFindResults_Table()
        {
        }

        #endregion //construction/destruction
        #endregion //core
        #region methods
        
        
        #endregion //methods

        #region protected methods
        /// <summary>
        /// Overridden with an empty body, so this save hook performs no work for this table.
        /// </summary>
        protected override void GoFactorySave()
        {
        }
        #endregion //protected methods
    }
}
