/*
 * Carries one incoming stock material record and defines its JSON shape for Newtonsoft.Json.
 * Properties marked with JsonProperty are written and read under the attribute's name, such as
 * Purchasing_Organization for PurchasingOrganization; the rest keep their property names. The
 * constructor leaves no string null, zeroes both prices, stamps the two date strings from the
 * local clock and attaches a new MaterialDataProductItem. Clone then gives a shallow copy of such
 * a record.
 */
using System;
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
    public class InputStockMaterial : ICloneable
    {
        #region Fields

        /// <summary>
        /// Plain storage behind the properties. No setter validates or converts its value, so the
        /// dates stay as preformatted strings, and null can be assigned to any string or to
        /// productItem.
        /// </summary>
        private string company;
        private string division;
        private string purchasingOrganization;
        private string internalKey;
        private string actionType;
        private string project;
        private string supplier;
        private double unitaryPrice;
        private double totalPrice;
        private string valuationUnit;
        private string inputDate;
        private string section;
        private string inputDateTime;
        private string employee;
        private string idTraceability;
        private string certificate;
        private string heatNumber;
        private string country;
        private string certType;
        private string ccpu;
        private string externalReference;
        private bool remnant;
        private MaterialDataProductItem productItem;

        #endregion

        #region Properties

        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        public string Division
        {
            get { return division; }
            set { division = value; }
        }

        [JsonProperty("Purchasing_Organization")]
        public string PurchasingOrganization
        {
            get { return purchasingOrganization; }
            set { purchasingOrganization = value; }
        }

        [JsonProperty("Internal_Key")]
        public string InternalKey
        {
            get { return internalKey; }
            set { internalKey = value; }
        }

        [JsonProperty("Action_Type")]
        public string ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }

        public string Project
        {
            get { return project; }
            set { project = value; }
        }

        public string Supplier
        {
            get { return supplier; }
            set { supplier = value; }
        }

        /// <summary>
        /// UnitaryPrice and TotalPrice are independent doubles. Nothing here computes one from the
        /// other, so a caller that changes one must set the other itself.
        /// </summary>
        [JsonProperty("Unitary_Price")]
        public double UnitaryPrice
        {
            get { return unitaryPrice; }
            set { unitaryPrice = value; }
        }

        [JsonProperty("Total_Price")]
        public double TotalPrice
        {
            get { return totalPrice; }
            set { totalPrice = value; }
        }

        [JsonProperty("Valuation_Unit")]
        public string ValuationUnit
        {
            get { return valuationUnit; }
            set { valuationUnit = value; }
        }

        [JsonProperty("Input_Date")]
        public string InputDate
        {
            get { return inputDate; }
            set { inputDate = value; }
        }

        public string Section
        {
            get { return section; }
            set { section = value; }
        }

        [JsonProperty("Input_DateTime")]
        public string InputDateTime
        {
            get { return inputDateTime; }
            set { inputDateTime = value; }
        }

        public string Employee
        {
            get { return employee; }
            set { employee = value; }
        }

        /// <summary>
        /// The serialized name keeps a lowercase t in traceability, so output uses ID_traceability
        /// exactly as written here.
        /// </summary>
        [JsonProperty("ID_traceability")]
        public string IDTraceability
        {
            get { return idTraceability; }
            set { idTraceability = value; }
        }

        public string Certificate
        {
            get { return certificate; }
            set { certificate = value; }
        }

        [JsonProperty("Heat_Number")]
        public string HeatNumber
        {
            get { return heatNumber; }
            set { heatNumber = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value; }
        }

        public string CertType
        {
            get { return certType; }
            set { certType = value; }
        }

        public string CCPU
        {
            get { return ccpu; }
            set { ccpu = value; }
        }

        [JsonProperty("External_Reference")]
        public string ExternalReference
        {
            get { return externalReference; }
            set { externalReference = value; }
        }

        public bool Remnant
        {
            get { return remnant; }
            set { remnant = value; }
        }

        public MaterialDataProductItem ProductItem
        {
            get { return productItem; }
            set { productItem = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Sets every string to empty rather than leaving it null. Serialization therefore writes
        /// empty strings, and callers can read any string property without a null check.
        /// </summary>
        public InputStockMaterial()
        {
            Company = "";
            Division = "";
            PurchasingOrganization = "";
            InternalKey = "";
            ActionType = "";
            Project = "";
            this.Supplier = "";
            UnitaryPrice = 0;
            TotalPrice = 0;
            ValuationUnit = "";
            // In .NET custom format strings the slash is replaced by the current culture's date
            // separator, so the text can show dots or dashes instead of slashes. Day and month are
            // zero-padded to two digits, and the year has four.
            InputDate = DateTime.Now.ToString("dd/MM/yyyy");
            Section = "";
            // HH gives a 24-hour hour, so mid-afternoon appears as 15 rather than 03. The colon,
            // like the slash, is taken from the current culture's separators.
            InputDateTime = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            Employee = "";
            IDTraceability = "";
            this.Certificate = "";
            HeatNumber = "";
            Country = "";
            CertType = "";
            CCPU = "";
            ExternalReference = "";
            Remnant = false;
            // Every new record gets its own product item, so ProductItem is not null until a
            // caller assigns null.
            ProductItem = new MaterialDataProductItem();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies each field one level deep, so strings, prices and Remnant are
        /// independent afterwards. productItem is copied as its type dictates: if
        /// MaterialDataProductItem is a class, the clone and the original share one product item,
        /// and a change through either shows in both. The return type is object, so callers still
        /// cast.
        /// </summary>
        public object Clone()
        {
            return (InputStockMaterial)this.MemberwiseClone();
        }

        #endregion
    }
}
