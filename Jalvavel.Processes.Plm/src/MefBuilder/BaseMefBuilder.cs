/*
 * Abstract process base that keeps the UsinageInfos given at construction and, through
 * AffecteUsinages, reapplies the selected usinage kinds to one it_mef_3d_part row, identified by
 * wImef3dPartId. Each kind it applies is deleted first and then added again.
 */
using System.Collections.Generic;
using NormeLin.Plm.MefBuilder;

namespace Jalvavel.Processes.Plm.MefBuilder
{
    public abstract class BaseMefBuilder<TArgs, TResult> : ApplicationProcess<TArgs, TResult>
        where TArgs : MefBuilderArgs
        where TResult : MefBuilderResult
    {
        protected UsinageInfos usiInfos;

        public BaseMefBuilder(UsinageInfos usiInfos)
        {
            this.usiInfos = usiInfos;
        }

        /// <summary>
        /// The id is wrapped in a one-element list because every factory call takes a list of ids.
        /// The blocks run in a fixed order, and each pair deletes before it adds.
        /// </summary>
        protected void AffecteUsinages(int slcId)
        {
            List<int> strIds = new List<int>() { slcId };

            // Finition and traitement share one delete/add pair that receives both flags, so it
            // runs when either flag is set.
            if (usiInfos.UsinageFinition || usiInfos.UsinageTraitement)
            {
                NormeLin.Base.Treatment_Tooling.Treatment_Tooling_Factory.DeleteUsinageTraitementFinition("it_mef_3d_part", "wImef3dPartId", strIds, usiInfos.UsinageTraitement, usiInfos.UsinageFinition);
                NormeLin.Base.Treatment_Tooling.Treatment_Tooling_Factory.AffecteUsinageTraitementFinition("it_mef_3d_part", "wImef3dPartId", strIds, usiInfos.UsinageTraitement, usiInfos.UsinageFinition);
            }

            // A zero or negative UsinageAssemblage skips this step.
            if (usiInfos.UsinageAssemblage > 0)
            {
                NormeLin.Plm.PartTool.PartTool_Factory.DeleteUsinageAssemblage("it_mef_3d_part", "wImef3dPartId", strIds, usiInfos.UsinageAssemblage);
                NormeLin.Plm.PartTool.PartTool_Factory.AddUsinageAssemblage("it_mef_3d_part", "wImef3dPartId", strIds, usiInfos.UsinageAssemblage);
            }
            if (usiInfos.UsinageStandard)
            {
                NormeLin.Plm.ToolStd.ToolStd_Factory.DeleteUsinageStandard("it_mef_3d_part", "wImef3dPartId", strIds);
                NormeLin.Plm.ToolStd.ToolStd_Factory.AffecteUsinageStandard("it_mef_3d_part", "wImef3dPartId", strIds);
            }

            // This runs on every call, whatever the flags.
            NormeLin.Plm.PartTool.PartTool_Factory.AffecteUsiCoupeContour("it_mef_3d_part", "wImef3dPartId", strIds);
        }
    }
}
