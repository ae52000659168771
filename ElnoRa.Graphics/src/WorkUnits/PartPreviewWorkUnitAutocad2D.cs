using ValvoNia.Cad;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ElnoRa.Graphics.Viewports;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Class PartPreviewWorkUnitAutocad2D.
    /// Implements the <see cref="ElnoRa.Graphics.WorkUnits.GraphicWorkUnitCAD" />
    /// </summary>
    /// <seealso cref="ElnoRa.Graphics.WorkUnits.GraphicWorkUnitCAD" />
    public class PartPreviewWorkUnitAutocad2D : GraphicWorkUnitCAD
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PartPreviewWorkUnitAutocad2D" /> class.
        /// </summary>
        /// <param name="viewport">The viewport.</param>
        public PartPreviewWorkUnitAutocad2D(ViewportEyeshotCAD viewport) : base(viewport)
        {
        }

        /// <summary>
        /// Reads the graphics data.
        /// </summary>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        protected override bool ReadGraphicsData()
        {
            // The translated progress text is set before the refresh so that the user sees it
            // while the DXF file is being read.
            SetProgressBarText(Traduction.TradWord(eu.bst(7114)));

            // update text 
            if (RefreshProgressBar())
            {
                // Check not null
                if (viewport.GraphicsData != null)
                {
                    // Check cad file
                    if (viewport.GraphicsData.CadFile != null && viewport.GraphicsData.CadFile.FileType == CadFileType.Autocad)
                    {
                        // This starts as true so that an already loaded file counts as a success
                        // without being read again.
                        bool result = true;

                        // The cast depends on the Autocad file type check above. A file of any
                        // other type never reaches this point.
                        DxfFile dxfFile = (DxfFile)viewport.GraphicsData.CadFile;

                        if (!dxfFile.IsLoaded)
                        {
                            // Reading happens only when the file is not yet loaded, so repeated
                            // previews of the same file skip the parse.
                            result &= dxfFile.Read();
                        }

                        // The file and index are assigned and the event is raised even when
                        // reading fails. Handlers therefore have to cope with a file that only
                        // partly loaded.
                        this.cadFile = dxfFile;

                        // Set index
                        entityIndex = viewport.GraphicsData.Index;
                        
                        // Call event
                        OnCadFileRead();

                        // Returns the read result, not whether the data was set. The file, index
                        // and event have already taken effect either way.
                        return result;
                    }
                }
            }

            // Returns false without touching the file, index or event when the refresh fails, when
            // there is no graphics data, or when the file is missing or is not Autocad.
            return false;
        }
    }
}
