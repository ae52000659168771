/*
 * Holds one address record as a plain mutable object. Each public property reads and writes its
 * own private field, with no validation, trimming or conversion in either direction. Besides the
 * postal lines, it carries phone, fax, email and contact text, an optional company id and a scope
 * value. Nothing links the fields to each other.
 */
using System.Diagnostics;
using ZalneBex.Enums;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Base;


namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// The debugger shows only id, both address lines, city and scope, so the other fields must be
    /// inspected directly.
    /// </summary>
    [DebuggerDisplay("Id={this.Id}, Address1={this.Address1}, Address2={this.Address2}, City={this.City}, Scope={this.Scope}")]
    public class Address : IAddress
    {
        #region [Fields]

        private int fId;
        private string fLabel;
        private string fAddress1;
        private string fAddress2;
        private string fCity;
        private string fZipCode;
        private string fState;
        /// <summary>
        /// Country id and country name are stored separately and never kept in step here, so
        /// setting one leaves the other unchanged.
        /// </summary>
        private int fCountryId;
        private string fCountryName;
        private string fPhone;
        private string fFax;                                // Fax number
        private string fEmail;
        private string fContact;
        /// <summary>
        /// Nullable, so an address can exist with no company; null is distinct from a company id of
        /// 0.
        /// </summary>
        private int? fCompanyId;
        private AddressScope fScope;

        #endregion


        #region [Properties]

        public int Id
        {
            get { return fId; }
            set { fId = value; }
        }

        public string Label
        {
            get { return fLabel; }
            set { fLabel = value; }
        }
        public string Address1 // Adresse : Ligne 1
        {
            get { return fAddress1; }
            set { fAddress1 = value; }
        }
        public string Address2 // Address : Ligne 2 (Vide si non renseigné)
        {
            get { return fAddress2; }
            set { fAddress2 = value; }
        }
        public string City // Ville
        {
            get { return fCity; }
            set { fCity = value; }
        }
        public string ZipCode // Code postal
        {
            get { return fZipCode; }
            set { fZipCode = value; }
        }

        public string State // Etat
        {
            get { return fState; }
            set { fState = value; }
        }
        
        public int CountryId // Id du pays
        {
            get { return fCountryId; }
            set { fCountryId = value; }
        }

        public string CountryName // Nom du pays
        {
            get { return fCountryName; }
            set { fCountryName = value; }
        }

        public string Phone // Numéro de téléphone
        {
            get { return fPhone; }
            set { fPhone = value; }
        }

        public string Fax // Numéro de fax
        {
            get { return fFax; }
            set { fFax = value; }
        }

        public string Email // Adresse email
        {
            get { return fEmail; }
            set { fEmail = value; }
        }

        public string Contact // Nom du contact
        {
            get { return fContact; }
            set { fContact = value; }
        }

        public int? CompanyId // Company ID
        {
            get { return fCompanyId; }
            set { fCompanyId = value; }
        }
        /// <summary>
        /// An address that is never assigned a scope holds the AddressScope member whose value is
        /// 0, because that is the enum default.
        /// </summary>
        public AddressScope Scope // Address scope
        {
            get { return fScope; }
            set { fScope = value; }
        }

        #endregion
    }
}
