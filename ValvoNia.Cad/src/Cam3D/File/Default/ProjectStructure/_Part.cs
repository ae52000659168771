/*
 * Holds one part's data as a plain property bag for XML serialization: every public property reads
 * and writes its own private field with no checks, and the Xml attributes fix the element and
 * attribute names written. The constructor runs first, and XmlSerializer calls it too. It sets
 * keys, weights and the surcharge to -1, strings to empty, lists to empty and the unit to metric.
 * Values read from a file then overwrite those defaults.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using Newtonsoft.Json;
    using ValvoNia.Base.Enums;
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    /// <summary>
    /// Single part with material, finishing, weight and product references plus its assembly and
    /// item lists.
    /// </summary>
    [Serializable()]
    public class _Part
    {
        #region Private
        /// <summary>
        /// Starts at -1 and is written as the id attribute of the part element, so a part not yet
        /// given a key still carries id="-1" in the file.
        /// </summary>
        private int id;
        private string name;
        private string number;
        private string description;
        private List<_PartAssembly> assemblies;
        private List<_PartItem> items;
        /// <summary>
        /// Unit in which this part's values are expressed; the constructor defaults it to
        /// Unite.Metrique.
        /// </summary>
        private Unite unit;
        /// <summary>
        /// Four free-text slots with no checks, each written as its own element, Comment1 to
        /// Comment4; they start empty, not null.
        /// </summary>
        private string comment1;
        private string comment2;
        private string comment3;
        private string comment4;
        private string code;
        /// <summary>
        /// These four ids link to other records by key and use -1 for no link, as the constructor
        /// sets them.
        /// </summary>
        private int profileItemId;
        private int treatmentId;
        private int materialId;
        private int paintingId;

        /// <summary>
        /// Both weights and the surcharge default to -1, so a negative value means not yet known
        /// rather than a real amount; sums over parts must skip them.
        /// </summary>
        private double netWeight;
        private double grossWeight;
        private double productSurcharge;

        private string classNumber;
        private int productId;
        /// <summary>
        /// The constructor gives executionClass no value, so it starts at the enum's zero value
        /// rather than at -1 like the keys.
        /// </summary>
        private ExecutionClass executionClass;
        private DefaultCadGeometry defaultCadGeometry;
        #endregion
        #region Public
        /// <summary>
        /// Database primary key
        /// </summary>
        [XmlAttribute("id")]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        /// <summary>
        /// Name is written as an XML attribute; since the constructor sets it to an empty string,
        /// the serializer writes name="" for a new part instead of leaving the attribute out.
        /// </summary>
        [XmlAttribute("name")]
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
        [XmlElement("Number")]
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
        [XmlElement("Description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        /// <summary>
        /// Each list is wrapped in its own element named here; renaming breaks files already
        /// written.
        /// </summary>
        [XmlArray("PartAssemblies")]
        [XmlArrayItem("PartAssembly")]
        public List<_PartAssembly> Assemblies
        {
            get
            {
                return assemblies;
            }
            // Stores the given list itself, not a copy, so later changes the caller makes to that
            // list show up in this part.
            set
            {
                assemblies = value;
            }
        }
        [XmlArray("PartItems")]
        [XmlArrayItem("PartItem")]
        public List<_PartItem> Items
        {
            get
            {
                return items;
            }
            // As with Assemblies, the list reference is kept exactly as given.
            set
            {
                items = value;
            }
        }
        /// <summary>
        /// The enum value is written by member name as element text, so renaming a Unite member
        /// stops files already written from being read back.
        /// </summary>
        [XmlElement("Unit")]
        public Unite Unit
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
        [XmlElement("Comment1")]
        public string Comment1
        {
            get
            {
                return comment1;
            }
            set
            {
                comment1 = value;
            }
        }
        [XmlElement("Comment2")]
        public string Comment2
        {
            get
            {
                return comment2;
            }
            set
            {
                comment2 = value;
            }
        }
        [XmlElement("Comment3")]
        public string Comment3
        {
            get
            {
                return comment3;
            }
            set
            {
                comment3 = value;
            }
        }
        [XmlElement("Comment4")]
        public string Comment4
        {
            get
            {
                return comment4;
            }
            set
            {
                comment4 = value;
            }
        }
        [XmlElement("Code")]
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
        [XmlElement("ExecutionClass")]
        public ExecutionClass ExecutionClass
        {
            get { return executionClass; }
            set { executionClass = value; }
        }
        /// <summary>
        /// Each id property takes any int; nothing here checks that the key exists or that -1 is
        /// the only negative used.
        /// </summary>
        [XmlElement("ProfileItemId")]
        public int ProfileItemId
        {
            get
            {
                return profileItemId;
            }
            set
            {
                profileItemId = value;
            }
        }
        [XmlElement("MaterialId")]
        public int MaterialId
        {
            get
            {
                return materialId;
            }
            set
            {
                materialId = value;
            }
        }
        [XmlElement("TreatmentId")]
        public int TreatmentId
        {
            get
            {
                return treatmentId;
            }
            set
            {
                treatmentId = value;
            }
        }
        [XmlElement("PaintingId")]
        public int PaintingId
        {
            get
            {
                return paintingId;
            }
            set
            {
                paintingId = value;
            }
        }
        [XmlElement("ClassNumber")]
        public string ClassNumber
        {
            get
            {
                return classNumber;
            }
            set
            {
                classNumber = value;
            }
        }
        /// <summary>
        /// The setter takes any value, negatives included. With one part at -1 and another at 2.5,
        /// a sum that skips negatives gives 2.5, while a plain sum gives 1.5.
        /// </summary>
        [XmlElement("NetWeight")]
        public double NetWeight
        {
            get
            {
                return netWeight;
            }
            set
            {
                netWeight = value;
            }
        }
        [XmlElement("GrossWeight")]
        public double GrossWeight
        {
            get
            {
                return grossWeight;
            }
            set
            {
                grossWeight = value;
            }
        }
        /// <summary>
        /// ProductSurcharge shares the -1 default with the weights, so a surcharge of 0 is a real
        /// amount, not a missing one.
        /// </summary>
        [XmlElement("ProductSurcharge")]
        public double ProductSurcharge
        {
            get
            {
                return productSurcharge;
            }
            set
            {
                productSurcharge = value;
            }
        }
        [XmlElement("ProductId")]
        public int ProductId
        {
            get
            {
                return productId;
            }
            set
            {
                productId = value;
            }
        }
        /// <summary>
        /// Not in the constructor's default list of -1 keys; it starts at DefaultCadGeometry.Unknow
        /// instead.
        /// </summary>
        [XmlElement("DefaultCadGeometry")]
        public DefaultCadGeometry DefaultCadGeometry
        {
            get { return defaultCadGeometry; }
            set { defaultCadGeometry = value; }
        }

        #endregion
        /// <summary>
        /// -1 on every key means no linked profile item, treatment, material, painting or product;
        /// 0 would be taken as a real key. Lists start empty so deserialization and callers can add
        /// to them.
        /// </summary>
        public _Part()
        {
            id = -1;
            // Strings start empty rather than null, so getters on a new part never return null and
            // the serializer writes empty elements instead of omitting them.
            name = string.Empty;
            number = string.Empty;
            description = string.Empty;
            // Metric is the default unit; a file that has a Unit element replaces it on
            // deserialization.
            unit = Unite.Metrique;
            comment1 = string.Empty;
            comment2 = string.Empty;
            comment3 = string.Empty;
            comment4 = string.Empty;
            code = string.Empty;
            profileItemId = -1;
            treatmentId = -1;
            materialId = -1;
            paintingId = -1;
            // Using -1 keeps an unset weight distinct from a true zero weight.
            netWeight = -1;
            grossWeight = -1;
            productSurcharge = -1;
            classNumber = string.Empty;
            productId = -1;
            // Nothing else in this class creates these lists, so without these two lines
            // Assemblies and Items would be null on a new part.
            assemblies = new List<_PartAssembly>();
            items = new List<_PartItem>();
            defaultCadGeometry = DefaultCadGeometry.Unknow;
        }
    }
}
