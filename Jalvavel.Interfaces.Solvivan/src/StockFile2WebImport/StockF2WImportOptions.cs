using System;

namespace Jalvavel.Interfaces.Solvivan.StockFile2WebImport
{
    /// <summary>
    /// Options for stock import from file system storage
    /// </summary>
    [Serializable]
    public class StockF2WImportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
    {
        /// <summary>
        /// Format of material file storage.<br/>
        /// xml or json
        /// </summary>
        public StockCommon.FormatType FormatType { get; set; }
        /// <summary>
        /// Exposes the format as a plain int. Any int is cast without a range check, so values
        /// outside the enum are kept as they are.
        /// </summary>
        public int FormatTypeInt
        {
            get { return (int)FormatType; }
            set { FormatType = (StockCommon.FormatType)value; }
        }

        #region file prefix
        /// <summary>
        /// File prefix for ORDER state.
        /// </summary>
        public string PrxOrder
        {
            // Matched against the uppercased folder name, so the value should be uppercase. The
            // default is "STATE".
            get { return prxOrder; }
            set { prxOrder = value; }
        }
        private string prxOrder = "STATE";
        /// <summary>
        /// File prefix for OUTPUT state.
        /// </summary>
        public string PrxDelivery
        {
            // Files in a folder with this name rank 2, after order files and before input files.
            get { return prxDelivery; }
            set { prxDelivery = value; }
        }
        private string prxDelivery = "OUT";
        /// <summary>
        /// File prefix for INPUT state.
        /// </summary>
        public string PrxInput
        {
            get { return prxInput; }
            set { prxInput = value; }
        }
        private string prxInput = "IN";
        #endregion
    }
}
