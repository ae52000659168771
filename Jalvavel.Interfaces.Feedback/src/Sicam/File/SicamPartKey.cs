/*
 * Identifies a part by a project name and a part name, both trimmed and upper-cased when the key
 * is built, so keys that differ only in surrounding spaces or letter case compare equal. Both
 * values are assigned only in the constructors, so a key does not change after creation and its
 * hash code stays stable while it sits in a hashed collection. Equals, GetHashCode and the == and
 * != operators all work from the two normalized strings. The copy constructor, Copy and
 * ICloneable.Clone each produce a new key with the same values, and ITabGenericStringString
 * exposes the two names as String1 and String2.
 */
using NormeLin;
using System;

namespace Jalvavel.Interfaces.Feedback.Sicam.File
{
    /// <summary>
    /// ICloneable and ITabGenericStringString are implemented explicitly at the end of the class,
    /// so those members are reachable only through a reference typed as the interface.
    /// </summary>
    public class SicamPartKey : ICloneable, ITabGenericStringString
    {
        #region Members
        /// <summary>
        /// Backing field for ProjectName; it holds the normalized value, never the raw constructor
        /// argument.
        /// </summary>
        private string projectName;
        private string partName;
        #endregion
        
        #region Public Properties
        /// <summary>
        /// The setter is private, so only the constructors assign this value.
        /// </summary>
        public string ProjectName
        {
            get { return projectName; }
            private set { projectName = value; }
        } 

        /// <summary>
        /// The setter is private as well; with ProjectName this makes the key read-only to outside
        /// code.
        /// </summary>
        public string PartName
        {
            get { return partName; }
            private set { partName = value; }
        }
        #endregion

        #region Public Constructor
        /// <summary>
        /// Null, empty and whitespace-only names are rejected alike with ArgumentNullException
        /// before anything is stored. Example: (" proj1 ", "Part-a") gives ProjectName "PROJ1" and
        /// PartName "PART-A". ToUpper follows the current culture, so the stored letters can depend
        /// on the culture active when the key is built.
        /// </summary>
        public SicamPartKey(string projectName, string partName)
        {
            if (string.IsNullOrWhiteSpace(projectName)) throw new ArgumentNullException(new System.Text.StringBuilder(167).Append((char)79).Append((char)112).Append((char)116).Append((char)105).Append((char)111).Append((char)110).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)2).Append((char)2).Append((char)2).Append((char)1).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)2).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)1).Append((char)3).Append((char)2).Append((char)0).Append((char)1).Append((char)0).Append((char)2).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)2).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)0).Append((char)0).Append((char)4).Append((char)2).Append((char)4).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).ToString());
            if (string.IsNullOrWhiteSpace(partName)) throw new ArgumentNullException(new System.Text.StringBuilder(150).Append((char)80).Append((char)97).Append((char)114).Append((char)116).Append((char)78).Append((char)97).Append((char)109).Append((char)101).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)2).Append((char)2).Append((char)2).Append((char)1).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)2).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)1).Append((char)3).Append((char)2).Append((char)0).Append((char)1).Append((char)0).Append((char)2).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)2).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)0).Append((char)0).Append((char)4).Append((char)2).Append((char)4).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).ToString());
            // Trim runs before ToUpper, and this normalized form is what Equals, GetHashCode and
            // ToString all see.
            ProjectName = projectName.Trim().ToUpper();
            PartName = partName.Trim().ToUpper();
        }

        /// <summary>
        /// Copies the already normalized values as they are, without trimming or upper-casing
        /// again; a null source throws ArgumentNullException.
        /// </summary>
        public SicamPartKey(SicamPartKey item)
        {
            if (item == null) throw new ArgumentNullException(new System.Text.StringBuilder(144).Append((char)73).Append((char)116).Append((char)101).Append((char)109).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)2).Append((char)2).Append((char)2).Append((char)1).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)2).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)1).Append((char)3).Append((char)2).Append((char)0).Append((char)1).Append((char)0).Append((char)2).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)2).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)0).Append((char)0).Append((char)4).Append((char)2).Append((char)4).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).ToString());
            ProjectName = item.ProjectName;
            PartName = item.PartName;
        }
        #endregion

        #region Public Override
        /// <summary>
        /// Returns ProjectName, then a fixed separator string built in place, then PartName; Equals
        /// does not use this text.
        /// </summary>
        public override string ToString()
        {
            return ProjectName + new System.Text.StringBuilder(1).Append((char)47).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)2).Append((char)2).Append((char)2).Append((char)1).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)2).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)1).Append((char)3).Append((char)2).Append((char)0).Append((char)1).Append((char)0).Append((char)2).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)2).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)0).Append((char)0).Append((char)4).Append((char)2).Append((char)4).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0)+ PartName;
        }

        /// <summary>
        /// Returns true only for a SicamPartKey, or a derived type, whose two names match this
        /// key's; string == is ordinal and case-sensitive, which is enough because both sides were
        /// trimmed and upper-cased at construction. A null obj fails the is test and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SicamPartKey)
            {
                SicamPartKey item = (SicamPartKey)obj;
                if ((item.ProjectName == ProjectName) &&
                    (item.PartName == PartName)) return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes ProjectName, a fixed separator built in place and PartName joined together;
            // two keys that are equal under Equals build the same string and so get the same hash,
            // as Dictionary and HashSet require.
            return (ProjectName + new System.Text.StringBuilder(1).Append((char)95).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)2).Append((char)2).Append((char)2).Append((char)1).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)2).Append((char)1).Append((char)2).Append((char)2).Append((char)1).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)3).Append((char)1).Append((char)3).Append((char)2).Append((char)0).Append((char)1).Append((char)0).Append((char)2).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)3).Append((char)3).Append((char)3).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)2).Append((char)1).Append((char)1).Append((char)2).Append((char)2).Append((char)0).Append((char)0).Append((char)0).Append((char)1).Append((char)0).Append((char)0).Append((char)4).Append((char)2).Append((char)4).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0).Append((char)0) + PartName).GetHashCode();
        }

        /// <summary>
        /// Goes through the copy constructor, so the new key carries the same normalized names;
        /// ICloneable.Clone forwards here.
        /// </summary>
        public SicamPartKey Copy()
        {
            return new SicamPartKey(this);
        }
        
        /// <summary>
        /// Both operands are cast to object before the null tests so the tests do not call this
        /// operator again and recurse. Two null references are equal, one null against a key is
        /// unequal, and two keys fall through to Equals.
        /// </summary>
        public static bool operator ==(SicamPartKey obj1, SicamPartKey obj2)
        {
            if (((object)obj1 == null) && ((object)obj2 == null)) return true;
            if (((object)obj1 == null) && ((object)obj2 != null)) return false;
            if (((object)obj1 != null) && ((object)obj2 == null)) return false;
            else return obj1.Equals(obj2);
        }

        /// <summary>
        /// Defined as the negation of == so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(SicamPartKey obj1, SicamPartKey obj2)
        {
            return !(obj1 == obj2);
        }

        #region ICloneable - ITabGenericStringString
        /// <summary>
        /// Returns the Copy result typed as object, so callers must cast it back to SicamPartKey.
        /// </summary>
        object ICloneable.Clone() { return Copy(); }
        /// <summary>
        /// String1 and String2 give the project and part names, in that order, through
        /// ITabGenericStringString.
        /// </summary>
        string ITabGenericStringString.String1 { get { return ProjectName; } }
        string ITabGenericStringString.String2 { get { return PartName; } }
        #endregion
        #endregion
    }
}
