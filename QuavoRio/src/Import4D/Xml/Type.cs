/*
 * Maps a Type element holding TypeName and Quantity attributes as raw strings; ConvertToCam3D
 * passes both through Tools.Decrypt and Convert.ToInt32, using TypeName to look up a feedback type
 * by order and Quantity as the record's count.
 */
using System.Xml.Serialization;

namespace QuavoRio.Import4D.Xml
{
    public sealed class Type
    {
        #region Fields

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

        private string quantity;
        [XmlAttribute("Quantity")]
        public string Quantity
        {
            get
            {
                return this.quantity;
            }
            set
            {
                this.quantity = value;
            }
        }
        #endregion Fields



        #region Constructors

        public Type()
        {
            this.typeName = System.String.Empty;
            this.quantity = System.String.Empty;
        }

        #endregion Constructors
    }
}
