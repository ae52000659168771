/*
 * XML-serialized form of one error reported for a part, which DomainReader.ReadErrors copies into
 * a PartError. Id, PartId, ToolingId, Source and Error are stored as XML attributes. DetailedError
 * has no attribute mapping, so XmlSerializer writes it as a child element.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.PartData
{
    /// <summary>
    /// Part error
    /// </summary>
    [Serializable]
    public class _PartError
    {
        private int id;
        private int partId;
        private int toolingId;
        private PartErrorSourceType source;
        private PartErrorType error;
        private PartDetailedErrorType detailedError;

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        [XmlAttribute("partId")]
        public int PartId
        {
            get { return partId; }
            set { partId = value; }
        }
        [XmlAttribute("toolingId")]
        public int ToolingId
        {
            get { return toolingId; }
            set { toolingId = value; }
        }
        [XmlAttribute("source")]
        public PartErrorSourceType Source
        {
            get { return source; }
            set { source = value; }
        }
        [XmlAttribute("error")]
        public PartErrorType Error
        {
            get { return error; }
            set { error = value; }
        }

        public PartDetailedErrorType DetailedError
        {
            get { return detailedError; }
            set { detailedError = value; }
        }

        /// <summary>
        /// These defaults apply whenever a value is missing from the XML: -1 marks an unset id,
        /// part or tooling reference, and each enum starts at its Unknown member.
        /// </summary>
        public _PartError()
        {
            this.id = -1;
            this.partId = -1;
            this.toolingId = -1;
            this.source = PartErrorSourceType.Unknown;
            this.error = PartErrorType.UnknownError;
            this.detailedError = PartDetailedErrorType.Unknown;
        }
    }
}
