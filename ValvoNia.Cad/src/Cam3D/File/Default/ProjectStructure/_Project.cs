/*
 * Carries the descriptive data of one project for XML storage: identifiers, names, start and end
 * dates, free-text fields, an origin and an execution class from ValvoNia.Base.Enums, and a list
 * of _ProjectAddress entries. Id, Name and ContractId are written as attributes of the project
 * element and every other property as a child element. Addresses is wrapped in a ProjectAddresses
 * element holding one ProjectAddress element per entry. The constructor's defaults are what any
 * property missing from the read XML keeps.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    [System.Serializable]
    public class _Project
    {
        int id;
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        string name;
        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        string sourceName;
        [XmlElement("SourceName")]
        public string SourceName
        {
            get { return sourceName; }
            set { sourceName = value; }
        }

        /// <summary>
        /// ContractId is an XML attribute while CustomerId just below is an element. Moving either
        /// between the two changes the file layout, and files already written in the current layout
        /// would then no longer map onto these properties.
        /// </summary>
        int contractId;
        [XmlAttribute("contractId")]
        public int ContractId
        {
            get { return contractId; }
            set { contractId = value; }
        }

        int customerId;
        [XmlElement("CustomerId")]
        public int CustomerId
        {
            get { return customerId; }
            set { customerId = value; }
        }

        string description;
        [XmlElement("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// DateTime is a value type, so XmlSerializer writes StartDate and EndDate even when they
        /// were never set. The constructor leaves both at DateTime.MinValue, and that is how an
        /// unset date reads back.
        /// </summary>
        DateTime startDate;
        [XmlElement("StartDate")]
        public DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        DateTime endDate;
        [XmlElement("EndDate")]
        public DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; }
        }

        string manager;
        [XmlElement("Manager")]
        public string Manager
        {
            get { return manager; }
            set { manager = value; }
        }

        string obj;
        [XmlElement("Obj")]
        public string Obj
        {
            get { return obj; }
            set { obj = value; }
        }

        string comment1;
        [XmlElement("Comment1")]
        public string Comment1
        {
            get { return comment1; }
            set { comment1 = value; }
        }

        string comment2;
        [XmlElement("Comment2")]
        public string Comment2
        {
            get { return comment2; }
            set { comment2 = value; }
        }

        string comment3;
        [XmlElement("Comment3")]
        public string Comment3
        {
            get { return comment3; }
            set { comment3 = value; }
        }


        /// <summary>
        /// Starts at ProjectOrigin.Unknown. XmlSerializer writes enum values by member name, so
        /// renaming a member changes the text stored in files.
        /// </summary>
        ProjectOrigin origin;
        [XmlElement("Origin")]
        public ProjectOrigin Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        List<_ProjectAddress> addresses;
        [XmlArray("ProjectAddresses")]
        [XmlArrayItem("ProjectAddress")]
        public List<_ProjectAddress> Addresses
        {
            get { return addresses; }
            set { addresses = value; }
        }

        /// <summary>
        /// The constructor never sets this field, so a new project holds the enum's zero value, and
        /// that value is what gets serialized.
        /// </summary>
        ExecutionClass executionClass;
        [XmlElement("ExecutionClass")]
        public ExecutionClass ExecutionClass
        {
            get { return executionClass; }
            set { executionClass = value; }
        }

        /// <summary>
        /// Strings start empty, so each element is written even when unused. The ids start at -1,
        /// and addresses starts as an empty list that deserialization appends to.
        /// </summary>
        public _Project()
        {
            this.id = -1;
            this.name = string.Empty;
            this.sourceName = string.Empty;
            this.description = string.Empty;
            this.contractId = -1;
            this.customerId = -1;
            this.obj = string.Empty;
            this.startDate = DateTime.MinValue;
            this.endDate = DateTime.MinValue;
            this.manager = string.Empty;
            this.comment1 = string.Empty;
            this.comment2 = string.Empty;
            this.comment3 = string.Empty;
            this.origin = ProjectOrigin.Unknown;

            this.addresses = new List<_ProjectAddress>();
        }
    }
}
