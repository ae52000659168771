using System.ComponentModel;
using NormeLin.Base.Contact;

namespace ElnoRa.Data
{
    /// <summary>
    /// Argument d'événement pour la suppression d'un contact lié.
    /// </summary>
    public class RemoveContactNeededEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Contact concerné.
        /// </summary>
        private IContactRow contactRow;
        /// <summary>
        /// Contact lié à supprimer.
        /// </summary>
        private ILinkedContactRow linkedContactRow;

        /// <summary>
        /// Contact that owns the link being removed.
        /// </summary>
        public IContactRow ContactRow
        {
            get { return contactRow; }
        }

        /// <summary>
        /// Linked contact to remove; both values are fixed at construction, and Cancel comes from
        /// CancelEventArgs.
        /// </summary>
        public ILinkedContactRow LinkedContactRow
        {
            get { return linkedContactRow; }
        }
        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="linkedContactRow">Contact lié à supprimer.</param>
        /// <param name="contactRow">Contact concerné.</param>
        public RemoveContactNeededEventArgs(ILinkedContactRow linkedContactRow, IContactRow contactRow)
        {
            this.linkedContactRow = linkedContactRow;
            this.contactRow = contactRow;
        }
    }
}
