/*
 * Maps a phase element that carries a PhaseName attribute and any number of directly nested
 * Assembly elements; ConvertToCam3D turns each phase into one drawing and attaches the phase's
 * assemblies to it. The constructor starts with an empty name and an empty assembly list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace QuavoRio.Import4D.Xml
{
    public sealed class Phase
    {
        #region Properties

        private string phaseName;
        [XmlAttribute("PhaseName")]
        public string PhaseName
        {
            get
            {
                return this.phaseName;
            }
            set
            {
                this.phaseName = value;
            }
        }

        private List<Assembly> assemblies;
        [XmlElement("Assembly")]
        public List<Assembly> Assemblies
        {
            get
            {
                return this.assemblies;
            }
            set
            {
                this.assemblies = value;
            }
        }

        #endregion Properties



        #region Constructors

        public Phase()
        {
            this.phaseName = System.String.Empty;
            this.assemblies = new List<Assembly>();
        }

        #endregion Constructors
    }
}
