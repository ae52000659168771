/*
 * Describes a request document for XmlSerializer with the root element
 * ProductionNestingIntegration. It holds a header of timestamp, format version, program name and
 * program version, plus a MefName. Its order strings and filter elements are written as
 * Orders/Order and Filters/Filter. The parameterless constructor fills the header and creates
 * empty lists, so a caller only adds orders and filters before serializing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Solvivan.StockImport
{
    [XmlRoot("ProductionNestingIntegration", IsNullable = false)]
    [Serializable]
    public class GetDorrevikAvailableInputData
    {
        /// <summary>
        /// Together these form the Version element. With 1 and 1 the constructor writes "1.1".
        /// </summary>
        public const int MajorVersion = 1;
        public const int MinorVersion = 1;


        private DateTime _timestamp;
        private string _version;
        private string _program;
        private string _programVersion;
        private string _machineName;
        private List<string> _orderList;
        private List<GetDorrevikFilterElement> _filterElements;

        [XmlElement("TimeStamp")]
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
        [XmlElement("MefName")]
        public string MefName
        {
            get { return _machineName; }
            set { _machineName = value; }
        }

        [XmlArray("Orders")]
        [XmlArrayItem("Order")]
        public List<string> OrderList
        {
            get { return _orderList; }
            set { _orderList = value; }
        }

        [XmlArray("Filters")]
        [XmlArrayItem("Filter")]
        public List<GetDorrevikFilterElement> DorrevikFilterElements
        {
            get { return _filterElements; }
            set { _filterElements = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Because it also runs before
        /// deserialization, any header element missing from the input keeps the default set here.
        /// </summary>
        public GetDorrevikAvailableInputData()
        {
            var assembly = Assembly.GetExecutingAssembly();

            // ToString(2) keeps only the major and minor parts, so no build or revision is
            // appended.
            Version = new Version(MajorVersion, MinorVersion).ToString(2);
            // The lists start empty rather than null, so callers can add items directly.
            OrderList = new List<string>();
            // Local time taken when the object is created, not when it is serialized.
            Timestamp = DateTime.Now;
            DorrevikFilterElements = new List<GetDorrevikFilterElement>();
            // Uses all four parts of the version of the assembly containing this class, so a zero
            // build or revision still appears.
            ProgramVersion = assembly.GetName().Version.ToString(4);
            Program = @"PNI";
        }
    }
}
