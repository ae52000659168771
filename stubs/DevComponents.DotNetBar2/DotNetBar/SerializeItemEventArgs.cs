// Stand-in for DevComponents.DotNetBar.SerializeItemEventArgs of the DevComponents DotNetBar control library
// (not served by any registry): the item being written into the manager's definition, and its XML element.
using System;
using System.Xml;

namespace DevComponents.DotNetBar
{
    public class SerializeItemEventArgs : EventArgs
    {
        public SerializeItemEventArgs(BaseItem item, XmlElement itemXmlElement)
        {
            Item = item;
            ItemXmlElement = itemXmlElement;
        }

        /// <summary>The item being written.</summary>
        public BaseItem Item { get; }

        /// <summary>The element that holds the item in the definition; a handler may add to it.</summary>
        public XmlElement ItemXmlElement { get; }
    }
}
