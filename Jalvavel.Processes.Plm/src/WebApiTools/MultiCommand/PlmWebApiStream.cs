using System;
using Jalvavel.Pni.Serialization;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace Jalvavel.Processes.Plm.WebApiTools.MultiCommand
{
    /// <summary>
    /// This is the WebApi MultiCommand interface class, exchanged via xml.
    /// All programs have to construct their own WebApi. They
    /// could use the static methods in <see cref="WaMultiCommandCaller"/>.
    /// To give an example of how one can use the MultiCommand API just take a look at <see cref="WaMultiCommandCaller"/>.
    /// </summary>
    [Serializable]
    [XmlRoot("PlmWebApi", IsNullable = false)]
    public class PlmWebApiStream
    {
        /// <summary>
        /// The major version
        /// </summary>
        public const int MajorVersion = 1;
        /// <summary>
        /// The minor version
        /// </summary>
        public const int MinorVersion = 0;

        /// <summary>
        /// Represents the error status of the network call.
        /// </summary>
        public enum ErrorStatusType
        {
            Undefined, // undefined as start
            Processing, // server side
            Ok, // returns at the end correct
            Error // returns at the end with error
        };

        [XmlElement("TimeStamp")]
        public DateTime Timestamp { get; set; }
        [XmlElement("Version")]
        public string Version { get; set; }
        [XmlElement("ProgramVersion")]
        public string ProgramVersion { get; set; }
        [XmlElement("Command")]
        public string Command { get; set; }
        [XmlElement("ErrorStatus")]
        public ErrorStatusType ErrorStatus { get; set; }
        [XmlElement("ErrorStatusDescription")]
        public string ErrorStatusDescription { get; set; }

        [XmlArray("InputParams")]
        [XmlArrayItem("Param")]
        public List<PlmWebApiParam> InputParams { get; set; }
        [XmlArray("OutputResults")]
        [XmlArrayItem("Param")]
        public List<PlmWebApiParam> OutputResults { get; set; }

        /// <summary>
        /// The default ctor.
        /// </summary>
        public PlmWebApiStream()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

            // Local time of construction; a deserialized stream replaces it with the value read
            // from the XML.
            Timestamp = DateTime.Now;
            // ToString(2) keeps only major and minor, so this is always "1.0" with the current
            // constants.
            Version = new System.Version(MajorVersion, MinorVersion).ToString(2);
            // Four fields of the executing assembly version, so it follows the build of this
            // library and not the calling program.
            ProgramVersion = assembly.GetName().Version.ToString(4);

            // Empty rather than null so a new stream always carries an ErrorStatusDescription
            // value.
            ErrorStatusDescription = "";
            ErrorStatus = ErrorStatusType.Undefined;

            // Both lists start empty and non-null, so Find and Add work without null checks on a
            // fresh instance.
            InputParams = new List<PlmWebApiParam>();
            OutputResults = new List<PlmWebApiParam>();
        }

        /// <summary>
        /// Memory constructor for outut parameters. Only needed if someone has problems
        /// with the local static variable passthru while doing network access
        /// </summary>
        /// <param name="numOfParam"></param>
        public void SetInitialOutParam(int numOfParam)
        {
            // Zero or negative counts leave OutputResults untouched, including any entries it
            // already holds.
            if ((numOfParam <= 0) || (OutputResults == null))
                return;

            // Any existing results are discarded before the placeholders are added, so the list
            // ends with exactly numOfParam entries.
            OutputResults.Clear();

            for (int i = 0; i < numOfParam; i++)
            {
                PlmWebApiParam outParam = new PlmWebApiParam();
                OutputResults.Add(outParam);
            }
        }

        /// <summary>
        /// Check if a specific input paramter exist.
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="paramToCheck"></param>
        /// <returns></returns>
        public PlmWebApiParam HasInputParam(string strName, PlmWebApiParam.ParamType paramToCheck = PlmWebApiParam.ParamType.Undefined)
        {
            PlmWebApiParam retVal = null;

            // A null or empty name returns null without searching.
            if (!String.IsNullOrEmpty(strName))
            {
                // The name is trimmed but the stored names are not, so a stored name with spaces
                // never matches.
                strName = strName.Trim();
                // Case-insensitive match; with duplicate names only the first entry in list order
                // is found.
                retVal = InputParams.Find(x => String.Compare(strName, x.Name, true) == 0);
                if(retVal != null)
                {
                    // Undefined means any type is accepted; otherwise a name match with a
                    // different type counts as not found.
                    if ((paramToCheck != PlmWebApiParam.ParamType.Undefined) && (retVal.Type != paramToCheck))
                        return null;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Check if a specific output parameter exist.
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="paramToCheck"></param>
        /// <returns></returns>
        public PlmWebApiParam HasOutputParam(string strName, PlmWebApiParam.ParamType paramToCheck = PlmWebApiParam.ParamType.Undefined)
        {
            PlmWebApiParam retVal = null;

            if (!String.IsNullOrEmpty(strName))
            {
                // Same lookup rules as HasInputParam, applied to OutputResults.
                strName = strName.Trim();
                retVal = OutputResults.Find(x => String.Compare(strName, x.Name, true) == 0);
                if (retVal != null)
                {
                    if ((paramToCheck != PlmWebApiParam.ParamType.Undefined) && (retVal.Type != paramToCheck))
                        return null;
                }
            }

            return retVal;
        }
    }

    /// <summary>
    /// Helping class to serailize and deserialize <see cref="PlmWebApiStream" /> xml objects.
    /// </summary>
    public class PlmWebApiStreamSerializer
    {
        /// <summary>
        /// Serialize the xml object.
        /// </summary>
        /// <param name="inpData"></param>
        /// <returns></returns>
        public string Serialize(PlmWebApiStream inpData)
        {
            // The message names "inputdata" while the parameter is inpData.
            if (inpData == null)
                throw new ArgumentNullException("inputdata");

            Utf8StringWriter sw = null;

            try
            {
                // Serializing through a StringWriter whose Encoding reports UTF-8 makes the XML
                // declaration say utf-8 instead of utf-16.
                XmlSerializer serializer = new XmlSerializer(typeof(PlmWebApiStream));
                sw = new Utf8StringWriter();
                serializer.Serialize(sw, inpData);

                return sw.ToString();
            }
            catch
            {
                // Any serialization failure is swallowed and turned into an empty string, so
                // callers must test for empty output.
                return "";
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
        }

        /// <summary>
        /// Deseralize the xml object.
        /// </summary>
        /// <param name="inpData"></param>
        /// <returns></returns>
        public PlmWebApiStream Deserialize(string inpData)
        {
            PlmWebApiStream retObj = null;
            XmlSerializer serializer = null;
            StringReader sr = null;
            XmlReader xmlReader = null;

            try
            {
                serializer = new XmlSerializer(typeof(PlmWebApiStream));
                sr = new StringReader(inpData);

                // The namespace-ignoring reader lets XML with a namespace on the root still match
                // the unqualified PlmWebApi root.
                xmlReader = new Jalvavel.Pni.Serialization.NamespaceIgnorantXmlTextReader(sr);

                retObj = serializer.Deserialize(xmlReader) as PlmWebApiStream;
            }
            catch
            {
                // Malformed XML, a wrong root or a null input all end up here and give null
                // instead of an exception.
                return null;
            }
            finally
            {
                if (serializer != null)
                    serializer = null;

                if (xmlReader != null)
                {
                    xmlReader.Close();
                    xmlReader = null;
                }

                if (sr != null)
                {
                    sr.Close();
                    sr = null;
                }
            }

            return retObj;
        }
    }

    /// <summary>
    /// StringWriter reports UTF-16 by default; overriding Encoding only changes the declared
    /// encoding, the text stays a .NET string.
    /// </summary>
    internal class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
