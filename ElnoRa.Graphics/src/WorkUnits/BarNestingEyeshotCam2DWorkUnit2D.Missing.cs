using System;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ElnoRa.Graphics.WorkUnits
{
    // Routines that LoadGraphicsData, RunModeling and InitializeStock (.cs) call and whose bodies did not come with the
    // commit; no part holds another copy of them (the pieces .PlaceNestedParts to .Correction are of another build and hold none of them).
    public partial class BarNestingEyeshotCam2DWorkUnit2D
    {
        private void InitializeProfile()
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.InitializeProfile: its body did not come with the commit");
        }

        private void CalculateViewTransformation()
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.CalculateViewTransformation: its body did not come with the commit");
        }

        private void GenerateGeneralNode()
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.GenerateGeneralNode: its body did not come with the commit");
        }

        private void GenerateBarNodes()
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.GenerateBarNodes: its body did not come with the commit");
        }

        private void GenerateCotations()
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.GenerateCotations: its body did not come with the commit");
        }

        private void GenerateBarOutline(Part part)
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.GenerateBarOutline: its body did not come with the commit");
        }

        private void PutInTableModelGroup(Part part, string name, object parent)
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.PutInTableModelGroup: its body did not come with the commit");
        }

        private void SetBarLength(double length)
        {
            throw new NotSupportedException("BarNestingEyeshotCam2DWorkUnit2D.SetBarLength: its body did not come with the commit");
        }
    }
}
