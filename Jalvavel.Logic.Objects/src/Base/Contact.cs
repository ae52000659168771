/*
 * Holds a person contact: names, civility title, function, phone, fax, three free comment lines
 * and two email addresses. Each property is a direct get/set over a private field, except Email2,
 * which is an auto-implemented property. No values are checked or normalised.
 */
#region Usings

using System.Diagnostics;
using ValvoNia.Base.Enums;

#endregion

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// The debugger view shows id, name and first name only; check the other fields directly.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}, FirstName={this.FirstName}")]
    public class Contact : IContact
    {
        #region [Fields]

        private int fId;
        private string fName;
        private string fFirstName;
        private string fDescription;
        /// <summary>
        /// The backing field is an enum, so an unset title is the Civility member with value 0.
        /// </summary>
        private Civility fTitle;
        private string fFunction;
        private string fPhone;
        private string fFax;
        private string fComment1;
        private string fComment2;
        private string fComment3;
        private string fEmail;

        #endregion


        #region [Properties]
        public int Id  
        {
            get { return fId; }
            set { fId = value; }
        }
        public string Name
        {
            get { return fName; }
            set { fName = value; }
        }
        public string FirstName
        {
            get { return fFirstName; }
            set { fFirstName = value; }
        }
        public string Description // Description of name
        {
            get { return fDescription; }
            set { fDescription = value; }
        }
        /// <summary>
        /// The property is named Title while its type is Civility; both refer to the same field.
        /// </summary>
        public Civility Title // Title of contact
        {
            get { return fTitle; }
            set { fTitle = value; }
        }
        public string Function // Function of name
        {
            get { return fFunction; }
            set { fFunction = value; }
        }
        public string Phone // Phone of contact
        {
            get { return fPhone; }
            set { fPhone = value; }
        }
        public string Fax // Fax of contact
        {
            get { return fFax; }
            set { fFax = value; }
        }
        public string Comment1 // Comment1 of contact
        {
            get { return fComment1; }
            set { fComment1 = value; }
        }
        public string Comment2 // Comment2 of contact
        {
            get { return fComment2; }
            set { fComment2 = value; }
        }
        public string Comment3 // Comment3 of contact
        {
            get { return fComment3; }
            set { fComment3 = value; }
        }
        public string Email // Email of contact
        {
            get { return fEmail; }
            set { fEmail = value; }
        }
        /// <summary>
        /// This is an auto-implemented property, so it has no matching f-field in the Fields
        /// region. Code that copies contacts field by field must handle it separately.
        /// </summary>
        public string Email2 { get; set; } // second Email of contact
        #endregion
    }
}
