/*
 * Holds the exception that Read raises for a malformed DSTV+ file and the serializable import
 * options. The options derive from LinkImportFilesOptions and never allow deleting imported files.
 * They also carry an optional WsId and a traceability choice of None or one of four comment slots,
 * exposed both as an enum and as an int.
 */
using System;
using ValvoNia.Base.Attributes;
using ElnoRa.Link;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Feedback.DstvPlus.Import
{
    public class DSTVFormatException : Exception
    {
        #region ctor

        /// <summary>
        /// Read throws this when the text has no line break or when fewer than 29 lines precede the
        /// block tag.
        /// </summary>
        public DSTVFormatException(string fileName)
            : base(string.Format("DSTVPlusFileNotValid", fileName))
        {
        }
        #endregion
    }
    #region options
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {

        [Serializable]        
        public enum DSTVPlusOptionTraceability
        {

            [TradKeyWord("Aucun")]//None
            None,
            [TradKeyWord("COMMENTAIRE 1")]//Comment1
            Comment1,
            [TradKeyWord("COMMENTAIRE 2")]//Comment2
            Comment2,
            [TradKeyWord("COMMENTAIRE 3")]//Comment3
            Comment3,
            [TradKeyWord("COMMENTAIRE 4")]//Comment4
            Comment4
        }


        #region public properties


        public override bool CanDeleteImportedFiles { get { return false; } }

        private int? _wsId = null;
        public int? WsId
        {
            get { return _wsId; }
            set { _wsId = value; }
        }

        /// <summary>
        /// XmlIgnore leaves only Traceability to be serialized; the setter casts any int, so a
        /// value such as 7 is stored as an undefined enum value.
        /// </summary>
        [XmlIgnore]
        public int TraceabilityNameBindable
        {
            get { return (int)Traceability; }
            set { Traceability = (DSTVPlusOptionTraceability)value; }

        }


        private DSTVPlusOptionTraceability _traceability;
        /// <summary>
        /// Defaults to None, the member with value 0.
        /// </summary>
        public DSTVPlusOptionTraceability Traceability
        {
            get { return _traceability; }
            set { _traceability = value; }
        }

        #endregion
    }
    #endregion options
}
