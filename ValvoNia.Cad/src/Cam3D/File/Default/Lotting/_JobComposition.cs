/*
 * Gives the XML shape of one job composition, the line inside a job that links drawing, assembly
 * and part ids with a quantity. The ids are XML attributes, and commentary and quantity are child
 * elements. Defaults come from the parameterless constructor, which XmlSerializer also uses.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Lotting
{
    [System.Serializable]
    public class _JobComposition
    {

        #region Fields

        private int id;
        /// <summary>
        /// Commentary is written as a child element, while the ids are attributes.
        /// </summary>
        private string commentary;
        private int drawingId;
        private int assemblyId;
        private int partId;
        private int quantity;

        #endregion

        #region Properties

        [System.Xml.Serialization.XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [System.Xml.Serialization.XmlAttribute("drawingId")]
        public int DrawingId
        {
            get { return this.drawingId; }
            set { this.drawingId = value; }
        }

        [System.Xml.Serialization.XmlAttribute("assemblyId")]
        public int AssemblyId
        {
            get { return this.assemblyId; }
            set { this.assemblyId = value; }
        }

        [System.Xml.Serialization.XmlAttribute("partId")]
        public int PartId
        {
            get { return this.partId; }
            set { this.partId = value; }
        }

        [System.Xml.Serialization.XmlElement("Commentary")]
        public string Commentary
        {
            get { return this.commentary; }
            set { this.commentary = value; }
        }

        [System.Xml.Serialization.XmlElement("Quantity")]
        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Ids default to -1 and quantity to 0, so a fresh composition refers to no drawing,
        /// assembly or part.
        /// </summary>
        public _JobComposition()
        {
            this.id = -1;
            this.drawingId = -1;
            this.assemblyId = -1;
            this.partId = -1;
            this.commentary = string.Empty;
            this.quantity = 0;
        }

        #endregion

    }
}
