/*
 * Holds address data in a shape that differs from Address. It has no label, country name, company
 * id or scope, and it adds an address type. CountryId is nullable here instead of a plain int.
 * Every property is a direct get/set over a private field, with no checks.
 */
using System.Diagnostics;
using ZalneBex.Enums;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}")]
    public class AddressSave : IAddressSave
    {
        #region [Fields]
        /// <summary>
        /// AddressSaveKeyList uses this value as the key, so two items with the same Id cannot both
        /// be held in one such list.
        /// </summary>
        private int fId;

        private string fAddress1;
        private string fAddress2;
        private string fCity;
        private string fZipCode;
        private string fState;
        /// <summary>
        /// Unlike Address.CountryId, null is possible, so "no country" is distinct from a country
        /// id of 0.
        /// </summary>
        private int? fCountryId;
        private string fPhone;
        private string fFax;                                // Fax number
        private string fEmail;
        private string fContact;
        /// <summary>
        /// If never set, this holds the AddressType member with value 0, which is the enum default.
        /// </summary>
        private AddressType fAddressType;

        #endregion


        #region [Properties]
        public int Id
        {
            get { return fId; }
            set { fId = value; }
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

        public int? CountryId // Id du pays
        {
            get { return fCountryId; }
            set { fCountryId = value; }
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

        public AddressType AddressType
        {
            get { return fAddressType; }
            set { fAddressType = value; }
        }
        #endregion
    }
}
