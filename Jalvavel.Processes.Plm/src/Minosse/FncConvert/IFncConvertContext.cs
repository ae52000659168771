/*
 * Hooks an fnc conversion calls: convert blocks and a check gate per part, an update of a part
 * entity from a profile entity, and bar processes per optimized cutting, the cut one nullable.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Fnc;
using Jalvavel.Fnc.Entity;
using BarBlock = Jalvavel.Fnc.BarBlock;


namespace Jalvavel.Processes.Plm.Minosse.FncConvert
{
    public interface IFncConvertContext
    {
        ConvertFncBlocks GetConvertBlock(Part part);
        bool CanCheck(Part part);
        void UpdateFncPart(PartEntity part, PrfEntity profile);
        BarBlock.SepProcessType? GetBarCutProcess(OptimizeCutting optimizeCutting);
        BarBlock.ProcessType GetBarProcess(OptimizeCutting optimizeCutting);
    }
}
