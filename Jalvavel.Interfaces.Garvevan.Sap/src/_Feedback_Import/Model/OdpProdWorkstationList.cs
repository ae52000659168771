/*
 * Keyed collection of OdpProdWorkstation entries indexed by their Workstation. Lookup follows
 * Workstation's name-based equality, so adding a second entry whose workstation has the same name
 * throws ArgumentException.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    using System;
    using System.Collections.ObjectModel;
    using NormeLin.Plm.Ws;

    public class OdpProdWorkstationList : KeyedCollection<Workstation, OdpProdWorkstation>
    {
        #region CONSTRUCTORS
        public OdpProdWorkstationList()
            : base()
        { }
        #endregion

        #region PROTECTED METHODS
        /// <summary>
        /// A null item is rejected here, before any key is read.
        /// </summary>
        protected override Workstation GetKeyForItem(OdpProdWorkstation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            return item.Workstation;
        }
        #endregion
    }
}
