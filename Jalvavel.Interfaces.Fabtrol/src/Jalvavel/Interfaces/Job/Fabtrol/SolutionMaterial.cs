using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Jalvavel.Interfaces.Job.Fabtrol
{
    [XmlType(AnonymousType = true)]
    [Serializable]
    [DesignerCategory("code")]
    [GeneratedCode("System.Xml", "4.0.30319.18408")]
    public class SolutionMaterial
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MaterialType
        {
            get
            {
                return this.materialTypeField;
            }
            set
            {
                this.materialTypeField = value;
            }
        }
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MaterialSizeI
        {
            get
            {
                return this.materialSizeIField;
            }
            set
            {
                this.materialSizeIField = value;
            }
        }
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MaterialSizeM
        {
            get
            {
                return this.materialSizeMField;
            }
            set
            {
                this.materialSizeMField = value;
            }
        }
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MaterialGrade
        {
            get
            {
                return this.materialGradeField;
            }
            set
            {
                this.materialGradeField = value;
            }
        }
        [XmlElement(Form = XmlSchemaForm.Unqualified)]
        public string MaterialID
        {
            get
            {
                return this.materialIDField;
            }
            set
            {
                this.materialIDField = value;
            }
        }
        [XmlElement("Bar", Form = XmlSchemaForm.Unqualified)]
        public List<SolutionMaterialBar> BarList
        {
            get
            {
                return this.barList;
            }
            set
            {
                this.barList = value;
            }
        }
        public SolutionMaterial()
        {
            this.barList = new List<SolutionMaterialBar>();
        }
        public virtual string Serialize()
        {
            string text;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                SolutionMaterial.Serializer.Serialize(memoryStream, this);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    text = streamReader.ReadToEnd();
                }
            }
            return text;
        }
        public static bool Deserialize(string xml, out SolutionMaterial obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = SolutionMaterial.Deserialize(xml);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        public static bool Deserialize(string xml, out SolutionMaterial obj)
        {
            Exception ex = null;
            return SolutionMaterial.Deserialize(xml, out obj, out ex);
        }
        public static SolutionMaterial Deserialize(string xml)
        {
            SolutionMaterial result;
            using (StringReader stringReader = new StringReader(xml))
            {
                result = (SolutionMaterial)SolutionMaterial.Serializer.Deserialize(XmlReader.Create(stringReader));
            }
            return result;
        }
        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                this.SaveToFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        public virtual void SaveToFile(string fileName)
        {
            string text = this.Serialize();
            using (StreamWriter streamWriter = new FileInfo(fileName).CreateText())
            {
                streamWriter.WriteLine(text);
                streamWriter.Close();
            }
        }
        public static bool LoadFromFile(string fileName, out SolutionMaterial obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = SolutionMaterial.LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
        public static bool LoadFromFile(string fileName, out SolutionMaterial obj)
        {
            Exception ex = null;
            return SolutionMaterial.LoadFromFile(fileName, out obj, out ex);
        }
        public static SolutionMaterial LoadFromFile(string fileName)
        {
            SolutionMaterial result;
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                using (StreamReader streamReader = new StreamReader(fileStream))
                {
                    result = SolutionMaterial.Deserialize(streamReader.ReadToEnd());
                    streamReader.Close();
                    fileStream.Close();
                }
            }
            return result;
        }
        private static XmlSerializer Serializer
        {
            get
            {
                if (SolutionMaterial.serializer == null)
                {
                    SolutionMaterial.serializer = new XmlSerializer(typeof(SolutionMaterial));
                }
                return SolutionMaterial.serializer;
            }
        }
        private string materialTypeField;
        private string materialSizeIField;
        private string materialSizeMField;
        private string materialGradeField;
        private string materialIDField;
        private List<SolutionMaterialBar> barList;
        private static XmlSerializer serializer;
    }
}
