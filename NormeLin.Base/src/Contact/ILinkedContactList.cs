using NormeLin;
using System.ComponentModel;

namespace NormeLin.Base.Contact
{
    /// <summary>
    /// A binding list of linked contacts, backed by the contact list exposed below.
    /// </summary>
    public interface ILinkedContactList : IBindingList
    {
        #region Methods
        /// <summary>
        /// Indicates if the dependency Linked erased is enabled on the current row.
        /// </summary>
        bool LinkedContactEnabled { get; }
        IContactList ContactList { get; }
        #endregion
    }
}
