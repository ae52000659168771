/*
 * Abstract base for the typed entries in Head; each entry carries a NAME and a VALUE attribute,
 * and the value stays text whatever the subclass.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    
    /// <summary>
    /// XmlInclude registers the three subclasses so the serializer accepts them where this base
    /// type is declared.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(KeyIntValue))]
    [XmlInclude(typeof(KeyStringValue))]
    [XmlInclude(typeof(KeyDoubleValue))]
    public abstract class KeyValuePair
    {

        private string name;
        private string value;

        [XmlAttribute("NAME")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute("VALUE")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }

}
