/*
 * Converts a Param, which holds a polymorphic list of workshop display items, to and from an XML
 * string. Serialize writes through an XmlTextWriter into a memory buffer as UTF-16 and decodes
 * those bytes back into a string. Deserialize reverses this by encoding the string to UTF-16 bytes
 * before reading it. The XmlArrayItem attributes map each concrete item type to its element name
 * under "Items", so both directions depend on that same mapping. Errors give a null result:
 * Serialize logs them to the console and Deserialize shows an error box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    [Serializable]
    public class Param
    {
        private List<WorkshopObject> bus;

        [XmlArray("Items")]
        [XmlArrayItem("Widget", typeof(WorkshopGadget))]
        [XmlArrayItem("ProjectViewer", typeof(WorkshopProject3D))]
        [XmlArrayItem("Document", typeof(WorkshopDocument))]
        [XmlArrayItem("Balance", typeof(WorkshopBalance))]
        public List<WorkshopObject> List
        {
            get { return bus; }
            set { bus = value; }
        }

        public static string Serialize(Param param)
        {
            string result = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Param));

                // The string is decoded with the same UTF-16 encoding handed to the writer, and
                // Deserialize encodes with it again, so the bytes round-trip.
                UnicodeEncoding unicoding = new UnicodeEncoding();
                using (MemoryStream memory = new MemoryStream())
                {
                    using (XmlTextWriter writer = new XmlTextWriter(memory, Encoding.Unicode))
                    {
                        serializer.Serialize(writer, param);
                        result = unicoding.GetString(memory.ToArray());
                        writer.Close();
                    }
                    memory.Close();
                }
            }
            catch (Exception exp)
            {
                Console.WriteLine(exp);
                result = null;
            }

            return result;
        }

        public static Param Deserialize(string xml)
        {
            Param result = null;

            // A null or empty string returns null without any message.
            if (!string.IsNullOrEmpty(xml))
            {
                try
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Param));
                    UnicodeEncoding unicoding = new UnicodeEncoding();

                    using (MemoryStream memory = new MemoryStream(unicoding.GetBytes(xml)))
                    {
                        result = (Param)serializer.Deserialize(memory);
                        memory.Close();
                    }
                }
                catch (Exception e)
                {
                    // The user sees the exception text, and the method still returns null.
                    MessageBox.Show(e.Message, lm.iwe(477367), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            return result;
        }
    }
}
