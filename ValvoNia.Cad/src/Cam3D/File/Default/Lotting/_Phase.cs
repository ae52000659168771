/*
 * Gives the XML shape of one lotting phase, with id and name as attributes and description as a
 * child element. The constructor sets id to -1 and both strings to empty.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Lotting
{
    [System.Serializable]
    public class _Phase
    {

        #region Fields

        private int id;
        private string name;
        private string description;

        #endregion

        #region Properties

        [System.Xml.Serialization.XmlAttribute("id")]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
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

        #endregion

        #region Constructors

        /// <summary>
        /// The -1 id marks a phase that has not been assigned, and the strings start empty rather
        /// than null.
        /// </summary>
        public _Phase() 
        {
            this.id = -1;
            this.name = string.Empty;
            this.description = string.Empty;
        }

        #endregion

    }
}
