/*
 * Converts lists of macro parameters to and from UTF-16 XML strings. FromList wraps raw strings
 * into MacroParameter objects. Serialize writes a MacroParameters root that holds one Parameter
 * element per item, and Deserialize reads such a string back. Both conversion methods log any
 * exception and return null instead of throwing.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Macro.Model
{
    [Serializable]
    [XmlRoot("MacroParameters")]
    public class MacroParametersConfiguration
    {
        /// <summary>
        /// Each item becomes a Parameter element inside a Parameters element, and its text is
        /// carried in a Value attribute.
        /// </summary>
        [XmlArray("Parameters")]
        [XmlArrayItem("Parameter")]
        public List<MacroParameter> List { get; set; }

        public static string Serialize(MacroParametersConfiguration macroParametersConfiguration)
        {
            string xmlString = null;
            try
            {
                var serializer = new XmlSerializer(typeof(MacroParametersConfiguration));

                // The bytes are decoded with the same UTF-16 little-endian encoding the writer
                // uses, so the returned string has the form Deserialize expects.
                var encoding = new UnicodeEncoding();
                using (var memoryStream = new MemoryStream())
                {
                    using (var writer = new XmlTextWriter(memoryStream, Encoding.Unicode))
                    {
                        serializer.Serialize(writer, macroParametersConfiguration);
                        xmlString = encoding.GetString(memoryStream.ToArray());
                        writer.Close();
                    }
                    memoryStream.Close();
                }
            }
            catch (Exception ex)
            {
                string _fileAppPath = "Sp.Processes.Plm : SerializePrintMacroConfiguration";

                Log.WriteLog(Core.Base.Enums.LogEventType.Error, _fileAppPath + " : MacroParameterHelper.Serialize Exception :" + ex.Message, "printconfiguration error", macroParametersConfiguration.ToString());
            }

            return xmlString;
        }
        

        public static MacroParametersConfiguration Deserialize(string xml)
        {
            MacroParametersConfiguration macroParametersConfiguration = null;

            // Null or empty input skips parsing and returns null, as any parse failure does, so
            // callers cannot tell the two cases apart.
            if (!String.IsNullOrEmpty(xml))
            {
                try
                {
                    var serializer = new XmlSerializer(typeof(MacroParametersConfiguration));

                    var encoding = new UnicodeEncoding();
                    // The string is encoded back into UTF-16 bytes, matching Serialize, before the
                    // serializer reads it from the stream.
                    using (var memoryStream = new MemoryStream(encoding.GetBytes(xml)))
                    {
                        var writer = new XmlTextWriter(memoryStream, Encoding.Unicode);
                        macroParametersConfiguration = (MacroParametersConfiguration)serializer.Deserialize(memoryStream);
                        memoryStream.Close();
                    }
                }
                catch (Exception ex)
                {
                    string _fileAppPath = "Sp.Processes.Plm : Deserialize";

                    Log.WriteLog(Core.Base.Enums.LogEventType.Error, _fileAppPath + " : macroParametersConfiguration Deserialize Exception :" + ex.Message, "macroparameter error", xml);
                }
            }
            

            return macroParametersConfiguration;
        }

        public static MacroParametersConfiguration FromList(List<String> macroParamList)
        {
            MacroParametersConfiguration macroParametersConfiguration = new MacroParametersConfiguration();
            List<MacroParameter> newParamList = new List<MacroParameter>();
            // A null list leaves List null, while an empty list gives an empty List; each string
            // becomes one MacroParameter, kept in the same order.
            if (macroParamList != null)
            {
                foreach (var rawParam in macroParamList)
                {
                    var macroParameter = new MacroParameter(rawParam);

                    newParamList.Add(macroParameter);
                }
                macroParametersConfiguration.List = newParamList;
            }            

            return macroParametersConfiguration;
        }
    }

    [Serializable]
    public class MacroParameter
    {
        [XmlAttribute]
        public string Value { get; set; }
        

        public MacroParameter(string rawValue)
        {
            Value = rawValue;
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances during
        /// deserialization.
        /// </summary>
        public MacroParameter()
        {}
    };

}
