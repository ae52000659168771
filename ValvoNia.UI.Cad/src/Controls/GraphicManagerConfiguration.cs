/*
 * Describes one manager entry in the XML configuration: its ManagerType, written as a type
 * attribute, and an optional Layout child kept as an unparsed XmlElement.
 */
using System.Runtime;
using System;
using System.Xml;
using System.Xml.Serialization;


namespace ValvoNia.UI.Cad.Controls
{
    [XmlRoot("ManagerConfiguration", IsNullable = false)]
    public class GraphicManagerConfiguration
    {
        #region instance variables
        private ManagerType _type;
        private XmlElement _layout;
        #endregion

        #region Instance properties
        [XmlAttribute("type")]
        public ManagerType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        [XmlElement("Layout")]
        public XmlElement Layout
        {
            get
            {
                return _layout;
            }

            set
            {
                _layout = value;
            }
        }
        #endregion

        #region Constructors
        public GraphicManagerConfiguration()
        {
            // The serializer builds objects through this constructor, so an entry without a type
            // attribute or Layout child deserializes as Unknown with a null layout.
            _type = ManagerType.Unknown;
            _layout = null;
        }
        #endregion
    }
}
