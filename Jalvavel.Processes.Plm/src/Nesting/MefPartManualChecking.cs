/*
 * Records the profile and material-grade ids expected for a piece, and which of them were flagged
 * as different. SetExpectedValue overwrites the matching id and appends that difference to
 * Differences. GetExpectedValue reads the id back, and HasDifferences reports whether anything was
 * flagged. The three-argument constructor only seeds the ids and flags nothing.
 */
using System.Collections.Generic;
using ValvoNia.Base;

namespace Jalvavel.Processes.Plm.Nesting
{
    public class MefPartManualChecking
    {
        public int PceId;
        public int BarProfileId;
        public int BarMaterialGradeId;
        public enum MefPartDifference
        {
            [System.ComponentModel.Description("Profile")]
            Profile = 0,
            [System.ComponentModel.Description("Nuance")]
            MaterialGrade = 1,
            // Other-version member UpdateMef names (the bar's profile differs); own value (chosen).
            BarProfile = 2,
        }

        /// <summary>
        /// Entries are appended in call order with no duplicate check, so setting the same
        /// difference twice lists it twice.
        /// </summary>
        public List<MefPartDifference> Differences { get; } = new List<MefPartDifference>();


        public MefPartManualChecking()
        {
            
        }

        public MefPartManualChecking(int pceId, int barProfileId, int barMaterialGradeId)
        {
            PceId = pceId;
            BarProfileId = barProfileId;
            BarMaterialGradeId = barMaterialGradeId;
        }

        /// <summary>
        /// Difference values without a case here, such as BarProfile, change neither the ids nor
        /// Differences.
        /// </summary>
        public void SetExpectedValue(MefPartDifference partDifference, int idValue)
        {
            switch (partDifference)
            {
                case MefPartDifference.Profile:
                    BarProfileId = idValue;
                    Differences.Add(MefPartDifference.Profile);
                    break;
                case MefPartDifference.MaterialGrade:
                    BarMaterialGradeId = idValue;
                    Differences.Add(MefPartDifference.MaterialGrade);
                    break;

            }
        }

        /// <summary>
        /// Returns -1 for any difference without a case, including BarProfile.
        /// </summary>
        public int GetExpectedValue(MefPartDifference partDifference)
        {
            var ret = -1;
            switch (partDifference)
            {
                case MefPartDifference.Profile:
                    ret = BarProfileId;
                    break;
                case MefPartDifference.MaterialGrade:
                    ret = BarMaterialGradeId;
                    break;
                default:
                    break;
            }

            return ret;
        }

        public bool HasDifferences()
        {
            return Differences.Count > 0;
        }
    }
}
