using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Dstv;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Metadata;
using System;
using System.Windows.Forms;
using devDept.Geometry;
using ElnoRa.Graphics.Viewports;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Class PartPreviewWorkUnitExtrudedDstv2D.
    /// Implements the <see cref="ElnoRa.Graphics.WorkUnits.GraphicWorkUnitExtrudedCAD" />
    /// </summary>
    /// <seealso cref="ElnoRa.Graphics.WorkUnits.GraphicWorkUnitExtrudedCAD" />
    public sealed class PartPreviewWorkUnitExtrudedDstv2D : GraphicWorkUnitExtrudedCAD
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PartPreviewWorkUnitExtrudedDstv2D" /> class.
        /// </summary>
        /// <param name="viewport">The viewport.</param>
        public PartPreviewWorkUnitExtrudedDstv2D(ViewportEyeshotCAD viewport) : base(viewport)
        {
        }



        /// <summary>
        /// Reads the graphics data.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        protected override bool ReadGraphicsData()
        {
            // The progress text is set before the refresh so that the message is visible while the
            // file is read.
            SetProgressBarText(Traduction.TradWord(eu.bst(7140)));

            // update text 
            if (RefreshProgressBar())
            {
                // Check not null
                if (viewport.GraphicsData != null)
                {
                    // Check cad file
                    if (viewport.GraphicsData.CadFile != null && viewport.GraphicsData.CadFile.FileType == CadFileType.DSTV)
                    {
                        // The result stays true when the file is already loaded, so a cached file
                        // counts as a successful read.
                        bool result = true;

                        // This cast is safe because the file type was checked as DstvNc just
                        // above.
                        DstvFile dstvFile = (DstvFile)viewport.GraphicsData.CadFile;

                        if (!dstvFile.IsLoaded)
                        {
                            // The file is read only once; later calls reuse the loaded data.
                            result &= dstvFile.Read();
                        }

                        // The file is stored even when reading fails, and the event still fires.
                        // The caller sees the failure only through the return value.
                        this.cadFile = dstvFile;

                        // Set index
                        entityIndex = viewport.GraphicsData.Index;
                        
                        // Call event
                        OnCadFileRead();

                        return result;
                    }
                }
            }

            // Returns false when the refresh is refused, when there is no graphics data, or when
            // the file is missing or is not DSTV NC.
            return false;
        }
    }
}
