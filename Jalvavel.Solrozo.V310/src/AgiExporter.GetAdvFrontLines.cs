/*
 * Exports AGI files for each material in a list, stopping early once cancellation is pending, and
 * reads the AVFR member from a dynamic nesting object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V310
{
    /// <summary> AGI Application </summary>
    internal partial class AgiExporter : AgiApplication
    {
        protected override IEnumerable GetAdvFrontLines(dynamic agiNesting)
        {
            if (agiNesting != null)
            {
                // AVFR is looked up at runtime, so the nesting object must expose that member.
                return agiNesting.AVFR;
            }

            return null;
        }

        public override void CreateAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color)
        {
            try
            {
                foreach (MaterialData materialData in materialDataList)
                {
                    CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);

                    // Cancellation is checked only after a material is fully exported, so the
                    // current one always finishes and only later materials are skipped.
                    if (CancelPending)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
