/*
 * Models the root PSRFile XML document that XmlSerializer reads and writes. The document holds a
 * header (timestamp, format version, producing program and its version, a LastId object) and five
 * optional lists: bars, bundles, part productions, operations and workstation monitoring items.
 * The constructor fills the header from the clock and the entry assembly and starts four of the
 * lists empty. The ShouldSerialize methods keep null or empty lists out of the output, and
 * HasValidData reuses those same checks to tell whether a report carries any content.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Psr
{
    [Serializable]
    [XmlRoot("PSRFile", IsNullable = false)]
    public class ProductionStatusReport : IDisposable
    {
        #region private Fields
        /// <summary>
        /// The constructor combines these two into the Version string, which gives "9.0".
        /// </summary>
        private const int MajorVersion = 9;
        private const int MinorVersion = 0;

        private DateTime _timestamp;
        private string _version;
        private string _program;
        private string _programVersion;
        private LastId _lastId;
        private List<BarInfo> _bars;
        private List<PsrBundleInfo> _bundles;
        private List<PartsProduction> _parts;
        private List<OperationInfo> _operations;
        /// <summary>
        /// Unlike the other four lists, the constructor does not create this one. It stays null
        /// until it is assigned or read from XML, and its ShouldSerialize method handles the null.
        /// </summary>
        private List<Processes.Api.Model.MonitoringWorkstationItem> _wsMonitorings;
        #endregion private Fields

        #region public Properties
        [XmlElement("Timestamp")]
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        [XmlElement("Version")]
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
        [XmlElement("Program")]
        public string Program
        {
            get { return _program; }
            set { _program = value; }
        }
        [XmlElement("ProgramVersion")]
        public string ProgramVersion
        {
            get { return _programVersion; }
            set { _programVersion = value; }
        }
        [XmlElement("LastId")]
        public LastId LastId
        {
            get { return this._lastId; }
            set { this._lastId = value; }
        }

        [XmlArray("Bars")]
        [XmlArrayItem("Bar")]
        public List<BarInfo> Bars
        {
            get { return _bars; }
            set { _bars = value; }
        }
        [XmlArray("Bundles")]
        [XmlArrayItem("Bundle")]
        public List<PsrBundleInfo> Bundles
        {
            get { return _bundles; }
            set { _bundles = value; }
        }
        [XmlArray("PartsProduction")]
        [XmlArrayItem("PartProduction")]
        public List<PartsProduction> Parts
        {
            get { return _parts; }
            set { _parts = value; }
        }
        [XmlArray("Operations")]
        [XmlArrayItem("Operation")]
        public List<OperationInfo> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        [XmlArray("WsMonitorings")]
        [XmlArrayItem("WsMonitoringItem")]
        public List<Processes.Api.Model.MonitoringWorkstationItem> WsMonitorings
        {
            get { return _wsMonitorings; }
            set { _wsMonitorings = value; }
        }
        #endregion public Properties

        #region Constructors

        /// <summary>
        /// XmlSerializer also calls this constructor when reading a file. The header values set
        /// here are therefore defaults, and any elements present in the XML overwrite them.
        /// </summary>
        public ProductionStatusReport()
        {
            var entryAssembly = ValvoNia.Base.Variables.GetEntryAssembly();

            Timestamp = DateTime.Now;
            Version = new Version(MajorVersion, MinorVersion).ToString(2);
            Program = entryAssembly.GetName().Name;
            ProgramVersion = entryAssembly.GetName().Version.ToString(4);
            LastId = new LastId();

            Bars = new List<BarInfo>();
            Bundles = new List<PsrBundleInfo>();
            Parts = new List<PartsProduction>();
            Operations = new List<OperationInfo>();
        }

        #endregion Constructors

        #region public Methods
        /// <summary>
        /// XmlSerializer looks for a public bool method named ShouldSerialize plus the property
        /// name and leaves the element out when it returns false. A null or empty list therefore
        /// writes no empty Bars element, and the four methods below follow the same rule.
        /// </summary>
        public bool ShouldSerializeBars()
        {
            return Bars != null && Bars.Count > 0;
        }
        public bool ShouldSerializeBundles()
        {
            return Bundles != null && Bundles.Count > 0;
        }
        public bool ShouldSerializeParts()
        {
            return Parts != null && Parts.Count > 0;
        }
        public bool ShouldSerializeOperations()
        {
            return Operations != null && Operations.Count > 0;
        }
        public bool ShouldSerializeWsMonitorings()
        {
            return WsMonitorings != null && WsMonitorings.Count > 0;
        }
        /// <summary>
        /// Only Bars, Parts and Operations are cleared here. Afterwards their ShouldSerialize
        /// methods return false, so a later HasValidData result depends on Bundles and
        /// WsMonitorings alone.
        /// </summary>
        public void Dispose()
        {
            Bars = null;
            Parts = null;
            Operations = null;
        }

        /// <summary>
        /// Returns true when at least one of the five lists holds an item. A report fresh from the
        /// constructor has four empty lists and a null WsMonitorings, so it returns false until
        /// something is added.
        /// </summary>
        public bool HasValidData()
        {
            return (ShouldSerializeBars() ||
                    ShouldSerializeBundles() ||
                    ShouldSerializeParts() ||
                    ShouldSerializeOperations() ||
                    ShouldSerializeWsMonitorings());
        }
        #endregion public Methods
    }
}
