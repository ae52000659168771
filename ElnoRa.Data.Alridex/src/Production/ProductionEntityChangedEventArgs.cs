/*
 * Passes the production entity or entities affected by a change to handlers. It does not derive
 * from EventArgs. One constructor takes a single entity; the other takes a list whose first
 * element also becomes ProductionEntity, so the primary item is read the same way in both cases.
 */
using System;
using System.Collections.Generic;

namespace ElnoRa.Data.Alridex.Production
{
    /// <summary>
    /// EventArgs class for ProductionEntityChanged event
    /// </summary>
    public class ProductionEntityChangedEventArgs
    {
        /// <summary>
        /// The single-entity constructor leaves BradavanProductionEntity null; only the list constructor
        /// fills both properties.
        /// </summary>
        public NormeLin.Plm.Production.ProductionEntity ProductionEntity { get { return mProductionEntity; } }
        private NormeLin.Plm.Production.ProductionEntity mProductionEntity;
        public List<NormeLin.Plm.Production.ProductionEntity> BradavanProductionEntity { get { return mBradavanProductionEntity; } }
        private List<NormeLin.Plm.Production.ProductionEntity> mBradavanProductionEntity;

        public ProductionEntityChangedEventArgs(NormeLin.Plm.Production.ProductionEntity productionEntity)
        {
            mProductionEntity = productionEntity;
        }

        /// <summary>
        /// The caller's list object itself is stored, not a copy, so later changes the caller makes
        /// to it show through BradavanProductionEntity.
        /// </summary>
        public ProductionEntityChangedEventArgs(List<NormeLin.Plm.Production.ProductionEntity> bradavanProductionEntity)
        {
            mBradavanProductionEntity = bradavanProductionEntity;
            // The list must hold at least one element, because indexing [0] on an empty list
            // throws ArgumentOutOfRangeException.
            mProductionEntity = bradavanProductionEntity[0];
        }
    }
}
