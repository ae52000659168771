using System;
using System.Collections.Generic;
using NormeLin.Base.Profile;
using ValvoNia.Cad.Cam;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.PartTool;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Routines that other-version pieces of Part_Row call and no piece holds: the net weight and its material update (Part_Row.NotifyPropertyChanged), the
    /// group-profile cache and properties (Part_Row.UpdatePdsWithoutCalculatedIfs), the T-to-I window macro and haunch CAM builds (Part_Row.BuildCamForTToI_Macro, Part_Row.BuildCamForTToI_Haunch) and the merging of a broken part's second CAM file (Part_Row.SetUsinage). Their bodies did not come with the commit and nothing in the
    /// tree shows them: each one throws NotSupportedException when reached.
    /// </summary>
    public partial class Part_Row
    {
        /// <summary>The break kinds Part_Row.SetUsinage merges the second CAM file by (named by its switch; Unknown adds nothing).</summary>
        private enum BreakType
        {
            Unknown = 0,
            Type2 = 2,
            Type3 = 3,
            Type4 = 4
        }

        private Dictionary<string, double> GetUnifiedCache(CCam cam)
        {
            throw new NotSupportedException("Part_Row.GetUnifiedCache: its body did not come with the commit");
        }

        private void InitializeGrpProfilProperties(Profile_Row profileRow)
        {
            throw new NotSupportedException("Part_Row.InitializeGrpProfilProperties: its body did not come with the commit");
        }

        private void BuildCamForTToI_Macro(List<Cam3DPartRowManager> bradavanPart, PartTool_Table partToolTable, int nbRev, ValvoNia.Cad.Cam.Blocs.CamMacro macro,
            object value, bool flag, CamFromManager getCamAutoMark, bool flag2)
        {
            throw new NotSupportedException("Part_Row.BuildCamForTToI_Macro: its body did not come with the commit");
        }

        private void BuildCamFile(List<Cam3DPartRowManager> bradavanPart, PartTool_Table partToolTable, int nbRev, ValvoNia.Cad.Cam.Blocs.CamMacro macro,
            ValvoNia.Cad.Cam.Blocs.CamBreak camBreak, bool flag, CamFromManager getCamAutoMark, bool useScribing)
        {
            throw new NotSupportedException("Part_Row.BuildCamFile: its body did not come with the commit");
        }

        private double GetNetWeight(bool exactPlateWeight)
        {
            throw new NotSupportedException("Part_Row.GetNetWeight: its body did not come with the commit");
        }

        private void UpdateNetAndGrossWeightForMaterial(bool excludeGrossWeigtForProfile)
        {
            throw new NotSupportedException("Part_Row.UpdateNetAndGrossWeightForMaterial: its body did not come with the commit");
        }

        private BreakType getBreakType(CCam cam, double length)
        {
            throw new NotSupportedException("Part_Row.getBreakType: its body did not come with the commit");
        }

        private void BreakType2(CCam camTwo, CCam camMerged, double length)
        {
            throw new NotSupportedException("Part_Row.BreakType2: its body did not come with the commit");
        }

        private void BreakType3(CCam camTwo, CCam camMerged, double length)
        {
            throw new NotSupportedException("Part_Row.BreakType3: its body did not come with the commit");
        }

        private void BreakType4(CCam camTwo, CCam camMerged, double length)
        {
            throw new NotSupportedException("Part_Row.BreakType4: its body did not come with the commit");
        }

        private void InitialiseBreak(CCam camTwo, CCam camMerged, double length)
        {
            throw new NotSupportedException("Part_Row.InitialiseBreak: its body did not come with the commit");
        }

        // Another version's first type of a part, which 053's base nesting manager (FormNestingManager.BeforeClose) compares with
        // its standard types; no table or query of this tree gives the column.
        public object TYP_ID_1 => throw new NotSupportedException("column in no part");
    }
}
