/*
 * Gives the XML shape of one job in the file buffer. Id, phaseId and name are written as
 * attributes, while description, commentary, max weight and delivery date are written as child
 * elements. Compositions sit inside a JobCompositions wrapper, with one JobComposition item each.
 * The parameterless constructor sets the defaults that XmlSerializer needs and that stay in place
 * for values never assigned.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Lotting
{
    [System.Serializable]
    public class _Job
    {

        #region Fields

        private int id;
        /// <summary>
        /// Holds the phase id copied from the domain job, with -1 as the unset default, the same as
        /// id.
        /// </summary>
        private int phaseId;
        private string name;
        private string description;
        private string commentary;
        /// <summary>
        /// Because DateTime is not nullable, this element is always written, and an unset job
        /// carries DateTime.MinValue.
        /// </summary>
        private System.DateTime deliveryDate;
        private double maxWeight;
        private System.Collections.Generic.List<_JobComposition> compositions;

        #endregion

        #region Properties

        [System.Xml.Serialization.XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [System.Xml.Serialization.XmlAttribute("phaseId")]
        public int PhaseId
        {
            get { return this.phaseId; }
            set { this.phaseId = value; }
        }

        [System.Xml.Serialization.XmlAttribute("name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [System.Xml.Serialization.XmlElement("Description")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        [System.Xml.Serialization.XmlElement("Commentary")]
        public string Commentary
        {
            get { return this.commentary; }
            set { this.commentary = value; }
        }

        [System.Xml.Serialization.XmlElement("MaxWeight")]
        public double MaxWeight
        {
            get { return this.maxWeight; }
            set { this.maxWeight = value; }
        }

        [System.Xml.Serialization.XmlElement("DeliveryDate")]
        public System.DateTime DeliveryDate
        {
            get { return this.deliveryDate; }
            set { this.deliveryDate = value; }
        }

        /// <summary>
        /// A null list leaves out the whole JobCompositions wrapper, while a non-null list writes
        /// one JobComposition child per entry.
        /// </summary>
        [System.Xml.Serialization.XmlArray("JobCompositions")]
        [System.Xml.Serialization.XmlArrayItem("JobComposition")]
        public System.Collections.Generic.List<_JobComposition> Compositions
        {
            get { return this.compositions; }
            set { this.compositions = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A public parameterless constructor is needed by XmlSerializer to build instances while
        /// reading.
        /// </summary>
        public _Job() 
        {
            this.id = -1;
            this.phaseId = -1;
            this.name = string.Empty;
            this.description = string.Empty;
            this.commentary = string.Empty;
            this.deliveryDate = System.DateTime.MinValue;
            this.maxWeight = 0;

            // Null is the default, so the collection exists only when WriteJobs finds compositions
            // to copy.
            this.compositions = null;
        }

        #endregion

    }
}
