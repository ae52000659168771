/*
 * Wraps one row of shipment search results and exposes its BAR_ID column through the indexer of
 * the Row base class.
 */
using lma = NormeLin.Plm.AcquisitionList;

namespace NormeLin.Plm.Ship.ShipmentFindResults
{
    public class ShipmentFindResults_Row : Row
    {
        #region core
        #region construction/destruction
        public ShipmentFindResults_Row(SP_DataRow dtRow)
            : base(dtRow)
        {
        }

        public ShipmentFindResults_Row(SP_DataTable dt)
            : base(dt)
        {
        }

        public ShipmentFindResults_Row()
            : base()
        {
        }

        /// <summary>
        /// This overload implicitly calls the parameterless base constructor and does not use dt.
        /// </summary>
        public ShipmentFindResults_Row(ShipmentFindResults_Table dt)
        {
        }

        #endregion //construction/destruction
        #endregion //core

        #region properties
        /// <summary>
        /// Returned as an untyped object, exactly as the base indexer supplies it.
        /// </summary>
        public object BAR_ID
        {
            get { return this["BAR_ID"]; }
        }
        
        
        #endregion //properties
    }
}
