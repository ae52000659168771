using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    // The routines the exporter's pieces call to fill the AGI document's sections (rims, contour parts, stock plates,
    // boundary gaps, remnant nestings, formats) and its default mouths pattern: no piece of any version holds them and
    // nothing in the tree shows their work or values, so they throw. AgiFileInfo is the state UpdageAgiWs stamps the
    // file date on each plate through, and CallSiteCache2 its call sites.
    internal partial class AgiExporter
    {
        // The call sites UpdageAgiWs creates on first use and reuses (as 3.7's CallSiteCache2 holds its own).
        private static class CallSiteCache2
        {
            public static CallSite<Action<CallSite, object, string, double, string>> WriteLabel;
            public static CallSite<Action<CallSite, object, double, double, double, int>> SetSizes;
            public static CallSite<Action<CallSite, AgiExporter, object>> SetOwnerValue;
            public static CallSite<Func<CallSite, object, object>> GetSizeValue;
        }

        private sealed class AgiFileInfo
        {
            public DateTime agiFileDate;

            public void ApplyPlateFileDate(PlateNesting plate)
            {
                plate.FileDateUTC = agiFileDate;
            }
        }

        private static class AGIRINConstant
        {
            public static string DefaultMouthsPattern => throw new NotSupportedException("AgiExporter.AGIRINConstant.DefaultMouthsPattern: its value did not come with the commit");
        }

        private void RINReserveRim(object rimCount)
        {
            throw new NotSupportedException("AgiExporter.RINReserveRim: its body did not come with the commit");
        }

        private void RINCreateContourPartsV33(object contourParts, List<NestPart> nestParts, int mefId)
        {
            throw new NotSupportedException("AgiExporter.RINCreateContourPartsV33: its body did not come with the commit");
        }

        private void CreateStPlates(object stockPlatesData, List<StockPlate> stockPlates)
        {
            throw new NotSupportedException("AgiExporter.CreateStPlates: its body did not come with the commit");
        }

        private void RINCreateBoundaryGapEx(object rimCount)
        {
            throw new NotSupportedException("AgiExporter.RINCreateBoundaryGapEx: its body did not come with the commit");
        }

        private void RINCreateRemnantNestingV36(object nestings, List<PlateNesting> plateNestings, int dprGenerationMethod, MaterialCodeType materialCodeType, Profile_Category profileCategory)
        {
            throw new NotSupportedException("AgiExporter.RINCreateRemnantNestingV36: its body did not come with the commit");
        }

        private string GetPartSetWay(object document, object partSet)
        {
            throw new NotSupportedException("AgiExporter.GetPartSetWay: its body did not come with the commit");
        }

        private void AddStockPlates(object stockFormats, List<StockPlate> stockPlates)
        {
            throw new NotSupportedException("AgiExporter.AddStockPlates: its body did not come with the commit");
        }

        private void AddFloatNestings(object nestings, List<PlateNesting> plateNestings)
        {
            throw new NotSupportedException("AgiExporter.AddFloatNestings: its body did not come with the commit");
        }

        private Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage GetNestingStageFromStage(object mainData)
        {
            throw new NotSupportedException("AgiExporter.GetNestingStageFromStage: its body did not come with the commit");
        }

        private List<GenericTool> GetToolList(object mainData)
        {
            throw new NotSupportedException("AgiExporter.GetToolList: its body did not come with the commit");
        }

        private void Select(object id)
        {
            throw new NotSupportedException("AgiExporter.Select: its body did not come with the commit");
        }

        private object GetAgiAdditionalData(string key, object additionalData)
        {
            throw new NotSupportedException("AgiExporter.GetAgiAdditionalData: its body did not come with the commit");
        }

        private void ChangeAgiStockPlate(object agiItem, StockPlate stockPlate, object additionalData)
        {
            throw new NotSupportedException("AgiExporter.ChangeAgiStockPlate: its body did not come with the commit");
        }

        private object FindFormat(string formatKey, string agiFileName, string stockPlateFileName)
        {
            throw new NotSupportedException("AgiExporter.FindFormat: its body did not come with the commit");
        }

        private void SetFormatMaterial(string castingProduction, object format)
        {
            throw new NotSupportedException("AgiExporter.SetFormatMaterial: its body did not come with the commit");
        }

        // The overrides below stand here while the pieces that hold them (AgiExporter.6, .7, .10, .11, .13 and .14) are
        // out of the build (see the project file); drop them when those files come in.
        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            throw new NotSupportedException("AgiExporter.ReadAgiFiles: its piece is not yet in the build");
        }

        public override List<Exception> Optimize(List<MaterialData> materialDataList, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
            throw new NotSupportedException("AgiExporter.Optimize: its piece is not yet in the build");
        }

        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            throw new NotSupportedException("AgiExporter.Update: its piece is not yet in the build");
        }

        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            throw new NotSupportedException("AgiExporter.UpdateNestResults: its piece is not yet in the build");
        }

        public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null)
        {
            throw new NotSupportedException("AgiExporter.UpdateNestingInfo: its piece is not yet in the build");
        }

        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            throw new NotSupportedException("AgiExporter.Explode: its piece is not yet in the build");
        }

        public override void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color)
        {
            throw new NotSupportedException("AgiExporter.UpdateWs: its piece is not yet in the build");
        }

        public override void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false)
        {
            throw new NotSupportedException("AgiExporter.MergeFromAgi: its piece is not yet in the build");
        }
    }
}
