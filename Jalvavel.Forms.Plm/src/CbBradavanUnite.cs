/*
 * Pairs a Unite value with a label string, both set by the constructor and replaceable later
 * through plain properties.
 */
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm
{
    internal class CbBradavanUnite
    {
        private Unite m_Id;
        private string m_sLib;

        public Unite Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string sLib
        {
            get { return m_sLib; }
            set { m_sLib = value; }
        }

        /// <summary>
        /// Stores both arguments as given, with no null or range check.
        /// </summary>
        public CbBradavanUnite(Unite iId, string sLibUnit)
        {
            m_Id = iId;
            m_sLib = sLibUnit;
        }
    }
}
