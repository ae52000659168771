/*
 * Identifies a part by its project name and part name, both kept as given, without trimming or
 * checks, and never changed after construction. Equals and == both treat two instances as equal
 * when both names match by string equality, and ToString joins the two names with a dash.
 */
namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// Identifica un particolare
    /// </summary>
    public class PartDef
    {
        string m_projectName;
        string m_partName;

        /// <summary>
        /// Restituisce il progetto
        /// </summary>
        public string ProjectName
        {
            get { return m_projectName; }
        }

        /// <summary>
        /// Restituisce il particolare
        /// </summary>
        public string PartName
        {
            get { return m_partName; }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="projectName">progetto</param>
        /// <param name="partName">particolare</param>
        public PartDef(string projectName, string partName)
        {
            m_projectName = projectName;
            m_partName = partName;
        }

        #region Funzioni common

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (!(obj is PartDef))
                return false;
            PartDef param = (PartDef) obj;
            // Two null names count as equal, so PartDef(null, null) equals another PartDef(null,
            // null).
            return param.ProjectName == this.ProjectName && param.PartName == this.PartName;
        }

        public override int GetHashCode()
        {
            // The same value for every instance, so any two instances that Equals treats as equal
            // also share a hash.
            return 0;
        }

        public override string ToString()
        {
            // ("P1", "A") gives "P1-A"; a null name is written as empty text, so (null, "A") gives
            // "-A".
            return string.Format("{0}-{1}",m_projectName, m_partName);
        }

        public static bool operator ==(PartDef obj1, PartDef obj2)
        {
            // Handles nulls itself and compares the two names directly instead of calling Equals.
            if ((object)obj1 == null && (object)obj2 == null) return true;
            if (!((object)obj1 == null) && (object)obj2 == null) return false;
            if ((object)obj1 == null && !((object)obj2 == null)) return false;
            return obj1.ProjectName == obj2.ProjectName && obj1.PartName == obj2.PartName;
        }

        public static bool operator !=(PartDef obj1, PartDef obj2)
        {
            return !(obj1 == obj2);
        }
        #endregion
    }
}
