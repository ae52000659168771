/*
 * Shows a 2D preview of a part's AutoCAD file. BuildWorkUnit creates the work unit only when the
 * graphics data points at a file that exists on disk and whose name gives the AutoCAD file type.
 * ReadWorkUnit repeats those checks and records an error when the load failed or gave no entities.
 * Unless an abort is under way, it then raises the loaded and completed events, and it refreshes
 * the viewport whenever a work unit exists.
 */
using ElnoRa.Graphics.WorkUnits;
using Jalvavel.Graphics.GraphicsData;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using System;
using ValvoNia.Cad;
using Jalvavel.Graphics;
using System.IO;
using System.ComponentModel;

namespace ElnoRa.Graphics.Preview.PartPreview
{
    [DesignTimeVisible(false)]
    public sealed class PartPreviewViewportAutocad2D : ViewportAutocad2D
    {
        #region Constructors
        public PartPreviewViewportAutocad2D(GraphicManager manager, string name = "") :
            base(manager, name)
        {
        }
        #endregion

        #region WorkUnits
        /// <summary>
        /// Each nested check guards the next one; a null data object, null file, empty path,
        /// missing file or non-AutoCAD type leaves workUnit unassigned.
        /// </summary>
        protected override void BuildWorkUnit()
        {
            if (graphicsData != null)
                if (graphicsData.CadFile != null)
                    if (!String.IsNullOrEmpty(graphicsData.CadFile.FilePath))
                        if (File.Exists(graphicsData.CadFile.FilePath))
                            if (ValvoNia.Cad.CadFile.GetFileTypeFromFileName(graphicsData.CadFile.FilePath) == CadFileType.Autocad)
                                workUnit = new PartPreviewWorkUnitAutocad2D(this);
        }
        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit != null)
                {
                    if (graphicsData != null)
                        if (graphicsData.CadFile != null)
                            if (!String.IsNullOrEmpty(graphicsData.CadFile.FilePath))
                                if (File.Exists(graphicsData.CadFile.FilePath))
                                    if (ValvoNia.Cad.CadFile.GetFileTypeFromFileName(graphicsData.CadFile.FilePath) == CadFileType.Autocad)
                                        if (WorkUnit is PartPreviewWorkUnitAutocad2D)
                                        {
                                            PartPreviewWorkUnitAutocad2D unit = (PartPreviewWorkUnitAutocad2D)WorkUnit;

                                            // The empty check runs after this one, so a failed
                                            // load that also has no entities ends with Empty
                                            // rather than Fnc3DViaFile.
                                            if (!unit.CadFile.GraphicsResult)
                                                exception = new GraphicException(EntityErrorType.Fnc3DViaFile);

                                            if (unit.CadFile.GraphicsEntities == null || unit.CadFile.GraphicsEntities.Count == 0)
                                                exception = new GraphicException(EntityErrorType.Empty);

                                            // During an abort the modeler is reset and the method
                                            // returns before the events and before
                                            // RefreshViewport.
                                            if (isAborting)
                                            {
                                                ResetModeler();
                                                return;
                                            }

                                            OnCadFileLoaded();
                                            OnModelerCompleted();
                                        }

                    // This refresh runs for any non-null work unit, even when the file checks
                    // above failed and no events were raised.
                    RefreshViewport(true);
                }
            }
            catch (Exception ex)
            {
                // The wrapped Unknown error replaces any error set earlier in this method.
                exception = new GraphicException(EntityErrorType.Unknown, ex);
            }
        }
        #endregion
    }
}
