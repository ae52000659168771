using System.ComponentModel;
using NormeLin.Base.Contact;

namespace ElnoRa.Data
{
    /// <summary>
    /// Argument d'événement pour la création d'un contact lié.
    /// </summary>
    public class NewContactNeededEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Contact concerné.
        /// </summary>
        private IContactRow contactRow;
        /// <summary>
        /// Contact lié créé.
        /// </summary>
        private ILinkedContactRow linkedContactRow;

        /// <summary>
        /// The contact for which a linked contact is requested; fixed at construction.
        /// </summary>
        public IContactRow ContactRow
        {
            get { return contactRow; }
        }

        /// <summary>
        /// Settable so a handler can hand back the linked contact it created; it stays null unless
        /// a handler sets it.
        /// </summary>
        public ILinkedContactRow LinkedContactRow
        {
            get { return linkedContactRow; }
            set { linkedContactRow = value; }
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="contactRow">Contact concerné.</param>
        public NewContactNeededEventArgs(IContactRow contactRow)
        {
            this.contactRow = contactRow;
        }
    }
}
