/*
 * Top-level XML wrapper that holds a source string, a creation date and one Model element, with a
 * constructor that stamps defaults before XmlSerializer reads any content.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Sds2.Objects
{
    [Serializable()]
    [XmlRoot("SDS2ModelData")]
    public class SDS2ModelData
    { 
        private string _source;
        [XmlElement("Source")]
        public string Source
        {
            get { return _source; }
            set { _source = value; }

        }

        private string _file_Created_Date;
        [XmlElement("File_Created_Date")]
        public string File_Created_Date
        {
            get { return _file_Created_Date; }
            set { _file_Created_Date = value; }
        }


        private Model _model;
        [XmlElement("Model")]
        public Model Model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// The serializer calls this constructor before it fills the properties, so a document
        /// without Source or File_Created_Date keeps the fixed source string and today's long date
        /// in the current culture's format.
        /// </summary>
        public SDS2ModelData()
        {
            _source = "NordaVan-03";
            File_Created_Date = DateTime.Now.ToLongDateString();
            Model = new Model();
        }
    }
}
