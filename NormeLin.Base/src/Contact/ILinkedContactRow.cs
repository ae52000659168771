using NormeLin;

namespace NormeLin.Base.Contact
{
    /// <summary>
    /// Links a contact to a row; the contact itself is read and replaced as a whole.
    /// </summary>
    public interface ILinkedContactRow
    {
        #region Accessors

        // Used Contact Columns
        object CON_ID { get; }
        object CON_NAME { get; set; }
        object CLI_ID { get; }

        string ToString(bool withDescription);

        // Project Contact is In Shipment flag only 
        object IN_SHP { get; }

        #endregion

        #region Methods
        /// <summary>
        /// Gets the Contact Row.
        /// </summary>
        /// <returns></returns>
        IContactRow GetContactRow();

        /// <summary>
        /// Sets the Contact Row.
        /// </summary>
        void SetContactRow(IContactRow contactRow);
        #endregion
    }
}
