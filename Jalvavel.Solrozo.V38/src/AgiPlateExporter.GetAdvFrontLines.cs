using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Jalvavel.Solrozo.V38
{
    /// <summary>
    /// AGI class for creating the AGI files of SolrozoProject
    /// </summary>
    internal partial class AgiPlateExporter : AgiApplication
    {
        /// <summary>
        /// Gets the front lines of an AGI nesting
        /// </summary>
        protected override IEnumerable GetAdvFrontLines(dynamic agiNesting)
        {
            // Bound at run time, so a nesting without AGIFrontLines throws a binder exception.
            if (agiNesting != null)
                return agiNesting.AGIFrontLines;
            // Callers must handle null, not an empty sequence.
            return null;
        }

        /// <summary>
        /// Creates AGI Files
        /// </summary>
        public override void CreateAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color)
        {
            try
            {
                foreach (MaterialData item in materialDataList)
                {
                    this.CreateAgiFiles(item, agiOutputPath, dprGenerationMethod, mefId);
                    // Cancellation is checked only after a material is written, so its files are
                    // complete and the remaining materials are skipped.
                    if (this.CancelPending)
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
