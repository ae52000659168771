/*
 * Writes .agi files for a list of materials by passing each one, in list order, to the
 * single-material CreateAgiFiles overload, checking CancelPending between materials.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V35
{
    /// <summary>
    /// Agi Implementation
    /// </summary>
    internal partial class AgiExporter : AgiApplication
    {
        #region CreateAgiFiles

        /// <summary>
        /// CreateAgiFiles for materials
        /// </summary>
        public override void CreateAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color)
        {
            try
            {
                // A null list throws here; an empty list writes nothing.
                foreach (MaterialData materialData in materialDataList)
                {
                    // Create .agi files for the material
                    CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);

                    // Interrupt, no more updates
                    if (CancelPending == true)
                    {
                        // Cancel is seen only after a material finishes, so the current one
                        // completes and later ones are skipped.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from any material ends the loop and reaches the caller.
                throw ex;
            }
        }

        #endregion
    }
}
