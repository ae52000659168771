/*
 * Holds one drawing record for XML serialization, with Id, Name and ProjectId as attributes and
 * the rest as elements. Each property stores its value as given with no checks. The constructor
 * fixes the defaults for anything never assigned or absent from the input, including Quantity 1
 * and a DeliveryDate of DateTime.MinValue. ExecutionClass keeps its type's default.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using System;
    using System.Xml.Serialization;
    [Serializable()]
    public class _Drawing
    {
        #region Private
        private int id;
        private string name;
        private string description;
        private int quantity;
        /// <summary>
        /// An int id with no link checked here, and it starts at -1 like Id.
        /// </summary>
        private int projectId;
        /// <summary>
        /// DateTime is a value type, so XmlSerializer always writes this element. An unset value
        /// comes out as DateTime.MinValue, which a reader cannot tell apart from a date
        /// deliberately set to that value.
        /// </summary>
        private DateTime deliveryDate;
        private string comment1;
        private string comment2;
        private string comment3;
        /// <summary>
        /// Designer is a free-text string, empty by default, with no format enforced.
        /// </summary>
        private string designer;
        /// <summary>
        /// The constructor does not set this, so it holds the ExecutionClass type's default until
        /// assigned.
        /// </summary>
        private ExecutionClass executionClass;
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
        /// <summary>
        /// Database Project ID
        /// </summary>
        [XmlAttribute("projectId")]
        public int ProjectId
        {
            get
            {
                return projectId;
            }
            set
            {
                projectId = value;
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
        [XmlElement("Quantity")]
        public int Quantity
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

        [XmlElement("DeliveryDate")]
        public DateTime DeliveryDate
        {
            get
            {
                return deliveryDate;
            }
            set
            {
                deliveryDate = value;
            }
        }
        [XmlElement("Designer")]
        public string Designer
        {
            get
            {
                return designer;
            }
            set
            {
                designer = value;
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
        [XmlElement("ExecutionClass")]
        public ExecutionClass ExecutionClass
        {
            get { return executionClass; }
            set { executionClass = value; }
        }

        #endregion
        
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor, and it runs before the
        /// input's values are assigned.
        /// </summary>
        public _Drawing()
        {
            id = -1;
            name = string.Empty;
            description = string.Empty;
            // Quantity defaults to 1, as in _AssemblyDrawing, so an absent Quantity element counts
            // as one drawing.
            quantity = 1;
            projectId = -1;
            deliveryDate = DateTime.MinValue;
            comment1 = string.Empty;
            comment2 = string.Empty;
            comment3 = string.Empty;
            designer = string.Empty;
        }
    }
}
