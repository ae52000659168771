/*
 * Loads a part's STEP CAD file into an Eyeshot CAD viewport for preview. GraphicsChanged decides
 * whether a reload is needed by comparing the old and new part's CAD file name and path.
 * ReadGraphicsData takes the STEP file from the viewport's graphics data, reads it if not yet
 * loaded, then stores it and the entity index.
 */
using ElnoRa.Graphics.Viewports;
using ValvoNia.Cad.Step;
using ValvoNia.UI;
using Jalvavel.Graphics;
using System;
using System.Drawing;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed class PartPreviewWorkUnitStep3D : GraphicWorkUnitCAD
    {
        public PartPreviewWorkUnitStep3D(ViewportEyeshotCAD viewport) : base(viewport)
        {

        }

        protected internal override bool GraphicsChanged(GraphicsObject graphics)
        {
            if (this.graphics != null && graphics != null)
            {
                if (this.graphics is PartObject oold && graphics is PartObject onew)
                {
                    // An empty viewport forces a reload even when the file is unchanged.
                    if (viewport.Entities.Count == 0
                    || oold.Part.CadFile.CadFile.FileName != onew.Part.CadFile.CadFile.FileName
                    || oold.Part.CadFile.CadFile.FilePath != onew.Part.CadFile.CadFile.FilePath)
                    {
                        return true;
                    }
                }
                // Both objects are non-null but not both parts, or they point to the same file, so
                // no reload.
                return false;
            }
            else
            {
                // True when exactly one side is null; false when both are null.
                return this.graphics != null || graphics != null;
            }
        }

        protected override bool ReadGraphicsData()
        {
            SetProgressBarText(ValvoNia.Base.Traduction.TradWord(Controls.Properties.ControlsUI.DefSurfFromCADExt));
            if (RefreshProgressBar())
            {
                if (viewport.GraphicsData != null
                    && viewport.GraphicsData.CadFile != null
                    && viewport.GraphicsData.CadFile.FileType == ValvoNia.Cad.CadFileType.STEP)
                {
                    bool result = true;
                    StepFile stepFile = (StepFile)viewport.GraphicsData.CadFile;
                    if (!stepFile.IsLoaded)
                    {
                        // An already loaded file leaves result true, so only a failed Read makes
                        // this return false.
                        result &= stepFile.Read();
                    }
                    // The file is stored and OnCadFileRead is raised even when Read failed.
                    cadFile = stepFile;
                    OnCadFileRead();
                    entityIndex = viewport.GraphicsData.Index;

                    return result;
                }
            }
            return false;
        }
    }
}
