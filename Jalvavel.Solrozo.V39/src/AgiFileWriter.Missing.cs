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

        // Members of UpdateNestResults (piece .UpdateNestResults): the part keys a material's nesting file holds and whether its nesting
        // is full; nothing in the tree shows their work (the 3.5 library's own pair throws the same way).
        private List<string> GetPartKeys(MaterialData materialData, dynamic agiContext)
        {
            throw new NotSupportedException("AgiFileWriter.GetPartKeys: its body did not come with the commit");
        }

        private bool IsFullNesting(MaterialData materialData, dynamic agiContext)
        {
            throw new NotSupportedException("AgiFileWriter.IsFullNesting: its body did not come with the commit");
        }

        // The material table names a nesting's name carries and its result files are named by; no part gives them.
        private static class AGIMatFile
        {
            public static string TABLE_MATERIAL_NAME => throw new NotSupportedException("AgiFileWriter.AGIMatFile.TABLE_MATERIAL_NAME: its value did not come with the commit");

            public static string TABLE_MATERIAL_NAME_SOLROZO => throw new NotSupportedException("AgiFileWriter.AGIMatFile.TABLE_MATERIAL_NAME_SOLROZO: its value did not come with the commit");
        }

        // What UpdateNestingInfo's (piece .Optimize) lambdas capture: the nesting a plate nesting is matched to by name, and the
        // plate nesting whose stock plate a sheet is matched to by id.
        private sealed class NestingContext
        {
            public Agi34.AgiNesting agiNesting;

            internal bool MatchesNestingName(PlateNesting plateNesting)
            {
                return plateNesting.Name == agiNesting.Name;
            }
        }

        private sealed class PlateNestingContext
        {
            public PlateNesting plateNesting;

            internal bool MatchesStockPlateId(StockPlate stockPlate)
            {
                return plateNesting.StockPlate != null && stockPlate.Id == plateNesting.StockPlate.Id;
            }
        }
    }
}
