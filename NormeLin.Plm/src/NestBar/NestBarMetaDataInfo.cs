/*
 * Carries a source string and a processing timestamp from batch runs down to the data objects.
 * Both values are serialized as XML attributes, and every constructor sets the timestamp to the
 * current local time.
 */
using System;

namespace NormeLin.Plm.NestBar
{
    /// <summary>
    ///  Eigenschaften, die von Batchlaeufen an die Nestbarklasse hindurch bis zu den Datenobjeckten reichen
    ///  Diese Klasse wird statt der Nestbarklasse hindurchgereicht
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Source={Source}, ProcessingDate={ProcessingDate}")]
    public class NestBarMetaDataInfo
    {
        #region Fields (2) 

        private string _source;
        private DateTime _processingDate;

        #endregion Fields 

        #region Constructors (2) 

        public NestBarMetaDataInfo()
        {
            // XmlSerializer calls this constructor when it reads an object, so a ProcessingDate
            // attribute in the XML replaces this default value.
            this.ProcessingDate = DateTime.Now;
        }

        public NestBarMetaDataInfo(string source)
            : this()
        {
            // Chaining to the parameterless constructor means this overload also gets the current
            // timestamp.
            this.Source = source;
        }

        #endregion Constructors 

        #region Properties (2) 

        [System.Xml.Serialization.XmlAttribute]
        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        [System.Xml.Serialization.XmlAttribute]
        public DateTime ProcessingDate
        {
            get { return _processingDate; }
            set { _processingDate = value; }
        }

        #endregion Properties 
    }
}
