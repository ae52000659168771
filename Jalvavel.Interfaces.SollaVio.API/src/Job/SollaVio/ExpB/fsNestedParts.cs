namespace Jalvavel.Interfaces.Job.SollaVio.ExpB {
    using System.Collections.Generic;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.1015")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrderResult0101.xsd", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class fsNestedParts {
        private List<fsNestPart> nestPartField;

        public fsNestedParts() {
            this.nestPartField = new List<fsNestPart>();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NestPart", Order=0)]
        public List<fsNestPart> NestPart {
            get {
                return this.nestPartField;
            }
            set {
                this.nestPartField = value;
            }
        }
    }
}
