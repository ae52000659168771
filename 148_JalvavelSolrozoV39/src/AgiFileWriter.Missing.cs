using System;
using System.Collections.Generic;
using System.Drawing;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V39
{
    // The routines the writer's pieces call to fill the AGI document's sections (order of cut, picking of parts, stock
    // plates and nestings, laser, nestings, formats, the drawing desk) and the names of its class id and preference
    // file: no piece of any version holds them and nothing in the tree shows their work or values, so they throw.
    internal partial class AgiFileWriter
    {
        private static class ProgIds
        {
            public static string AGIRIN => throw new NotSupportedException("AgiFileWriter.ProgIds.AGIRIN: its value did not come with the commit");
        }

        private static class FileNames
        {
            public enum Item
            {
                Preference
            }

            public static string Values(Item item) => throw new NotSupportedException("AgiFileWriter.FileNames.Values: its values did not come with the commit");
        }

        private static class ConstantDefinition
        {
            public static class Application
            {
                public static Guid AgiGuid => throw new NotSupportedException("AgiFileWriter.ConstantDefinition.Application.AgiGuid: its value did not come with the commit");
            }
        }

        private void Order_Of_CutAuto(object orderOfCut)
        {
            throw new NotSupportedException("AgiFileWriter.Order_Of_CutAuto: its body did not come with the commit");
        }

        private void PickingNestParts(object picking, List<NestPart> nestParts, int mefId)
        {
            throw new NotSupportedException("AgiFileWriter.PickingNestParts: its body did not come with the commit");
        }

        private void PickingStockPlates(object picking, List<StockPlate> stockPlates)
        {
            throw new NotSupportedException("AgiFileWriter.PickingStockPlates: its body did not come with the commit");
        }

        private void Laser_ON(object laser)
        {
            throw new NotSupportedException("AgiFileWriter.Laser_ON: its body did not come with the commit");
        }

        private void PickingPlateNestings(object picking, List<PlateNesting> plateNestings, int dprGenerationMethod, MaterialCodeType materialCodeType, Profile_Category profileCategory)
        {
            throw new NotSupportedException("AgiFileWriter.PickingPlateNestings: its body did not come with the commit");
        }

        private void CreateNestings(object nestings)
        {
            throw new NotSupportedException("AgiFileWriter.CreateNestings: its body did not come with the commit");
        }

        private int ConvertToNestingStage(object stageAgi)
        {
            throw new NotSupportedException("AgiFileWriter.ConvertToNestingStage: its body did not come with the commit");
        }

        private List<GenericTool> ConvertToTool(object stageAgi)
        {
            throw new NotSupportedException("AgiFileWriter.ConvertToTool: its body did not come with the commit");
        }

        private void SetIndirectAddress(object group)
        {
            throw new NotSupportedException("AgiFileWriter.SetIndirectAddress: its body did not come with the commit");
        }

        private string GetAgiFormatName(string formatKey, object name)
        {
            throw new NotSupportedException("AgiFileWriter.GetAgiFormatName: its body did not come with the commit");
        }

        private void SetAgiFormatLength(object agiFormat, StockPlate stockPlate, string formatName)
        {
            throw new NotSupportedException("AgiFileWriter.SetAgiFormatLength: its body did not come with the commit");
        }

        private object StockPlateFormat(string formatKey, object encodage, string fileName)
        {
            throw new NotSupportedException("AgiFileWriter.StockPlateFormat: its body did not come with the commit");
        }

        private void CastingAdd(string castingProduction, object format)
        {
            throw new NotSupportedException("AgiFileWriter.CastingAdd: its body did not come with the commit");
        }

        private string m_DrawingDesk_Get(object document, Agi34.AgiPartSet partSet)
        {
            throw new NotSupportedException("AgiFileWriter.m_DrawingDesk_Get: its body did not come with the commit");
        }

        private void m_DrawingDesk_set(object drawingDesk, object values)
        {
            throw new NotSupportedException("AgiFileWriter.m_DrawingDesk_set: its body did not come with the commit");
        }

        private void PlatenNester_AddNestings(object project, List<PlateNesting> plateNestings, int dprGenerationMethod, MaterialCodeType materialCodeType, Profile_Category profileCategory)
        {
            throw new NotSupportedException("AgiFileWriter.PlatenNester_AddNestings: its body did not come with the commit");
        }

        private void PlateFormatLib_AddFormat(object project, List<PlateNesting> plateNestings)
        {
            throw new NotSupportedException("AgiFileWriter.PlateFormatLib_AddFormat: its body did not come with the commit");
        }

        // The overrides below stand here while the pieces that hold them (AgiFileWriter.5, .6, .9, .10, .11 and .12) are
        // out of the build (see the project file); drop them when those files come in.
        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> materialDataList, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            throw new NotSupportedException("AgiFileWriter.ReadAgiFiles: its piece is not yet in the build");
        }

        public override List<Exception> Optimize(List<MaterialData> materialDataList, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
            throw new NotSupportedException("AgiFileWriter.Optimize: its piece is not yet in the build");
        }

        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            throw new NotSupportedException("AgiFileWriter.Update: its piece is not yet in the build");
        }

        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            throw new NotSupportedException("AgiFileWriter.UpdateNestResults: its piece is not yet in the build");
        }

        public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null)
        {
            throw new NotSupportedException("AgiFileWriter.UpdateNestingInfo: its piece is not yet in the build");
        }

        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            throw new NotSupportedException("AgiFileWriter.Explode: its piece is not yet in the build");
        }

        public override void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color)
        {
            throw new NotSupportedException("AgiFileWriter.UpdateWs: its piece is not yet in the build");
        }

        public override void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false)
        {
            throw new NotSupportedException("AgiFileWriter.MergeFromAgi: its piece is not yet in the build");
        }
    }
}
