using System;
using System.Xml;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaDataParamView.Model
{
    /// <summary>
    /// Class representing a parameter
    /// </summary>
    [Serializable, XmlRoot("Parameter")]
    public class Parameter
    {
        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("Category")]
        public string Category { get; set; }

        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("Type")]
        public ElementType Type { get; set; }

        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("Order")]
        public int Order { get; set; }

        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("Value")]
        public string Value { get; set; }

        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("Parent")]
        public string Parent { get; set; }

        /// <summary>
        /// Get/set value
        /// </summary>
        [XmlElement("ParentValue")]
        public string ParentValue { get; set; }

        /// <summary>
        /// .ctor
        /// </summary>
        public Parameter()
        {

        }
    }
}
