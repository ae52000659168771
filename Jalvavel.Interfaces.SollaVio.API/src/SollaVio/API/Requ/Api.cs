namespace Jalvavel.Interfaces.SollaVio.API.Requ
{

    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqValTruck : fsreqCommand
    {

        private string _productionControlID;

        private string _jobNumber;

        private string _truckNumber;

        private string _destinationGroup;

        private string _destination;

        private string _shippedFromFirm;

        private bool? _toBeReturned;

        private fsreqValTruckActionIfNotExist _actionIfNotExist;

        private string _trailerNumber;

        private string _carrier;

        private fsDecimalWithUOM _capacity;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string ProductionControlID
        {
            get
            {
                return this._productionControlID;
            }
            set
            {
                this._productionControlID = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string JobNumber
        {
            get
            {
                return this._jobNumber;
            }
            set
            {
                this._jobNumber = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string TruckNumber
        {
            get
            {
                return this._truckNumber;
            }
            set
            {
                this._truckNumber = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string DestinationGroup
        {
            get
            {
                return this._destinationGroup;
            }
            set
            {
                this._destinationGroup = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Destination
        {
            get
            {
                return this._destination;
            }
            set
            {
                this._destination = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string ShippedFromFirm
        {
            get
            {
                return this._shippedFromFirm;
            }
            set
            {
                this._shippedFromFirm = value;
            }
        }

        public bool ToBeReturned
        {
            get
            {
                if ((this._toBeReturned.HasValue == true))
                {
                    return this._toBeReturned.Value;
                }
                else
                {
                    return default(bool);
                }
            }
            set
            {
                this._toBeReturned = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ToBeReturnedSpecified
        {
            get
            {
                return this._toBeReturned.HasValue;
            }
            set
            {
                if ((value == false))
                {
                    this._toBeReturned = new bool?();
                }
            }
        }

        /// <remarks/>
        public fsreqValTruckActionIfNotExist ActionIfNotExist
        {
            get
            {
                return this._actionIfNotExist;
            }
            set
            {
                this._actionIfNotExist = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string TrailerNumber
        {
            get
            {
                return this._trailerNumber;
            }
            set
            {
                this._trailerNumber = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Carrier
        {
            get
            {
                return this._carrier;
            }
            set
            {
                this._carrier = value;
            }
        }

        /// <remarks/>
        public fsDecimalWithUOM Capacity
        {
            get
            {
                return this._capacity;
            }
            set
            {
                this._capacity = value;
            }
        }
        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((_serializerXml == null))
                {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqValTruck));
                }
                return _serializerXml;
            }
        }
        /// <summary>
        /// Serializes current fsreqValTruck object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            System.IO.StreamReader sr = null;
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(ms, settings);
                Serializer.Serialize(writer, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                sr = new System.IO.StreamReader(ms);
                return sr.ReadToEnd();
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

        }

        /// <summary>
        /// Deserializes workflow markup into an fsreqValTruck object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output fsreqValTruck object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string input, out fsreqValTruck obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out fsreqValTruck obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static fsreqValTruck Deserialize(string input)
        {
            System.IO.StringReader sr = null;
            try
            {
                sr = new System.IO.StringReader(input);
                return ((fsreqValTruck)(Serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }

        }

        /// <summary>
        /// Deserializes workflow markup into an fsreqValTruck object
        /// </summary>
        /// <param name="s">Stream from which to deserialize the object</param>
        /// <returns>fsreqValTruck object</returns>
        public static fsreqValTruck Deserialize(System.IO.Stream s)
        {
            return ((fsreqValTruck)(Serializer.Deserialize(s)));
        }

        /// <summary>
        /// Saves the current fsreqValTruck object to an XML file
        /// </summary>
        /// <param name="fileName">File name to save to</param>
        /// <param name="exception">Output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Saves the current fsreqValTruck object to an XML file
        /// </summary>
        /// <param name="fileName">File name to save to</param>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                sw = file.CreateText();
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
        /// <summary>
        /// Load the fsreqValTruck object from a file
        /// </summary>
        /// <param name="fileName">File name to load from</param>
        /// <param name="obj">The output fsreqValTruck object</param>
        /// <param name="exception">Exception output value, null if no exception</param>
        /// <returns>true if can load the file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out fsreqValTruck obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out fsreqValTruck obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static fsreqValTruck LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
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

        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqValStation : fsreqCommand
    {

        private string _station;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
        public string Station
        {
            get
            {
                return this._station;
            }
            set
            {
                this._station = value;
            }
        }
        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((_serializerXml == null))
                {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqValStation));
                }
                return _serializerXml;
            }
        }
        /// <summary>
        /// Serializes current fsreqValStation object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize()
        {
            System.IO.StreamReader sr = null;
            System.IO.MemoryStream ms = null;
            try
            {
                ms = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(ms, settings);
                Serializer.Serialize(writer, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                sr = new System.IO.StreamReader(ms);
                return sr.ReadToEnd();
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

        }

        /// <summary>
        /// Deserializes workflow markup into an fsreqValStation object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output fsreqValStation object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string input, out fsreqValStation obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out fsreqValStation obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static fsreqValStation Deserialize(string input)
        {
            System.IO.StringReader sr = null;
            try
            {
                sr = new System.IO.StringReader(input);
                return ((fsreqValStation)(Serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally
            {
                if ((sr != null))
                {
                    sr.Dispose();
                }
            }

        }

        /// <summary>
        /// Deserializes workflow markup into an fsreqValStation object
        /// </summary>
        /// <param name="s">Stream from which to deserialize the object</param>
        /// <returns>fsreqValStation object</returns>
        public static fsreqValStation Deserialize(System.IO.Stream s)
        {
            return ((fsreqValStation)(Serializer.Deserialize(s)));
        }

        /// <summary>
        /// Saves the current fsreqValStation object to an XML file
        /// </summary>
        /// <param name="fileName">File name to save to</param>
        /// <param name="exception">Output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Saves the current fsreqValStation object to an XML file
        /// </summary>
        /// <param name="fileName">File name to save to</param>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter sw = null;
            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                sw = file.CreateText();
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
        /// <summary>
        /// Load the fsreqValStation object from a file
        /// </summary>
        /// <param name="fileName">File name to load from</param>
        /// <param name="obj">The output fsreqValStation object</param>
        /// <param name="exception">Exception output value, null if no exception</param>
        /// <returns>true if can load the file; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out fsreqValStation obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out fsreqValStation obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static fsreqValStation LoadFromFile(string fileName)
        {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try
            {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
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

        }
    }
}
