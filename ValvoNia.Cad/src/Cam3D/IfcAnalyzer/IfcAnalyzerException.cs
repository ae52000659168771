/*
 * Exception raised by the IFC analyzer engine that carries a category and a free-text detail
 * string next to a translated, fixed message. The untyped constructors set the category to Unknown
 * and the details to empty. The typed constructors chain to them and then overwrite both values.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using System;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    public class IfcAnalyzerException : ApplicationException
    {
        #region --- Accesseurs

        private IfcAnalyzerExceptionType type;
        public IfcAnalyzerExceptionType Type
        {
            get { return this.type; }
        }
        private string details;
        public string Details
        {
            get { return this.details; }
        }

        #endregion

        public IfcAnalyzerException():
            base(Traduction.TradWord("Exception in IfcAnalyzer engine !"))
        {
            this.type = IfcAnalyzerExceptionType.Unknown;
            this.details = string.Empty;
        }
        public IfcAnalyzerException(Exception innerException) :
                base(Traduction.TradWord("Exception in IfcAnalyzer engine !"), innerException)
        {
            this.type = IfcAnalyzerExceptionType.Unknown;
            this.details = string.Empty;
        }
        /// <summary>
        /// Chains to the parameterless constructor to get the translated message, then replaces the
        /// Unknown default; details defaults to an empty string when omitted.
        /// </summary>
        public IfcAnalyzerException(IfcAnalyzerExceptionType type, string details = "")
            : this()
        {
            this.type = type;
            this.details = details;
        }
        public IfcAnalyzerException(Exception innerException, IfcAnalyzerExceptionType type, string details = "")
            : this(innerException)
        {
            this.type = type;
            this.details = details;
        }

    }
}
