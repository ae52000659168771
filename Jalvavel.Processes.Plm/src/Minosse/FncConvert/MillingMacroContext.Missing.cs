using System;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Base.ToolMill;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using BarBlock = Jalvavel.Fnc.BarBlock;

namespace Jalvavel.Processes.Plm.Minosse.FncConvert
{
    /// <summary>
    /// The conversion context of the saw's milling-macro check (MinosseNestingMacroChecking.CheckForSaw), over the
    /// workstation's milling tools. The class did not come with the commit and nothing shows its conversion rules: each
    /// member throws.
    /// </summary>
    public class MillingMacroContext : IFncConvertContext
    {
        private readonly ToolMill_Table toolMillTable;

        public MillingMacroContext(ToolMill_Table toolMillTable)
        {
            this.toolMillTable = toolMillTable;
        }

        public ConvertFncBlocks GetConvertBlock(Part part)
        {
            throw new NotSupportedException("MillingMacroContext.GetConvertBlock: its body did not come with the commit");
        }

        public bool CanCheck(Part part)
        {
            throw new NotSupportedException("MillingMacroContext.CanCheck: its body did not come with the commit");
        }

        public void UpdateFncPart(PartEntity part, PrfEntity profile)
        {
            throw new NotSupportedException("MillingMacroContext.UpdateFncPart: its body did not come with the commit");
        }

        public BarBlock.SepProcessType? GetBarCutProcess(OptimizeCutting optimizeCutting)
        {
            throw new NotSupportedException("MillingMacroContext.GetBarCutProcess: its body did not come with the commit");
        }

        public BarBlock.ProcessType GetBarProcess(OptimizeCutting optimizeCutting)
        {
            throw new NotSupportedException("MillingMacroContext.GetBarProcess: its body did not come with the commit");
        }
    }
}
