/*
 * Models a project document for XML serialization: attributes for id, version and workload, plus a
 * last-modified value, a lengths-checked flag, a layout and wrapped lists of parts, profiles and
 * fabrication jobs. Both constructors create the three lists empty, so they serialize as empty
 * wrapper elements rather than being left out, while layout starts null and is omitted. A false
 * workload flag is never written, because the serializer consults WorkloadSpecified.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot(ElementName = "Project", Namespace = MYNAMESPACE)]
    [Serializable()]
    public class Project
    {
        private const string MYNAMESPACE = "http://xml.ttsnetwork.com/schema/spf-tts/input";
        private const string XSI_NAMESPACE = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// The empty prefix makes the project namespace the default one, so elements are written
        /// unprefixed rather than with a generated prefix.
        /// </summary>
        [XmlNamespaceDeclarations]
        public XmlSerializerNamespaces Namespaces = new XmlSerializerNamespaces(
            new[] { new XmlQualifiedName("", MYNAMESPACE) }
        );


        /// <summary>
        /// Belongs to the XML Schema instance namespace rather than the project namespace, and
        /// defaults to the schema file name.
        /// </summary>
        [XmlAttribute(AttributeName = "noNamespaceSchemaLocation", Namespace = XSI_NAMESPACE)]
        public string NoNamespaceSchemaLocation = "spf-input.xsd";

        private string id = "";

        private string version = "2.0";

        [XmlAttribute("Id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        [System.Xml.Serialization.XmlAttribute("Version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        private long lastModified;

        private Layout layout;

        private Parts parts;

        private Profiles profiles;

        private FabricationJobs fabricationJobs;

        private bool workload = false;
        [XmlAttribute("Workload")]
        public bool Workload
        {
            get { return workload; }
            set { workload = value; }
        }

        [XmlElement("LastModified")]
        public long LastModified
        {
            get { return this.lastModified; }
            set { this.lastModified = value; }
        }

        [XmlElement("LengthsAlreadyChecked")]
        public bool LengthsChecked { get => lengthsChecked; set => lengthsChecked = value; }

        [XmlElement("Layout")]
        public Layout Layout
        {
            get { return this.layout; }
            set { this.layout = value; }
        }

        [XmlArray("Parts")]
        [XmlArrayItem("Part")]
        public Parts Parts
        {
            get { return this.parts; }
            set { this.parts = value; }
        }

        [XmlArray("Profiles")]
        [XmlArrayItem("Profile")]
        public Profiles Profiles
        {
            get { return this.profiles; }
            set { this.profiles = value; }
        }

        [XmlArray("FabricationJOBs")]
        [XmlArrayItem("FabricationJOB")]
        public FabricationJobs FabricationJobs
        {
            get { return this.fabricationJobs; }
            set { this.fabricationJobs = value; }
        }

        /// <summary>
        /// Follows the serializer's Specified convention: while workload is false, the Workload
        /// attribute is omitted from the output.
        /// </summary>
        [XmlIgnore]
        public bool WorkloadSpecified { get => workload; }
        private bool lengthsChecked;

        public Project()
        {
           
            parts = new Parts();
            this.profiles = new Profiles();
            this.fabricationJobs = new FabricationJobs();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the lists exist before id and version are
        /// applied.
        /// </summary>
        public Project(string id, string version = "2.0")
            : this()
        {
            this.id = id;
            this.version = version;
            layout = null;
        }
    }
}
