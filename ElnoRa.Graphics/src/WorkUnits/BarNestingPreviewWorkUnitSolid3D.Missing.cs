using System;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Routines the other pieces call whose bodies did not come with the commit (the obfuscated names are the
    /// ones the calls give; nothing in the tree shows which of the pieces' methods, if any, they were).
    /// </summary>
    public partial class BarNestingPreviewWorkUnitSolid3D
    {
        private void adb(int id)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.adb: its body did not come with the commit");
        }

        private void ade(int id)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.ade: its body did not come with the commit");
        }

        private void adg(int id)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.adg: its body did not come with the commit");
        }

        private void adh()
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.adh: its body did not come with the commit");
        }

        private void adi()
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.adi: its body did not come with the commit");
        }

        private void adj()
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.adj: its body did not come with the commit");
        }

        private void jalnevia(int id)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.jalnevia: its body did not come with the commit");
        }

        private void evvetia(int id)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.evvetia: its body did not come with the commit");
        }

        private void LoadGtsBeamParamsSigraph()
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.LoadGtsBeamParamsSigraph: its body did not come with the commit");
        }

        private void AddSubtractedSolidList(int no)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.AddSubtractedSolidList: its body did not come with the commit");
        }

        private void MergeClosingBarSolids(int precastId)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.MergeClosingBarSolids: its body did not come with the commit");
        }

        private void RemoveClosingsFromBar(int cuttingId, int barId, int index)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.RemoveClosingsFromBar: its body did not come with the commit");
        }

        private void RemoveClosingsFromUserBeam(int cuttingId, int barId, int index)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.RemoveClosingsFromUserBeam: its body did not come with the commit");
        }

        private void RemoveClosingsFromCuttings(int cuttingId, int barId, int index)
        {
            throw new NotSupportedException("BarNestingPreviewWorkUnitSolid3D.RemoveClosingsFromCuttings: its body did not come with the commit");
        }
    }
}
