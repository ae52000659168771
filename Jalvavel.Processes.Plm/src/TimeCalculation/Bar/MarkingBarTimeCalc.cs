/*
 * Adds to the base bar time each nested part's marking time multiplied by its quantity; with no
 * OptimizeCutting, or no child rows, only the base time is returned.
 */
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Processes.Plm.TimeCalculation.Part;

namespace Jalvavel.Processes.Plm.TimeCalculation.Bar;

public sealed class MarkingBarTimeCalc : BarTimeCalc
{
    public override double Calculate()
    {
        var res = base.Calculate();

        if (OptimizeCutting != null)
        {
            if (OptimizeCutting.ChildRows != null && OptimizeCutting.ChildRows.Count > 0)
            {
                // need to run for child tree items first
                foreach (OptimizeCuttingItem optItem in OptimizeCutting.ChildRows)
                {
                    if (PartTimeCalcXlsInstance != null)
                    {
                        // The shared instance is reconfigured for each row before Calculate, so
                        // each result reflects that row rather than the previous one.
                        PartTimeCalcXlsInstance.Configure(optItem.NestDetRow!, TolId, WsId, MatId, Parameters);
                        // Example: a base of 10 plus a part time of 2 with Quantity 4 gives 18.
                        res += PartTimeCalcXlsInstance.Calculate() * optItem.Quantity;
                    }
                    else
                    {
                        var child = new MarkingPartTimeCalc();
                        child.Configure(optItem.NestDetRow!, TolId, WsId, MatId, Parameters);
                        res += child.Calculate() * optItem.Quantity;
                    }
                }
            }
        }
        return res;
    }
}
