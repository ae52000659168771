/*
 * Is the root of the lotting section in the file buffer, holding the phase and job lists. The
 * lists are written as Phases/Phase and Jobs/Job arrays and are null by default.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Lotting
{
    [System.Serializable]
    public class _Lotting
    {

        #region Fields

        private System.Collections.Generic.List<_Phase> phases;
        private System.Collections.Generic.List<_Job> jobs;

        #endregion

        #region Properties

        [System.Xml.Serialization.XmlArray("Phases")]
        [System.Xml.Serialization.XmlArrayItem("Phase")]
        public System.Collections.Generic.List<_Phase> Phases
        {
            get { return this.phases; }
            set { this.phases = value; }
        }

        [System.Xml.Serialization.XmlArray("Jobs")]
        [System.Xml.Serialization.XmlArrayItem("Job")]
        public System.Collections.Generic.List<_Job> Jobs
        {
            get { return this.jobs; }
            set { this.jobs = value; }
        }

        #endregion

        #region Constructors

        public _Lotting()
        {
            // Null lists stay null until DomainWriter finds entries, and a null list is not
            // written to XML at all.
            this.phases = null;
            this.jobs = null;
        }

        #endregion

    }
}
