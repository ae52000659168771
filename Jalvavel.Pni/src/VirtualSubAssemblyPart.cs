namespace Jalvavel.Pni
{
    using ValvoNia.Base.Extensions;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Class VirtualSubAssemblyPart.
    /// </summary>
    internal class VirtualSubAssemblyPart
    {
        /// <summary>
        /// Gets the fabjob.
        /// </summary>
        /// <value>The fabjob.</value>
        public DataRow FabjobDataRow { get; }

        /// <summary>
        /// Gets the PCE identifier.
        /// </summary>
        /// <value>The PCE identifier.</value>
        public int PceId
        {
            get
            {
                // A missing or non-convertible PCE_ID reads as 0.
                return this.FabjobDataRow["PCE_ID"].ToInt32(0);
            }
        }

        /// <summary>
        /// Gets the fabjob part qtys.
        /// </summary>
        /// <value>The fabjob part qtys.</value>
        public List<DataRow> FabjobSubAssemblyParts { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualSubAssemblyPart" /> class.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        public VirtualSubAssemblyPart(DataRow dataRow)
        {
            this.FabjobDataRow = dataRow;
            // Starts empty so rows can be added without a null check.
            this.FabjobSubAssemblyParts = new List<DataRow>();
        }
    }
}
