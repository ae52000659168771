/*
 * PartItem bundles the ids and names of a part's project, profile, material and treatment under a
 * PartKey built from the project and part names. PartItemList is a keyed collection that indexes
 * items by that key. PartKey trims and upper-cases both names, so " ab12 " and "AB12" give equal
 * keys. Its Equals, GetHashCode and == all compare the two normalized strings.
 */
using ValvoNia.Base.Enums;
using NormeLin;
using System;
using System.Collections.ObjectModel;

namespace Jalvavel.Interfaces.Feedback.Renrimex.DataBase
{
    public class PartItem
    {
        public PartKey Key { get; private set; }
        /// <summary>
        /// Every id defaults to -1, but the constructor overwrites all of them except MaxQty.
        /// </summary>
        public int ProjectId { get; private set; } = -1;
        public string ProjectName { get; private set; }
        public int PartId { get; private set; } = -1;
        public string PartName { get; private set; }
        public double PartLength { get; private set; }
        public int ProfileId { get; private set; } = -1;
        public string ProfileName { get; private set; }
        public Profile_Category ProfileCategory { get; private set; } = Profile_Category.Tube;
        public int MaterialId { get; private set; } = -1;
        public string MaterialName { get; private set; }
        public int TreatmentId { get; private set; } = -1;
        public string TreatmentName { get; private set; }
        public int MaxQty { get; private set; } = -1;

        public PartItem(
            int projectId, 
            string projectName, 
            int partId, 
            string partName, 
            double partLength, 
            int profileId, 
            string profileName, 
            Profile_Category profileCategory, 
            int materialId,
            string materialName, 
            int treatmentId, 
            string treatmentName, 
            int maxPartQty = -1)
        {
            // The PartKey constructor throws on a blank project or part name, so no PartItem can
            // exist without both.
            Key = new PartKey(projectName, partName);
            ProjectName = projectName;
            ProjectId = projectId;
            PartId = partId;
            PartName = partName;
            PartLength = partLength;
            ProfileId = profileId;
            ProfileName = profileName;
            ProfileCategory = profileCategory;
            MaterialId = materialId;
            MaterialName = materialName;
            TreatmentId = treatmentId;
            TreatmentName = treatmentName;
            // MaxQty stays -1 when the argument is zero or negative, so -1 means no positive
            // quantity was given.
            if(maxPartQty > 0) MaxQty = maxPartQty;
        }
    }

    /// <summary>
    /// Duplicate keys make Add throw ArgumentException. Lookups depend on PartKey's Equals and
    /// GetHashCode.
    /// </summary>
    public class PartItemList : KeyedCollection<PartKey, PartItem>
    {
        public PartItemList() : base() { }
        protected override PartKey GetKeyForItem(PartItem item)
        {
            if (item == null) throw new ArgumentNullException("Le key de l'item est invalide");
            return item.Key;
        }
    }

    public class PartKey : ICloneable, ITabGenericStringString
    {

        public string ProjectName { get; private set; }
        public string PartName { get; private set; }

        public PartKey(string projectName, string partName)
        {
            // Whitespace-only names are rejected along with null and empty ones.
            if (string.IsNullOrEmpty(projectName) || string.IsNullOrWhiteSpace(projectName)) throw new ArgumentNullException("Le nom du projet est invalide");
            if (string.IsNullOrEmpty(partName) || string.IsNullOrWhiteSpace(partName)) throw new ArgumentNullException("Le nom de la pièce est invalide");

            // ToUpper follows the current culture.
            ProjectName = projectName.Trim().ToUpper();
            PartName = partName.Trim().ToUpper();
        }

        /// <summary>
        /// Skips validation and normalization, because the source key already passed through them.
        /// </summary>
        public PartKey(PartKey item)
        {
            if (item == null) throw new ArgumentNullException("L'item spécifié est invalide");
            this.ProjectName = item.ProjectName;
            this.PartName = item.PartName;
        }

        public override string ToString()
        {
            return this.ProjectName + " / " + this.PartName;
        }

        public override bool Equals(object obj)
        {
            if (obj is PartKey)
            {
                PartKey k = (PartKey)obj;
                // String == is ordinal, so keys match only when their normalized texts are
                // identical.
                if (k.ProjectName == this.ProjectName && k.PartName == this.PartName) return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Hashes the same joined text that ToString builds, so equal keys always hash alike.
            return (ProjectName + " / " + PartName).GetHashCode();
        }

        public PartKey Copy()
        {
            return new PartKey(this);
        }

        #region ICloneable

        object ICloneable.Clone() { return this.Copy(); }

        #endregion

        #region ITab

        /// <summary>
        /// Exposes the key as a string pair, with the project as String1 and the part as String2.
        /// </summary>
        string ITabGenericStringString.String1 { get { return ProjectName; } }
        string ITabGenericStringString.String2 { get { return PartName; } }

        #endregion

        public static bool operator ==(PartKey obj1, PartKey obj2)
        {
            // The casts to object call reference equality and keep this operator from calling
            // itself.
            if ((object)obj1 == null && (object)obj2 == null) return true;
            if ((object)obj1 == null && (object)obj2 != null) return false;
            if ((object)obj1 != null && (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }
        public static bool operator !=(PartKey obj1, PartKey obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
