/*
 * Wraps a list of ProcessArgs and converts it to and from XML with XmlSerializer, either as a
 * string or through a file. WriteInFile calls Serialize and ReadFromFile calls Deserialize, so
 * both file methods share the string format. Errors are reported through return values:
 * Deserialize returns an empty instance, Serialize returns null, and the file methods return false
 * or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Processes.ProgramManager.Params
{
    [Serializable]
    public class ProgramManagerParam
    {
        #region members

        private List<ProcessArgs> processes;

        #endregion

        #region properties
        public List<ProcessArgs> Processes
        {
            get { return processes; }
            set { processes = value; }
        }

        #endregion
        public ProgramManagerParam()
        {
            // Starting with an empty, non-null list means callers can add processes straight away
            // and an empty document deserializes to zero processes rather than null.
            processes = new List<ProcessArgs>();
        }

        public static ProgramManagerParam Deserialize(string xml)
        {
            ProgramManagerParam param = null;

            // Null or empty input returns an empty instance without attempting to parse.
            if (String.IsNullOrEmpty(xml))
            {
                return new ProgramManagerParam();
            }

            try
            {
                var ser = new XmlSerializer(typeof(ProgramManagerParam));

                // The string is turned into UTF-16 bytes so the serializer can read it from a
                // stream.
                using (var memStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                {
                    param = (ProgramManagerParam)ser.Deserialize(memStream);
                    memStream.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // A parse failure is logged to the console and replaced by an empty instance, so
                // callers cannot tell bad XML from an empty list.
                param = new ProgramManagerParam();
            }

            return param;
        }

        public static string Serialize(ProgramManagerParam file)
        {
            string xml = null;
            try
            {
                var sb = new StringBuilder();

                // Output omits the XML declaration and is indented.
                var settings = new XmlWriterSettings
                {
                    Encoding = Encoding.UTF8,
                    OmitXmlDeclaration = true,
                    Indent = true
                };

                using (XmlWriter writer = XmlWriter.Create(sb, settings))
                {
                    var ns = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops XmlSerializer from
                    // adding its default xsi and xsd namespace declarations to the root element.
                    ns.Add("", "");

                    var ser = new XmlSerializer(typeof(ProgramManagerParam));
                    ser.Serialize(writer, file, ns);

                    writer.Close();
                }

                xml = sb.ToString();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                // On any serialization error the result is null, which WriteInFile treats as
                // failure.
                xml = null;
            }

            return xml;
        }

        public static bool WriteInFile(ProgramManagerParam param, string fileName)
        {
            // Any existing file is removed first so CreateNew below can succeed; errors from
            // deleting or opening happen outside the try and reach the caller.
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }

            using (var writer = new StreamWriter(File.Open(fileName, FileMode.CreateNew)))
            {
                if (writer == null)
                {
                    return false;
                }

                try
                {
                    var glbParamsContent = ProgramManagerParam.Serialize(param);

                    if (glbParamsContent != null)
                    {
                        writer.Write(glbParamsContent);
                    }
                    else
                    {
                        // A null serialization result ends with false.
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null when the file cannot be opened or read, but an empty instance when it opens
        /// and its content fails to parse, because Deserialize absorbs parse errors.
        /// </summary>
        public static ProgramManagerParam ReadFromFile(string fileName)
        {
            ProgramManagerParam globalParams;

            try
            {
                globalParams = null;

                using (var reader = new StreamReader(File.Open(fileName, FileMode.Open)))
                {
                    globalParams = Deserialize(reader.ReadToEnd());

                    reader.Close();
                }

                return globalParams;
            }
            catch
            {
                return null;
            }
        }
    }
}
