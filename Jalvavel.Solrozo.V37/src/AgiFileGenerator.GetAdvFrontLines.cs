/*
 * Reads the advance front lines from a dynamic nesting object and generates files for each
 * material in a list, stopping early once cancellation is requested.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.V37
{
    partial class AgiFileGenerator : AgiApplication
    {
        /// <summary>
        /// A null nesting yields null. Otherwise the member is bound at runtime, so an object
        /// without advanceFrontLine throws only when this is called.
        /// </summary>
        protected override IEnumerable GetAdvFrontLines(dynamic agiNesting) {
            if (agiNesting != null) {
                return agiNesting.advanceFrontLine;
            }
            return null;
        }

        public override void CreateAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, int dprGenerationMethod, int mefId,
            string userName, Color color)
        {
            try
            {
                foreach (var material in materialDataList)
                {
                    // The userName and color arguments are not passed to the per-material
                    // overload.
                    CreateAgiFiles(material, agiOutputPath, dprGenerationMethod, mefId);

                    // Cancellation is checked only after a material finishes, so the one in
                    // progress always completes.
                    if (CancelPending)
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
