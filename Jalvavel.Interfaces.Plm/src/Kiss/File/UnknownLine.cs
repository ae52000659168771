namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Represents an Kiss10 file unknown line.
    /// </summary>
    /// <seealso cref="Jalvavel.Interfaces.Plm.Kiss.File.KissFileLine" />
    class UnknownLine : KissFileLine
    {
        #region Properties
        #region Public

        /// <summary>
        /// Gets the lined identifier.
        /// </summary>
        /// <value>The line identifier.</value>
        public override FileLineId LineId { get; protected set; }

        #endregion
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownLine"/> class.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <param name="rawData">The raw data.</param>
        public UnknownLine(KissFile file, string rawData)
            : base(file, rawData)
        {
            // Lines whose type cannot be read, including empty lines and those without a comma,
            // land here.
            LineId = FileLineId.Unknown;
            IsMandatory = false;
        }

        /// <summary>
        /// Checks this line data integrity.
        /// </summary>
        public override void Check()
        {
            // Any such line makes the file invalid once it is checked.
            File.SetInvalidFile(this.LineId, "Error in line creation.");
        }
    }
}
