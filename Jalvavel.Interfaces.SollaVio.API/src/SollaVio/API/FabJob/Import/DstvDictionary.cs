/*
 * Bundles a CNC file identifier, its data text and a quantity as plain get/set properties, with no
 * checks or derived values.
 */
namespace Jalvavel.Interfaces.SollaVio.API.FabJob.Import
{
    class DstvDictionary
    {
        #region Members
        string cncFileID;
        string cncData;
        /// <summary>
        /// Stays 0 until Qty is set, and no range is enforced, so negative counts are kept as
        /// given.
        /// </summary>
        int qty;
        #endregion
        #region Properties
        internal string CNCFileID
        {
            get { return cncFileID; }
            set { cncFileID = value; }
        }
        internal string CNCData
        {
            get { return cncData; }
            set { cncData = value; }
        }
        internal int Qty
        {
            get { return qty; }
            set { qty = value; }
        }
        #endregion
    }
}
