/*
 * Defines plain data holders that Newtonsoft.Json turns to and from JSON: a stock output record
 * (OutputStockMaterial) and a purchase material enquiry (PurchaseMaterialEnquiry) whose Items each
 * wrap a line record. Both top-level types and every enquiry line embed the same product
 * description type, MaterialDataProductItem. Every property just reads or writes its backing
 * field, and the JsonProperty attributes set the underscore-separated key names used in the JSON.
 * Each constructor fills strings with "" and reference members with new instances, so a freshly
 * built object serializes with no null values.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

using ValvoNia.Base;

namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
    /// <summary>
    /// One stock output record. Its product lives in ProductItem and any per-project rows in
    /// ProjectOutput; everything else is flat scalar values serialized at the top level of the JSON
    /// object.
    /// </summary>
    public class OutputStockMaterial
    {
        private string company;
        private string division;
        private string purchasingOrganization;
        private string internalKey;
        private string actionType;
        private string project;
        /// <summary>
        /// Plain flag with a false default; nothing in this type reads it or ties it to other
        /// fields.
        /// </summary>
        private bool disposal;
        private string projectOrder;
        private string reservationInternalKey;
        private string reservationExternalKey;
        private string supplier;
        /// <summary>
        /// Unit price and total are stored independently: nothing here computes TotalPrice from
        /// UnitaryPrice and ProductItem.Quantity, so a caller that changes one must set the other
        /// itself.
        /// </summary>
        private double unitaryPrice;
        private double totalPrice;
        private string valuationUnit;
        /// <summary>
        /// The output date and timestamp are kept as preformatted digit strings, not DateTime, so
        /// they reach the JSON exactly as the constructor or a caller formatted them.
        /// </summary>
        private string outputDate;
        private string outputDateTime;
        private string section;
        /// <summary>
        /// Integer counterpart of PurchaseMaterialEnquiryData.NestingNumber, but serialized under
        /// the plain key "Nesting" rather than "Nesting_Number".
        /// </summary>
        private int nesting;
        private string employee;
        private string idTraceability;
        private string certificate;
        private string heatNumber;
        private string ccpu;
        private string externalReference;
        private string orderNumber;
        private int orderLine;
        /// <summary>
        /// Nested objects; the constructor gives both a fresh instance so code can set
        /// ProductItem.Name or call ProjectOutput.Add without a null check on a newly built record.
        /// </summary>
        private MaterialDataProductItem productItem;
        private List<ProjectOutputItem> projectOutput;

        /// <summary>
        /// Properties without a JsonProperty attribute, like this one, are written by
        /// Newtonsoft.Json under their C# names, so the key here is "Company".
        /// </summary>
        public string Company
        {
            get
            {
                return company;
            }

            set
            {
                company = value;
            }
        }

        public string Division
        {
            get
            {
                return division;
            }

            set
            {
                division = value;
            }
        }

        /// <summary>
        /// The attribute changes only the JSON key ("Purchasing_Organization"), not the C# name;
        /// the same key is used again by PurchaseMaterialEnquiry.
        /// </summary>
        [JsonProperty("Purchasing_Organization")]
        public string PurchasingOrganization
        {
            get
            {
                return purchasingOrganization;
            }

            set
            {
                purchasingOrganization = value;
            }
        }

        [JsonProperty("Internal_Key")]
        public string InternalKey
        {
            get
            {
                return internalKey;
            }

            set
            {
                internalKey = value;
            }
        }

        [JsonProperty("Action_Type")]
        public string ActionType
        {
            get
            {
                return actionType;
            }

            set
            {
                actionType = value;
            }
        }

        public string Project
        {
            get
            {
                return project;
            }

            set
            {
                project = value;
            }
        }

        public bool Disposal
        {
            get
            {
                return disposal;
            }

            set
            {
                disposal = value;
            }
        }

        [JsonProperty("Project_Order")]
        public string ProjectOrder
        {
            get
            {
                return projectOrder;
            }

            set
            {
                projectOrder = value;
            }
        }

        [JsonProperty("Reservation_Internal_Key")]
        public string ReservationInternalKey
        {
            get
            {
                return reservationInternalKey;
            }

            set
            {
                reservationInternalKey = value;
            }
        }

        [JsonProperty("Reservation_External_Key")]
        public string ReservationExternalKey
        {
            get
            {
                return reservationExternalKey;
            }

            set
            {
                reservationExternalKey = value;
            }
        }

        public string Supplier
        {
            get
            {
                return supplier;
            }

            set
            {
                supplier = value;
            }
        }

        [JsonProperty("Unitary_Price")]
        public double UnitaryPrice
        {
            get
            {
                return unitaryPrice;
            }

            set
            {
                unitaryPrice = value;
            }
        }

        [JsonProperty("Total_Price")]
        public double TotalPrice
        {
            get
            {
                return totalPrice;
            }

            set
            {
                totalPrice = value;
            }
        }

        [JsonProperty("Valuation_Unit")]
        public string ValuationUnit
        {
            get
            {
                return valuationUnit;
            }

            set
            {
                valuationUnit = value;
            }
        }

        [JsonProperty("Output_Date")]
        public string OutputDate
        {
            get
            {
                return outputDate;
            }

            set
            {
                outputDate = value;
            }
        }

        [JsonProperty("Output_DateTime")]
        public string OutputDateTime
        {
            get
            {
                return outputDateTime;
            }

            set
            {
                outputDateTime = value;
            }
        }

        public string Section
        {
            get
            {
                return section;
            }

            set
            {
                section = value;
            }
        }

        public int Nesting
        {
            get
            {
                return nesting;
            }

            set
            {
                nesting = value;
            }
        }

        public string Employee
        {
            get
            {
                return employee;
            }

            set
            {
                employee = value;
            }
        }

        /// <summary>
        /// The key keeps the mixed case "ID_traceability"; Newtonsoft.Json matches keys
        /// case-insensitively when reading, but writes this exact spelling.
        /// </summary>
        [JsonProperty("ID_traceability")]
        public string IDTraceability
        {
            get
            {
                return idTraceability;
            }

            set
            {
                idTraceability = value;
            }
        }

        public string Certificate
        {
            get
            {
                return certificate;
            }

            set
            {
                certificate = value;
            }
        }

        [JsonProperty("Heat_Number")]
        public string HeatNumber
        {
            get
            {
                return heatNumber;
            }

            set
            {
                heatNumber = value;
            }
        }

        /// <summary>
        /// Serialized under the key "CCPU", taken straight from the property name.
        /// </summary>
        public string CCPU
        {
            get
            {
                return ccpu;
            }

            set
            {
                ccpu = value;
            }
        }

        [JsonProperty("External_Reference")]
        public string ExternalReference
        {
            get
            {
                return externalReference;
            }

            set
            {
                externalReference = value;
            }
        }

        [JsonProperty("Order_Number")]
        public string OrderNumber
        {
            get
            {
                return orderNumber;
            }

            set
            {
                orderNumber = value;
            }
        }

        /// <summary>
        /// Integer line number defaulting to 0; paired with OrderNumber, which is a string.
        /// </summary>
        [JsonProperty("Order_Line")]
        public int OrderLine
        {
            get
            {
                return orderLine;
            }

            set
            {
                orderLine = value;
            }
        }

        public MaterialDataProductItem ProductItem
        {
            get
            {
                return productItem;
            }

            set
            {
                productItem = value;
            }
        }

        /// <summary>
        /// The setter accepts any list, including null, which would then serialize as null instead
        /// of an empty array.
        /// </summary>
        public List<ProjectOutputItem> ProjectOutput
        {
            get
            {
                return projectOutput;
            }

            set
            {
                projectOutput = value;
            }
        }

        /// <summary>
        /// Newtonsoft.Json runs this parameterless constructor before applying incoming values, so
        /// any key missing from the JSON keeps the default set here.
        /// </summary>
        public OutputStockMaterial()
        {
            Company = "";
            Division = "";
            PurchasingOrganization = "";
            InternalKey = "";
            ActionType = "";
            Project = "";
            Disposal = false;
            ProjectOrder = "";
            ReservationInternalKey = "";
            ReservationExternalKey = "";
            Supplier = "";
            UnitaryPrice = 0;
            TotalPrice = 0;
            ValuationUnit = "";
            // Local time at construction, formatted as eight digits year-month-day; a deserialized
            // record with no "Output_Date" key therefore carries the time it was read, not the
            // time it was written.
            OutputDate = DateTime.Now.ToString("yyyyMMdd");
            // Same clock source extended to fourteen digits with 24-hour hours, minutes and
            // seconds; this is a separate DateTime.Now read from the one above.
            OutputDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            Section = "";
            Nesting = 0;
            Employee = "";
            IDTraceability = "";
            Certificate = "";
            HeatNumber = "";
            CCPU = "";
            ExternalReference = "";
            OrderNumber = "";
            OrderLine = 0;
            // Each record gets its own product instance, so changing one record's product does not
            // affect another record.
            ProductItem = new MaterialDataProductItem();
            ProjectOutput = new List<ProjectOutputItem>();
        }
    }
    /// <summary>
    /// Product description shared by stock output records and enquiry lines. Length and Width are
    /// Measurement objects; the other members are strings and doubles defaulting to "" and 0.
    /// </summary>
    public class MaterialDataProductItem
    {
        private string name;
        private string code;
        private string profile;
        private string material;
        /// <summary>
        /// Both measurements are created by the constructor, so they are non-null on a new item and
        /// serialize as nested objects.
        /// </summary>
        private Measurement length;
        private Measurement width;
        /// <summary>
        /// A double, so fractional quantities are allowed; the default is 0.
        /// </summary>
        private double quantity;
        private string warehouse;
        private string storage;
        private string color;
        private string unit;
        private string outline;
        /// <summary>
        /// Weight is stored as given; nothing here derives it from Quantity, Length or Width.
        /// </summary>
        private double weight;

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Code
        {
            get
            {
                return code;
            }

            set
            {
                code = value;
            }
        }

        public string Profile
        {
            get
            {
                return profile;
            }

            set
            {
                profile = value;
            }
        }

        public string Material
        {
            get
            {
                return material;
            }

            set
            {
                material = value;
            }
        }

        public Measurement Length
        {
            get
            {
                return length;
            }

            set
            {
                length = value;
            }
        }

        public Measurement Width
        {
            get
            {
                return width;
            }

            set
            {
                width = value;
            }
        }

        public double Quantity
        {
            get
            {
                return quantity;
            }

            set
            {
                quantity = value;
            }
        }

        public string Warehouse
        {
            get
            {
                return warehouse;
            }

            set
            {
                warehouse = value;
            }
        }

        public string Storage
        {
            get
            {
                return storage;
            }

            set
            {
                storage = value;
            }
        }

        public string Color
        {
            get
            {
                return color;
            }

            set
            {
                color = value;
            }
        }

        public string Unit
        {
            get
            {
                return unit;
            }

            set
            {
                unit = value;
            }
        }

        public string Outline
        {
            get
            {
                return outline;
            }

            set
            {
                outline = value;
            }
        }

        public double Weight
        {
            get
            {
                return weight;
            }

            set
            {
                weight = value;
            }
        }

        /// <summary>
        /// Every string starts as "", so a product that was never filled in serializes with empty
        /// strings rather than nulls.
        /// </summary>
        public MaterialDataProductItem()
        {
            Name = "";
            Code = "";
            Profile = "";
            Material = "";
            Length = new Measurement();
            Width = new Measurement();
            Quantity = 0;
            Warehouse = "";
            Storage = "";
            Color = "";
            Unit = "";
            Outline = "";
            Weight = 0;
        }
    }
    /// <summary>
    /// One enquiry line: a product plus the integer nesting and line numbers that place it within
    /// the enquiry.
    /// </summary>
    public class PurchaseMaterialEnquiryData
    {
        private MaterialDataProductItem productItem;

        private int nestingNumber;

        private int lineNumber;

        public MaterialDataProductItem ProductItem
        {
            get
            {
                return productItem;
            }

            set
            {
                productItem = value;
            }
        }

        /// <summary>
        /// Written as "Nesting_Number", unlike OutputStockMaterial, which uses "Nesting" for its
        /// nesting value.
        /// </summary>
        [JsonProperty("Nesting_Number")]
        public int NestingNumber
        {
            get
            {
                return nestingNumber;
            }

            set
            {
                nestingNumber = value;
            }
        }

        [JsonProperty("Line_Number")]
        public int LineNumber
        {
            get
            {
                return lineNumber;
            }

            set
            {
                lineNumber = value;
            }
        }

        /// <summary>
        /// A new line starts with an empty product and both numbers at 0; callers assign the line
        /// and nesting numbers, since nothing here numbers lines automatically.
        /// </summary>
        public PurchaseMaterialEnquiryData()
        {
            ProductItem = new MaterialDataProductItem();
            NestingNumber = 0;
            LineNumber = 0;
        }
    }
    /// <summary>
    /// Header of a purchase material enquiry whose line records are held in Items. Company,
    /// Division, Purchasing_Organization, Project, Action_Type and Employee use the same JSON keys
    /// as in OutputStockMaterial.
    /// </summary>
    public class PurchaseMaterialEnquiry
    {
        private string company;
        private string division;
        private string purchasingOrganization;
        private string number;
        private string project;

        private string actionType;
        private string employee;

        /// <summary>
        /// Workshop and erection dates are free strings with "" as the default; unlike the output
        /// dates, the constructor does not fill them from the clock.
        /// </summary>
        private string workshopDate;

        private string erectionDate;
        /// <summary>
        /// The only flag here that defaults to true: an enquiry built in code, or read from JSON
        /// without this key, counts as to be processed unless it is set to false.
        /// </summary>
        private bool toProcess;
        private string comment;
        private List<PurchaseMaterialEnquiryData> items;

        public string Company
        {
            get
            {
                return company;
            }

            set
            {
                company = value;
            }
        }

        public string Division
        {
            get
            {
                return division;
            }

            set
            {
                division = value;
            }
        }

        [JsonProperty("Purchasing_Organization")]
        public string PurchasingOrganization
        {
            get
            {
                return purchasingOrganization;
            }

            set
            {
                purchasingOrganization = value;
            }
        }

        public string Number
        {
            get
            {
                return number;
            }

            set
            {
                number = value;
            }
        }

        public string Project
        {
            get
            {
                return project;
            }

            set
            {
                project = value;
            }
        }

        [JsonProperty("Action_Type")]
        public string ActionType
        {
            get
            {
                return actionType;
            }

            set
            {
                actionType = value;
            }
        }

        public string Employee
        {
            get
            {
                return employee;
            }

            set
            {
                employee = value;
            }
        }

        [JsonProperty("Workshop_Date")]
        public string WorkshopDate
        {
            get
            {
                return workshopDate;
            }

            set
            {
                workshopDate = value;
            }
        }

        [JsonProperty("Erection_Date")]
        public string ErectionDate
        {
            get
            {
                return erectionDate;
            }

            set
            {
                erectionDate = value;
            }
        }

        public bool ToProcess
        {
            get
            {
                return toProcess;
            }

            set
            {
                toProcess = value;
            }
        }

        public string Comment
        {
            get
            {
                return comment;
            }

            set
            {
                comment = value;
            }
        }

        /// <summary>
        /// Order in this list is the order written to JSON; LineNumber inside each entry is
        /// separate from the list position.
        /// </summary>
        public List<PurchaseMaterialEnquiryData> Items
        {
            get
            {
                return items;
            }

            set
            {
                items = value;
            }
        }

        /// <summary>
        /// The constructor gives every string "" and Items an empty list, so a bare enquiry
        /// serializes with "Items" as [] rather than null.
        /// </summary>
        public PurchaseMaterialEnquiry()
        {
            Company = "";
            Division = "";
            PurchasingOrganization = "";
            Number = "";
            Project = "";
            ActionType = "";
            Employee = "";
            WorkshopDate = "";
            ErectionDate = "";
            // True here, while OutputStockMaterial.Disposal starts false; a caller that relies on
            // the default should check which flag it means.
            ToProcess = true;
            Comment = "";
            // A fresh empty list per enquiry, so entries added to one enquiry never show up in
            // another.
            Items = new List<PurchaseMaterialEnquiryData>();
        }
    }
}
