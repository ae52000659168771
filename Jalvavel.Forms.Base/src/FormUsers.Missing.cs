namespace Jalvavel.Forms.Base
{
    public sealed partial class FormUsers
    {
        // Another version's box of the domain tab that FormUsersManager fills with the directory account's e-mail address;
        // this version's designer does not lay it out, so the address is kept but not shown.
        internal ElnoRa.SPTextBox tbDomainUserEmail = new ElnoRa.SPTextBox();
    }
}
