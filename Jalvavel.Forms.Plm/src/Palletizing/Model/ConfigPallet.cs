/*
 * Builds one pallet definition from XML. The current element's id attribute becomes the pallet Id,
 * and child elements up to the closing configpallet tag fill the name and the dimension and load
 * limits. Element names match in any case. Empty texts and unknown elements are skipped, and a
 * repeated element overwrites the earlier value.
 */
using System;
using System.Xml;

namespace Jalvavel.Forms.Plm.Palletizing.Model
{
    public class ConfigPallet : ConfigBaseItem
    {
        public double Length { get; private set; }
        public double Width { get; private set; }
        public double Height { get; private set; }
        public double MaxLoad { get; private set; }
        public double MaxHeight { get; private set; }


        public ConfigPallet(string id)
            :base(id)
        {
          
        }

        public static ConfigPallet Load(XmlReader reader)
        {
            string text = null;
            ConfigPallet pallet = null;
            string idAttribute = GetIdAttribute(reader);
            if (!string.IsNullOrEmpty(idAttribute))
            {
                pallet = new ConfigPallet(idAttribute);
            }
            // Without an id, pallet stays null, so the loop exits after one Read and returns null,
            // which LoadPallet treats as failure.
            while ((reader.Read() && pallet != null) != false)
            {
                
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string element = GetElement(reader, out text);
                    if (!string.IsNullOrEmpty(element) && !string.IsNullOrEmpty(text))
                    {

                        switch (element.ToLowerInvariant())
                        {
                            case "name":
                                pallet.Name = text;
                                break;
                            case "length":
                                double length;
                                // TryParse uses the current culture, so text whose decimal
                                // separator differs from that culture fails to parse. The continue
                                // then moves to the next node and leaves the property at its
                                // default of 0; the other numeric cases behave the same way.
                                if (!double.TryParse(text, out length))
                                {
                                    continue;
                                }
                                pallet.Length = length;
                                break;
                            case "width":
                                double width;
                                if (!double.TryParse(text, out width))
                                {
                                    continue;
                                }
                                pallet.Width = width;
                                break;
                            case "height":
                                double height;
                                if (!double.TryParse(text, out height))
                                {
                                    continue;
                                }
                                pallet.Height = height;
                                break;
                            case "maxload":
                                double load;
                                if (!double.TryParse(text, out load))
                                {
                                    continue;
                                }
                                pallet.MaxLoad = load;
                                break;
                            case "maxheight":
                                double maxHeight;
                                if (!double.TryParse(text, out maxHeight))
                                {
                                    continue;
                                }
                                pallet.MaxHeight = maxHeight;
                                break;
                            default:
                                break;
                        }
                    }
                }
                else if (reader.NodeType == XmlNodeType.EndElement)
                {
                    if (reader.Name.ToLowerInvariant() == "configpallet")
                    {
                        break;
                    }
                }                
            }

            return pallet;
        }
    }
}
