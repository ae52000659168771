/*
 * Holds one detection produced by Analyzer3D: its ProfileRecover, the part transformation and the
 * Part. Profile and PartProfileItem are views into the Cam3D owned by that Part. Their setters
 * replace whatever is in the matching list, so each list holds one entry after a set. Complexity
 * is reported only while complex-part management is on.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Analyzer3D
{
    public class Analyzer3DResultItem
    {
        private ProfileRecover profileRecover;
        private Transformation3D partTransformation;
        private Part part;
        private bool isComplex;
        private bool forceComplex;

        public ProfileRecover ProfileRecover { get => profileRecover; set => profileRecover = value; }
        public Transformation3D PartTransformation { get => partTransformation; set => partTransformation = value; }
        public Part Part { get => part; set => part = value; }

        public Profile Profile
        {
            get
            {
                return part.GetProfile();
            }
            set
            {
                // A Part with a Cam3D must be assigned first; clearing before adding leaves
                // exactly one profile.
                if (part.ItemCam3D.BaseData.Profiles.Count > 0)
                {
                    part.ItemCam3D.BaseData.Profiles.Clear();
                }
                part.ItemCam3D.BaseData.Profiles.Add(value);
            }
        }

        public PartProfileItem PartProfileItem
        {
            get
            {
                return part.GetPartProfileItem();
            }
            set
            {
                if (part.ItemCam3D.ProfileItems.PartProfileItems.Count > 0)
                {
                    part.ItemCam3D.ProfileItems.PartProfileItems.Clear();
                }
                part.ItemCam3D.ProfileItems.PartProfileItems.Add(value);
            }
        }

        public bool IsComplex
        {
            get
            {
                // With the global flag off the result is false regardless of both fields; with it
                // on, a ForceComplex of true and an isComplex of false gives true.
                if (Param.ComplexPartManagement)
                {
                    return isComplex || forceComplex;
                }
                else
                {
                    return false;
                }
            }
            set => isComplex = value;
        }

        public bool ForceComplex { get => forceComplex; set => forceComplex = value; }

        /// <summary>
        /// All references start null, so Part must be set before Profile or PartProfileItem is
        /// used.
        /// </summary>
        public Analyzer3DResultItem()
        {
            this.profileRecover = null;
            this.partTransformation = null;
            this.part = null;
            this.isComplex = false;
            this.forceComplex = false;
        }
    }
}
