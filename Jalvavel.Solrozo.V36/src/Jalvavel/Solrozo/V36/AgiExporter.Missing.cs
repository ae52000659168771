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
    // file date on each plate through (its call sites are Agi.TransferNesting's CallSiteCache2).
    internal partial class AgiExporter
    {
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

        // Members of UpdateNestResults (piece .UpdateNestResults): the nesting ids a material's nesting file holds and whether the
        // material's own NedIds stand for them; nothing in the tree shows their work (the 3.5 and 3.9 libraries' own
        // pairs throw the same way).
        private List<string> GetNestIds(MaterialData materialData, dynamic connection)
        {
            throw new NotSupportedException("AgiExporter.GetNestIds: its body did not come with the commit");
        }

        private bool UseNedIds(MaterialData materialData, dynamic connection)
        {
            throw new NotSupportedException("AgiExporter.UseNedIds: its body did not come with the commit");
        }
    }
}
