namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Diagnostics;

    /// <summary>
    /// A plain customer record. The debugger shows the code before the name, and ClientDescription
    /// is not displayed.
    /// </summary>
    [DebuggerDisplay("Customer = {ClientCode}, {ClientName}")]
    internal class SpCustomer
    {
        private string clientName;
        private string clientCode;
        private string clientDescription;

        /// <summary>
        /// Gets or sets the client name
        /// </summary>
        internal string ClientName
        {
            get { return this.clientName; }
            set { this.clientName = value; }
        }

        /// <summary>
        /// Gets or sets the client code
        /// </summary>
        internal string ClientCode
        {
            get { return this.clientCode; }
            set { this.clientCode = value; }
        }

        /// <summary>
        /// Gets or sets the client description
        /// </summary>
        internal string ClientDescription
        {
            get { return this.clientDescription; }
            set { this.clientDescription = value; }
        }
    }
}
