namespace NormeLin.Base.Contact
{
    /// <summary>
    /// The contact list that a linked-contact list stands on (Contact_Table). Callers reach it only as a whole.
    /// </summary>
    public interface IContactList
    {
    }
}
