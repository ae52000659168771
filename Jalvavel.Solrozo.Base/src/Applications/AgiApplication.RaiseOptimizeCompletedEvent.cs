/*
 * Passes an AGI file path and material data to the handlers of three events, and offers two
 * overloads that report whether plate parameters differ from a MaterialData. One overload reads
 * wsName, thickness and material code from an object through a late-bound call. The other checks
 * the stock plates of plate nestings. Both treat a thickness as changed only beyond
 * Param.ProfileThicknessTolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Ini;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.UI;


namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        protected void RaiseOptimizeCompletedEvent(string agiFilePath,MaterialData materialData)
        {
            // The null test skips raising when no handler is attached.
            if (OptimizeCompleted != null)
                OptimizeCompleted(agiFilePath, materialData);
        }

        protected void RaiseBeforePathFinderEvent(string agiFilePath, MaterialData materialData)
        {
            if (BeforePathFinder != null)
                BeforePathFinder(agiFilePath,materialData);
        }

        protected void RaisePathFinderCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            if (PathFinderCompleted != null)
                PathFinderCompleted(agiFilePath, materialData);
        }


        protected bool IsPlateParamsModified(MaterialData materialData, object aRin)
        {
            string materialCode = "";
            string wsName = "";
            double thickness = 0;

            ((dynamic)aRin).ReadWriteIniFile(ref wsName, ref thickness, ref materialCode);
            // Any one mismatch means modified. For example, thicknesses of 2.0 and 2.05 count as
            // changed only if the tolerance is below 0.05.
            if (wsName != materialData.WsName || Math.Abs(thickness - materialData.Thickness) > Param.ProfileThicknessTolerance || materialCode != materialData.MaterialCode)
                return true;

            return false;
        }


        protected bool IsPlateParamsModified(MaterialData materialData, List<PlateNesting> plateNestings)
        {
            //Check modified
            foreach (PlateNesting plateNesting in plateNestings)
            {
                // Nestings without a stock plate are ignored, so an empty list gives false. This
                // overload does not compare wsName.
                if (plateNesting.StockPlate == null)
                    continue;

                if (plateNesting.StockPlate.MaterialCode != materialData.MaterialCode)
                    return true;

                if (Math.Abs(plateNesting.StockPlate.Thickness - materialData.Thickness) > Param.ProfileThicknessTolerance)
                {
                    return true;
                }
            }
            return false;
        }
    }

}
