using System;
using System.Linq;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.LockcodeInfo
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class sentinelInfo
    {
        private sentinelInfoLockCode _lockCode;

        private static System.Xml.Serialization.XmlSerializer _serializer;

        public sentinelInfo()
        {
            this._lockCode = new sentinelInfoLockCode();
        }

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public sentinelInfoLockCode lockCode
        {
            get => this._lockCode;
            set => this._lockCode = value;
        }

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((_serializer == null))
                {
                    _serializer = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(sentinelInfo));
                }
                return _serializer;
            }
        }
        
        /// <summary>
        /// Serializes current sentinelInfo object into an XML document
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
        /// Deserializes workflow markup into an sentinelInfo object
        /// </summary>
        /// <returns>true if this string could be deserialized; otherwise, false</returns>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output sentinelInfo object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        public static bool Deserialize(string input, out sentinelInfo obj, out System.Exception exception)
        {
            exception = default;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
            }
            return false;
        }

        public static bool Deserialize(string input, out sentinelInfo obj)
        {
            System.Exception exception = default;
            return Deserialize(input, out obj, out exception);
        }

        /// <summary>
        /// Deserializes workflow markup into an sentinelInfo object
        /// </summary>
        /// <returns>sentinelInfo object</returns>
        /// <param name="input">string workflow markup to deserialize</param>
        public static sentinelInfo Deserialize(string input)
        {
            System.IO.StringReader stringReader = default;
            try
            {
                stringReader = new System.IO.StringReader(input);
                return ((sentinelInfo)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader != null))
                {
                    stringReader.Dispose();
                }
            }
        }

        public static sentinelInfo Deserialize(System.IO.Stream s)
        {
            return ((sentinelInfo)(Serializer.Deserialize(s)));
        }

        /// <summary>
        /// Serializes current sentinelInfo object into file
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

        public static bool LoadFromFile(string fileName, out sentinelInfo obj, out System.Exception exception)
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

        public static bool LoadFromFile(string fileName, out sentinelInfo obj)
        {
            System.Exception exception = default;
            return LoadFromFile(fileName, out obj, out exception);
        }

        /// <summary>
        /// load an sentinelInfo object from an XML file
        /// </summary>
        /// <param name="fileName">Xml file name</param>
        /// <returns>sentinelInfo object</returns>
        public static sentinelInfo LoadFromFile(string fileName)
        {
            string xml = default;
            sentinelInfo retVal = default;
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                xml = sr.ReadToEnd();
                sr.Close();
                file.Close();
                retVal = Deserialize(xml);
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
