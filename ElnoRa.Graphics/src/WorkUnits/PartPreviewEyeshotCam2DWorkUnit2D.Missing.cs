using System;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ElnoRa.Graphics.WorkUnits
{
    // Routines that RunModeling (.RunModeling) and the hole, dimension and legend passes (.AddOriginSymbol, .AddMeasures, .AddChamfers) call and whose bodies did not come
    // with the commit; no part holds another copy of them.
    public partial class PartPreviewEyeshotCam2DWorkUnit2D
    {
        // The font of the measures (.AddMeasures); nothing shows its value, so it is named after itself (chosen).
        private const string DefaultFontIndex = "DefaultFontIndex"; // chosen

        // The CAM 3D data that loadCam fills and RunModeling (.cs) resets; its declaration did not come with the
        // commit and nothing reads it, so it is held as an object.
        private object cam3Ddata;

        private void loadCam()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.loadCam: its body did not come with the commit");
        }

        private void loadCam3D()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.loadCam3D: its body did not come with the commit");
        }

        private void UpdatePreviewKey()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.UpdatePreviewKey: its body did not come with the commit");
        }

        private void AddPlates()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.AddPlates: its body did not come with the commit");
        }

        private void AddToolings()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.AddToolings: its body did not come with the commit");
        }

        private void AddWeldings()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.AddWeldings: its body did not come with the commit");
        }

        private void AddBiDims()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.AddBiDims: its body did not come with the commit");
        }

        private void AddProfileDetails()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.AddProfileDetails: its body did not come with the commit");
        }

        private void AddGeneralBlueKey()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.AddGeneralBlueKey: its body did not come with the commit");
        }

        private void ClearWokingLegends()
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.ClearWokingLegends: its body did not come with the commit");
        }

        private void VisualizeProcessTooling(PartHole tooling, Color color)
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.VisualizeProcessTooling: its body did not come with the commit");
        }

        private void writeHoleInDrawing(Dictionary<PartPlane, List<double>> holesCenterXList, Dictionary<PartPlane, List<Tuple<devDept.Geometry.Point2D, double>>> holesCenterXandYList)
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.writeHoleInDrawing: its body did not come with the commit");
        }

        private double GetYPosition(PartPlane plane)
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.GetYPosition: its body did not come with the commit");
        }

        private double FindTopMax(PartPlane side)
        {
            throw new NotSupportedException("PartPreviewEyeshotCam2DWorkUnit2D.FindTopMax: its body did not come with the commit");
        }
    }
}
