using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Robot
{
    /// <summary>
    /// Members of LeadcutAnalyzer that CCam pieces of another version call (CCam.ComputeCopingData AnalyzeCuts,
    /// CCam.ConvertLeadcutsToMacros ConvertMacrosToLeadcuts) but whose bodies did not come with the commit. Each one
    /// throws NotSupportedException when reached.
    /// </summary>
    public partial class LeadcutAnalyzer
    {
        /// <summary>Generates the lead cuts of the program for the given lead-cut mode.</summary>
        public void GenerateLeadcut(Leadcut leadcut, bool option)
        {
            throw new NotSupportedException("LeadcutAnalyzer.GenerateLeadcut: its body did not come with the commit");
        }

        /// <summary>Interpolates the lead cuts of the program for the given lead-cut mode.</summary>
        public void Interpolate(Leadcut leadcut, bool option)
        {
            throw new NotSupportedException("LeadcutAnalyzer.Interpolate: its body did not come with the commit");
        }
    }
}
