#pragma warning disable 1591

namespace Jalvavel.Interfaces.Ixmeto.Feedback {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class LIGNES
    {
        private LIGNE[] lIGNEField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LIGNE")]
        public LIGNE[] LIGNE
        {
            get {
                return this.lIGNEField;
            }
            set {
                this.lIGNEField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class LES_MO_RAPPORTS
    {
        private MO_RAPPORT[] mO_RAPPORTField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MO_RAPPORT")]
        public MO_RAPPORT[] MO_RAPPORT
        {
            get {
                return this.mO_RAPPORTField;
            }
            set {
                this.mO_RAPPORTField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class INDEMNITES
    {
        private INDEMNITE[] iNDEMNITEField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("INDEMNITE")]
        public INDEMNITE[] INDEMNITE
        {
            get {
                return this.iNDEMNITEField;
            }
            set {
                this.iNDEMNITEField = value;
            }
        }
    }
}

#pragma warning restore 1591
