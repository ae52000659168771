/*
 * Supplies a nesting's front lines and creates files for a list of materials, passing each
 * material in turn to the single-material overload and stopping early when cancellation is
 * pending.
 */
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
        /// <summary>
        /// The Lines member is looked up at runtime on the dynamic argument, and a null nesting
        /// yields null.
        /// </summary>
        protected override IEnumerable GetAdvFrontLines(dynamic agiNesting)
        {
            if (agiNesting != null)
                return agiNesting.Lines;
            return null;
        }

        public override void CreateAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color)
        {
            try
            {
                foreach (var materialData in materialDataList)
                {
                    CreateAgiFiles(materialData, agiOutputPath, dprGenerationMethod, mefId);

                    // The flag is checked only after a material finishes, so cancelling stops the
                    // loop before the next material starts.
                    if (CancelPending)
                        break;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
