#region Using
#region Systèmes
using System.ComponentModel;
using System.Runtime.Serialization;
#endregion
#region Metier
using System.Web;
#endregion
#endregion

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Shipment Service Model for SP Domain
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = "Shipment")]
    [Description("Address")]
    public class Address
    {
        /// <summary>
        /// The address id
        /// </summary>
        private int addressId;
        /// <summary>
        /// The address name
        /// </summary>
        private string addressName;
        /// <summary>
        /// The address description
        /// </summary>
        private string addressDescription;
        /// <summary>
        /// The address line 1
        /// </summary>
        private string addressLine1;
        /// <summary>
        /// The address line 2
        /// </summary>
        private string addressLine2;
        /// <summary>
        /// The address city
        /// </summary>
        private string city;
        /// <summary>
        /// The address zip
        /// </summary>
        private string zip;
        /// <summary>
        /// The address state
        /// </summary>
        private string state;
        /// <summary>
        /// The country id 
        /// </summary>
        private int countryId;
        /// <summary>
        /// The country name
        /// </summary>
        private string countryName;
        /// <summary>
        /// The phone number
        /// </summary>
        private string phone;
        /// <summary>
        /// The fax
        /// </summary>
        private string fax;
        /// <summary>
        /// The email
        /// </summary>
        private string email;
        /// <summary>
        /// The contact
        /// </summary>
        private string contact;

        /// <summary>
        /// The address id
        /// </summary>
        [DataMember]
        [Description("ID de l'adresse")]
        public int AddressId
        {
            // The type is exposed on the wire as "Shipment" in the "ShippingMobile" namespace, not
            // as "Address". Clients bind to that contract name.
            get { return this.addressId; }
            set { this.addressId = value; }
        }
        /// <summary>
        /// The address name
        /// </summary>
        [DataMember]
        [Description("Intitulé de l'adresse")]
        public string AddressName
        {
            // AddressName and AddressDescr are separate members, even though both show the same
            // Description text in generated documentation.
            get { return this.addressName; }
            set { this.addressName = value; }
        }
        /// <summary>
        /// The address description
        /// </summary>
        [DataMember]
        [Description("Intitulé de l'adresse")]
        public string AddressDescr
        {
            // The wire name is AddressDescr, the property name, because DataMember sets no Name.
            get { return this.addressDescription; }
            set { this.addressDescription = value; }
        }
        /// <summary>
        /// The address line 1
        /// </summary>
        [DataMember]
        [Description("Addresse ligne 1")]
        public string AddressAd1
        {
            // Address lines are stored as given. No splitting, joining or length limit is applied
            // here.
            get { return this.addressLine1; }
            set { this.addressLine1 = value; }
        }
        /// <summary>
        /// The address line 2
        /// </summary>
        [DataMember]
        [Description("Addresse ligne 2")]
        public string AddressAd2
        {
            // AddressAd2 stays null when absent from the message, because DataMember is not
            // required.
            get { return this.addressLine2; }
            set { this.addressLine2 = value; }
        }
        /// <summary>
        /// The address city
        /// </summary>
        [DataMember]
        [Description("Ville")]
        public string AddressCity
        {
            // Strings in this contract default to null, not empty.
            get { return this.city; }
            set { this.city = value; }
        }
        /// <summary>
        /// The address zip
        /// </summary>
        [DataMember]
        [Description("Code postal")]
        public string AddressZip
        {
            // The zip is a string, so leading zeros and letters are kept as sent.
            get { return this.zip; }
            set { this.zip = value; }
        }
        /// <summary>
        /// The address state
        /// </summary>
        [DataMember]
        [Description("État")]
        public string AddressState
        {
            // AddressState is free text with no validation against CountryId.
            get { return this.state; }
            set { this.state = value; }
        }
        /// <summary>
        /// The country id 
        /// </summary>
        [DataMember]
        [Description("Identifiant du pays")]
        public int CountryId
        {
            // CountryId defaults to 0 when not sent. Nothing here keeps it consistent with
            // CountryName.
            get { return this.countryId; }
            set { this.countryId = value; }
        }
        /// <summary>
        /// The country name
        /// </summary>
        [DataMember]
        [Description("Nom du pays")]
        public string CountryName
        {
            // CountryName is carried alongside CountryId. Each is set independently.
            get { return this.countryName; }
            set { this.countryName = value; }
        }
        /// <summary>
        /// The phone number
        /// </summary>
        [DataMember]
        [Description("Téléphone")]
        public string AddressTel
        {
            // The phone number is kept as an unvalidated string, in whatever format is received.
            get { return this.phone; }
            set { this.phone = value; }
        }
        /// <summary>
        /// The fax
        /// </summary>
        [DataMember]
        [Description("Fax")]
        public string AddressFax
        {
            // The fax is stored and serialized like the phone, with no format check.
            get { return this.fax; }
            set { this.fax = value; }
        }
        /// <summary>
        /// The email
        /// </summary>
        [DataMember]
        [Description("E-mail")]
        public string AddressEmail
        {
            // The email address is not validated here.
            get { return this.email; }
            set { this.email = value; }
        }
        /// <summary>
        /// The contact
        /// </summary>
        [DataMember]
        [Description("Contact")]
        public string AddressContact
        {
            // Without Order on DataMember, serialization is alphabetical, so AddressContact is
            // written first among the Address* members.
            get { return this.contact; }
            set { this.contact = value; }
        }

        /// <summary>
        /// Default contructor
        /// </summary>
        public Address()
        {

        }
    }
}
