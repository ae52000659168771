using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.File {
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace = "http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    [System.Xml.Serialization.XmlRootAttribute("SollaVioWorkOrder", Namespace = "http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd", IsNullable = false)]
    public class fsSollaVioWorkOrder {
        
        private string sourceApplicationField;
        
        private string sourceApplicationVersionField;
        
        private string sollaVioWorkOrderVersionField;
        
        private string creationDateTimeField;
        
        private string workOrderIDField;
        
        private string dateRequiredField;
        
        private string workOrderDescriptionField;
        
        private System.Collections.Generic.List<fsWorkOrderPart> workOrderPartsField;
        
        private System.Collections.Generic.List<fsPartCNCData> workOrderCNCDataField;
        
        private System.Collections.Generic.List<fsInventoryItem> availableInventoryField;
        
        public fsSollaVioWorkOrder() {
            this.availableInventoryField = new System.Collections.Generic.List<fsInventoryItem>();
            this.workOrderCNCDataField = new System.Collections.Generic.List<fsPartCNCData>();
            this.workOrderPartsField = new System.Collections.Generic.List<fsWorkOrderPart>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SourceApplication {
            get {
                return this.sourceApplicationField;
            }
            set {
                this.sourceApplicationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SourceApplicationVersion {
            get {
                return this.sourceApplicationVersionField;
            }
            set {
                this.sourceApplicationVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SollaVioWorkOrderVersion {
            get {
                return this.sollaVioWorkOrderVersionField;
            }
            set {
                this.sollaVioWorkOrderVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CreationDateTime {
            get {
                return this.creationDateTimeField;
            }
            set {
                this.creationDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string WorkOrderID {
            get {
                return this.workOrderIDField;
            }
            set {
                this.workOrderIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string DateRequired {
            get {
                return this.dateRequiredField;
            }
            set {
                this.dateRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string WorkOrderDescription {
            get {
                return this.workOrderDescriptionField;
            }
            set {
                this.workOrderDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("WorkOrderPart", IsNullable=false)]
        public System.Collections.Generic.List<fsWorkOrderPart> WorkOrderParts {
            get {
                return this.workOrderPartsField;
            }
            set {
                this.workOrderPartsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("PartCNCData", IsNullable=false)]
        public System.Collections.Generic.List<fsPartCNCData> WorkOrderCNCData {
            get {
                return this.workOrderCNCDataField;
            }
            set {
                this.workOrderCNCDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("InventoryItem", IsNullable=false)]
        public System.Collections.Generic.List<fsInventoryItem> AvailableInventory {
            get {
                return this.availableInventoryField;
            }
            set {
                this.availableInventoryField = value;
            }
        }


        static System.Xml.Serialization.XmlSerializer serializer;
        static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                    serializer = new(typeof(fsSollaVioWorkOrder));
                return serializer;
            }
        }

        public virtual string Serialize()
        {
            string result;
            System.IO.StreamReader streamReader = null;
            System.IO.MemoryStream memoryStream = null;

            try
            {
                memoryStream = new System.IO.MemoryStream();
                Serializer.Serialize((System.IO.Stream)memoryStream, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader = new System.IO.StreamReader(memoryStream);
                result = streamReader.ReadToEnd();
            }
            finally
            {
                if (streamReader != null)
                {
                    streamReader.Dispose();
                }
                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
            return result;
        }

        public static bool Deserialize(string xml, out fsSollaVioWorkOrder obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                 obj = Deserialize(xml);
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
        public static bool Deserialize(string xml, out fsSollaVioWorkOrder obj)
        { 
            Exception exception = null;

            return Deserialize(xml, out obj, out exception);
            
        }
        /// <summary>
        /// Deserializes XML into a work order
        /// </summary>
        /// <returns>the deserialized work order</returns>
        public static fsSollaVioWorkOrder Deserialize(string xml)
        {
            System.IO.StringReader stringReader = null;

            try
            {
                stringReader = new System.IO.StringReader(xml);
                return ((fsSollaVioWorkOrder)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                }
            }
        }

        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try { SaveToFile(fileName); return true; }
            catch (Exception e) { exception = e; return false; }
        }

        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter streamWriter = null;

            try
            {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                streamWriter = xmlFile.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out fsSollaVioWorkOrder obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try { obj = LoadFromFile(fileName); return true; }
            catch (Exception e) { exception = e; return false; }
        }
        public static bool LoadFromFile(string fileName, out fsSollaVioWorkOrder obj)
        {
            Exception exception = null;

            return LoadFromFile(fileName, out obj, out exception);

        }
        public static fsSollaVioWorkOrder LoadFromFile(string fileName)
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
                if (file != null)
                {
                    file.Dispose();
                }
                if (sr != null)
                {
                    sr.Dispose();
                }
            }
        }

        public bool IsImporWithoutDSTV => WorkOrderCNCData.Count == 0 && WorkOrderParts.Count > 0;
    }
}
