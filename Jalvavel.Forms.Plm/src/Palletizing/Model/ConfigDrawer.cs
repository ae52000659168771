/*
 * Builds one slot-to-pallet relation from XML. The new ConfigDrawer takes its Id from the current
 * element's id attribute. It then reads child elements up to the closing configslotpalletrelation
 * tag and keeps only the idpallet value. IdSlot is not read here; ConfigLayout fills it in later
 * by matching slots to this Id.
 */
using System;
using System.Xml;

namespace Jalvavel.Forms.Plm.Palletizing.Model
{
    public class ConfigDrawer : ConfigBaseItem
    {
        public string IdSlot { get; set; }
        public string IdPallet { get; private set; }

        public ConfigDrawer(string id)
            : base(id)
        {

        }

        public static ConfigDrawer Load(XmlReader reader)
        {
            string text = null;
            ConfigDrawer configDrawer = null;
            string idAttribute = GetIdAttribute(reader);
            if (!string.IsNullOrEmpty(idAttribute))
            {
                configDrawer = new ConfigDrawer(idAttribute);
            }
            // Read is called before the null test. With no id attribute, the reader still moves
            // one node and null is returned, which makes LoadRelation fail the whole load.
            while ((reader.Read() && configDrawer != null) != false)
            {

                if (reader.NodeType == XmlNodeType.Element)
                {
                    string element = GetElement(reader, out text);
                    if (!string.IsNullOrEmpty(element) && !string.IsNullOrEmpty(text))
                    {
                        if (element.ToLowerInvariant() == "idpallet")
                        {
                            // The value is stored upper-cased, and a later idpallet element
                            // replaces an earlier one.
                            configDrawer.IdPallet = text.ToUpper();
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name.ToLowerInvariant() == "configslotpalletrelation")
                    {
                        break;
                    }
                }
            }

            return configDrawer;
        }
    }
}
