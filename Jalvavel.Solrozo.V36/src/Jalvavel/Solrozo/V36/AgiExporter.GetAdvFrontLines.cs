/*
 * Supplies the ADVFREF collection of a nesting object, or null when no nesting is given, and
 * creates the files for each material in a list one at a time through the per-material overload,
 * stopping early once a cancel is pending.
 */
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        protected override IEnumerable GetAdvFrontLines(dynamic agiNesting)
        {
            bool result;
            if (agiNesting == null)
            {
                result = false;
            }
            else
            {
                result = true;
            }
            IEnumerable enumerable = null;
            if (result)
            {
                // The member is bound at run time, so an object without ADVFREF fails here rather
                // than at compile time.
                enumerable = agiNesting.ADVFREF;
            }
            return enumerable;
        }

        public override void CreateAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color)
        {
            try
            {
                foreach (MaterialData list in materialDataList)
                {
                    CreateAgiFiles(list, agiOutputPath, dprGenerationMethod, mefId);
                    // Cancellation is checked only after a material finishes, so the one in
                    // progress always completes.
                    if (base.CancelPending)
                    {
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }
    }
}
