using System;
using System.Linq;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.ServerInfo
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class sentinelInfoServer
    {
        private int _majorVersion;

        private int _minorVersion;

        private int _pointId;

        private int _buildId;

        private string _locale;

        private string _vendorLicenseManagerId;

        private string _osFamily;

        private string _ipAddress;

        private string _hostName;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int majorVersion
        {
            get => this._majorVersion;
            set => this._majorVersion = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int minorVersion
        {
            get => this._minorVersion;
            set => this._minorVersion = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int pointId
        {
            get => this._pointId;
            set => this._pointId = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int buildId
        {
            get => this._buildId;
            set => this._buildId = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string locale
        {
            get => this._locale;
            set => this._locale = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string vendorLicenseManagerId
        {
            get => this._vendorLicenseManagerId;
            set => this._vendorLicenseManagerId = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string osFamily
        {
            get => this._osFamily;
            set => this._osFamily = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ipAddress
        {
            get => this._ipAddress;
            set => this._ipAddress = value;
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string hostName
        {
            get => this._hostName;
            set => this._hostName = value;
        }

        private static System.Xml.Serialization.XmlSerializer _serializer;

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((_serializer == null))
                {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(sentinelInfoServer));
                }
                return _serializer;
            }
        }

        /// <summary>
        /// Serializes current sentinelInfoServer object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            System.Xml.XmlWriterSettings settings = default;
            System.Xml.XmlWriter writer = default;
            string retVal = default;
            System.IO.StreamReader sr = null;
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();
                settings = new System.Xml.XmlWriterSettings();
                writer = System.Xml.XmlWriter.Create(ms, settings);
                Serializer.Serialize(writer, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                sr = new System.IO.StreamReader(ms);
                retVal = sr.ReadToEnd();
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
                if ((ms != null))
                {
                    ms.Dispose();
                }
            }
            return retVal;
        }

        /// <summary>
        /// Deserializes workflow markup into an sentinelInfoServer object
        /// </summary>
        /// <returns>true if this string could be deserialized; otherwise, false</returns>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output sentinelInfoServer object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        public static bool Deserialize(string input, out sentinelInfoServer obj, out System.Exception exception)
        {
            exception = default;
            obj = null;
            try
            {
                obj = sentinelInfoServer.Deserialize(input);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
            }
            return false;
        }
        
        public static bool Deserialize(string input, out sentinelInfoServer obj)
        {
            System.Exception exception = default;
            return sentinelInfoServer.Deserialize(input, out obj, out exception);
        }
        
        public static sentinelInfoServer Deserialize(string input)
        {
            System.IO.StringReader stringReader = default;
            try
            {
                stringReader = new System.IO.StringReader(input);
                return ((sentinelInfoServer)(sentinelInfoServer.Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader != null))
                {
                    stringReader.Dispose();
                }
            }
        }

        public static sentinelInfoServer Deserialize(System.IO.Stream s)
        {
            return ((sentinelInfoServer)(Serializer.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current sentinelInfoServer object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = default;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
            }
            return false;
        }

        /// <summary>
        /// Serializes current sentinelInfoServer object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally
            {
                if ((sw != null))
                {
                    sw.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out sentinelInfoServer obj, out System.Exception exception)
        {
            exception = default;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
            }
            return false;
        }
        
        public static bool LoadFromFile(string fileName, out sentinelInfoServer obj)
        {
            System.Exception exception = default;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// load an sentinelInfoServer object from an XML file
        /// </summary>
        /// <param name="fileName">Xml file name</param>
        /// <returns>sentinelInfoServer object</returns>
        public static sentinelInfoServer LoadFromFile(string fileName)
        {
            string input = default;
            sentinelInfoServer retVal = default;
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                input = sr.ReadToEnd();
                sr.Close();
                file.Close();
                retVal = Deserialize(input);
            }
            finally
            {
                if ((file != null))
                {
                    file.Dispose();
                }
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }
            return retVal;
        }
    }
}
