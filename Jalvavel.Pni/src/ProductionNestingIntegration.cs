namespace Jalvavel.Pni
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Jalvavel.Pni.Base;
    using Jalvavel.Pni.Serialization;

    /// <summary>
    /// Class ProductionNestingIntegration.
    /// Implements the <see cref="IDisposable" />.
    /// </summary>
    /// <seealso cref="IDisposable" />
    [Serializable]
    [System.Xml.Serialization.XmlRoot("ProductionNestingIntegration", IsNullable = false)]
    public class ProductionNestingIntegration : IDisposable
    {
        #region Constants and Static Members

        /// <summary>
        /// The major version.
        /// </summary>
        public const int MajorVersion = 21;

        /// <summary>
        /// The minor version
        /// </summary>
        public const int MinorVersion = 0;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the timestamp.
        /// </summary>
        /// <value>The timestamp.</value>
        [System.Xml.Serialization.XmlElement("TimeStamp")]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        /// <value>The version.</value>
        [System.Xml.Serialization.XmlElement("Version")]
        public string Version { get; set; }

        /// <summary>
        /// Gets or sets the program.
        /// </summary>
        /// <value>The program.</value>
        [System.Xml.Serialization.XmlElement("Program")]
        public string Program { get; set; }

        /// <summary>
        /// Gets or sets the program version.
        /// </summary>
        /// <value>The program version.</value>
        [System.Xml.Serialization.XmlElement("ProgramVersion")]
        public string ProgramVersion { get; set; }

        /// <summary>
        /// Gets or sets the order parts.
        /// </summary>
        /// <value>The order parts.</value>
        [System.Xml.Serialization.XmlArray("OrderParts")]
        [System.Xml.Serialization.XmlArrayItem("OrderPart")]
        public List<OrderPart> OrderParts { get; set; }

        /// <summary>
        /// Gets or sets the cnc parts.
        /// </summary>
        /// <value>The cnc parts.</value>
        [System.Xml.Serialization.XmlArray("CNCParts")]
        [System.Xml.Serialization.XmlArrayItem("CNCPart")]
        public List<CNCPart> CNCParts { get; set; }

        /// <summary>
        /// Gets or sets the inventory items.
        /// </summary>
        /// <value>The inventory items.</value>
        [System.Xml.Serialization.XmlArray("InventoryItems")]
        [System.Xml.Serialization.XmlArrayItem("InventoryItem")]
        public List<InventoryItem> InventoryItems { get; set; }

        /// <summary>
        /// Gets or sets the nestings.
        /// </summary>
        /// <value>The nestings.</value>
        [System.Xml.Serialization.XmlElement("Nestings")]
        public Nestings Nestings { get; set; }

        /// <summary>
        /// Gets or sets the order projects.
        /// </summary>
        /// <value>The order projects.</value>
        [System.Xml.Serialization.XmlArray("OrderProjects")]
        [System.Xml.Serialization.XmlArrayItem("OrderProject")]
        public List<OrderProject> OrderProjects { get; set; }

        /// <summary>
        /// Gets or sets the jobs.
        /// </summary>
        /// <value>The jobs.</value>
        [System.Xml.Serialization.XmlArray("Jobs")]
        [System.Xml.Serialization.XmlArrayItem("Job")]
        public List<Job> Jobs { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionNestingIntegration" /> class.
        /// </summary>
        public ProductionNestingIntegration()
        {
            // The format version written to Version is fixed by the constants, while
            // ProgramVersion comes from the assembly that runs this code, so the two can differ
            // between builds.
            Assembly assembly = Assembly.GetExecutingAssembly();

            // ToString(2) keeps only major and minor, so 21 and 0 give "21.0" with no build or
            // revision part.
            Version = new System.Version(MajorVersion, MinorVersion).ToString(2);
            Program = Constants.Pni.Program;
            ProgramVersion = assembly.GetName().Version.ToString(4);
            // Local time, not UTC, so the stamp carries the clock of the machine that built the
            // object.
            Timestamp = DateTime.Now;
            // Every collection starts empty rather than null, so callers can add items straight
            // after construction without checks.
            OrderParts = new List<OrderPart>();
            CNCParts = new List<CNCPart>();
            InventoryItems = new List<InventoryItem>();
            Nestings = new Nestings();
            OrderProjects = new List<OrderProject>();
            Jobs = new List<Job>();
        }

        /// <summary>Gets the version.</summary>
        /// <returns>System.Version.</returns>
        public System.Version GetVersion()
        {
            try
            {
                // Version is a plain settable string, so a file read from XML may hold text that
                // does not parse.
                return System.Version.Parse(Version);
            }
            catch { }
            // Null means the stored version string was missing or not a valid version; callers
            // must check for it before comparing.
            return null;
        }

        /// <summary>
        /// Determines whether the jobs should be serialized.
        /// </summary>
        public bool ShouldSerializeJobs()
        {
            // The XmlSerializer omits the Jobs element when this is false, so an empty list and a
            // null list both write nothing.
            return (this.Jobs != null) && (Jobs.Count > 0);
        }

        /// <summary>
        /// Determines whether the inventory items should be serialized.
        /// </summary>
        public bool ShouldSerializeInventoryItems()
        {
            // Same rule as for jobs: no InventoryItems element is written when the list is null or
            // empty.
            return (this.InventoryItems != null) && (InventoryItems.Count > 0);
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the held collections.
        /// </summary>
        public void Dispose()
        {
            // Dispose only drops the references; after it every collection property is null, so
            // the object must not be serialized or filled again.
            this.OrderParts = null;
            this.CNCParts = null;
            this.InventoryItems = null;
            this.Nestings = null;
            this.OrderProjects = null;
            this.Jobs = null;
        }

        #endregion
    }
}
