/*
 * Identifies a project by its integer Id alone; Name is kept only in memory.
 */
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    [Serializable]
    public class Project
    {
        int but;
        string buu;

        /// <summary>
        /// The Id becomes the element's text content rather than a child element.
        /// </summary>
        [XmlText]
        public int Id
        {
            get { return but; }
            set { but = value; }
        }

        /// <summary>
        /// Not serialized to xml
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return buu; }
            set { buu = value; }
        }

        public Project() { }

        public override bool Equals(object obj)
        {
            Project compareObj = obj as Project;
            if (compareObj == null)
                return false;

            // Two projects with the same Id and different names count as equal, matching the
            // Id-only hash.
            return (this.Id == compareObj.Id);
        }
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
