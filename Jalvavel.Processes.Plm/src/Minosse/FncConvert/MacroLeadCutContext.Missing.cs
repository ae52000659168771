using System;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using BarBlock = Jalvavel.Fnc.BarBlock;

namespace Jalvavel.Processes.Plm.Minosse.FncConvert
{
    /// <summary>
    /// The conversion context of the macro and lead-cut checks (MinosseNestingMacroChecking.CheckForRobot, the time
    /// calculation and the robot simulation hand it to GetFncFile). The class did not come with the commit and nothing shows
    /// which blocks it converts, which parts it checks or which processes it gives a bar: each member throws.
    /// </summary>
    public class MacroLeadCutContext : IFncConvertContext
    {
        public ConvertFncBlocks GetConvertBlock(Part part)
        {
            throw new NotSupportedException("MacroLeadCutContext.GetConvertBlock: its body did not come with the commit");
        }

        public bool CanCheck(Part part)
        {
            throw new NotSupportedException("MacroLeadCutContext.CanCheck: its body did not come with the commit");
        }

        public void UpdateFncPart(PartEntity part, PrfEntity profile)
        {
            throw new NotSupportedException("MacroLeadCutContext.UpdateFncPart: its body did not come with the commit");
        }

        public BarBlock.SepProcessType? GetBarCutProcess(OptimizeCutting optimizeCutting)
        {
            throw new NotSupportedException("MacroLeadCutContext.GetBarCutProcess: its body did not come with the commit");
        }

        public BarBlock.ProcessType GetBarProcess(OptimizeCutting optimizeCutting)
        {
            throw new NotSupportedException("MacroLeadCutContext.GetBarProcess: its body did not come with the commit");
        }
    }
}
