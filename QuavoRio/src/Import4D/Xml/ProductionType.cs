/*
 * Maps one entry of the production type list, with Description and TypeName both read as
 * attributes. ConvertToCam3D turns each entry into a feedback type whose Order is TypeName passed
 * through Tools.Decrypt and parsed as an integer, so TypeName must yield a numeric string there.
 */
using System.Xml.Serialization;

namespace QuavoRio.Import4D.Xml
{
    public sealed class ProductionType
    {
        #region Properties

        private string description;
        [XmlAttribute("Description")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        private string typeName;
        [XmlAttribute("TypeName")]
        public string TypeName
        {
            get
            {
                return this.typeName;
            }
            set
            {
                this.typeName = value;
            }
        }

        #endregion Properties



        #region Constructors

        public ProductionType()
        {
            this.description = System.String.Empty;
            this.typeName = System.String.Empty;
        }

        #endregion Constructors
    }
}
