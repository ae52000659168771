/*
 * Computes a bar's time on a coping workstation. It starts from the base bar time and adds each
 * optimized cutting item's part time multiplied by that item's quantity. The part time comes from
 * the spreadsheet calculator when one is set. Otherwise it comes from a new CopingPartTimeCalc
 * configured with the same TolId, WsId, MatId and Parameters.
 */
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
{
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Base;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.WsCutParamset;
    using Jalvavel.Processes.Plm.TimeCalculation.Part;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Cam3D.BaseData;
    using NormeLin;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Tools;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;


    /// <summary>
    /// Calcul le temps de coupe d'une barre pour un poste d'usinage de coupe
    /// </summary>
    public sealed class CopingBarTimeCalc : BarTimeCalc
    {
        public override double Calculate()
        {
            double calcTime = base.Calculate();

            if (OptimizeCutting != null)
            {
                // When OptimizeCutting is null or has no child rows, the result is just the base
                // time.
                if (OptimizeCutting.ChildRows != null && OptimizeCutting.ChildRows.Count > 0)
                {

                    foreach (OptimizeCuttingItem cuttingItem in OptimizeCutting.ChildRows)
                    {
                        if (PartTimeCalcXlsInstance != null)
                        {
                            PartTimeCalcXlsInstance.Configure(cuttingItem.NestDetRow, TolId, WsId, MatId, Parameters);
                            // Example: a part time of 2.5 with a quantity of 4 adds 10 to the
                            // total.
                            calcTime += PartTimeCalcXlsInstance.Calculate() * cuttingItem.Quantity;
                        }
                        else
                        {
                            // A fresh calculator is built for each item, so no configuration
                            // carries over from one item to the next.
                            CopingPartTimeCalc copingCalc = new Part.CopingPartTimeCalc();
                            copingCalc.Configure(cuttingItem.NestDetRow, TolId, WsId, MatId, Parameters);
                            calcTime += copingCalc.Calculate() * cuttingItem.Quantity;
                        }
                    }
                }
            }

            return calcTime;
        }
    }
}
