using System;
using System.Collections;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V310
{
    // Members of the 3.10 AgiExporter that its pieces call and that no piece (nor AgiApplication, nor a sibling version)
    // holds (those that stand in AgiApplication under another name are called by that name). They work on the CAM
    // program's nesting file through its automation objects; nothing in the tree shows their work, so they throw.
    partial class AgiExporter
    {
        private void InitContourArrays(dynamic contourArrays) => throw Missing(nameof(InitContourArrays));

        private void SetContourArrays(dynamic contourData, List<NestPart> nestParts, int mefId) => throw Missing(nameof(SetContourArrays));

        private void InitStockArrays(dynamic stockArrays) => throw Missing(nameof(InitStockArrays));

        private void SetStockArrays(dynamic stockData, List<StockPlate> stockPlates) => throw Missing(nameof(SetStockArrays));

        private void InitPlateArrays(dynamic plateArrays) => throw Missing(nameof(InitPlateArrays));

        private void InitHoleArrays(dynamic holeArrays) => throw Missing(nameof(InitHoleArrays));

        private void SetPlateArrays(dynamic plateData, List<PlateNesting> plateNestings, int dprGenerationMethod, MaterialCodeType materialCodeType, Profile_Category profileCategory) => throw Missing(nameof(SetPlateArrays));

        private List<string> GetNestingsFileNames(MaterialData materialData, dynamic agiRin) => throw Missing(nameof(GetNestingsFileNames));

        private bool HasNestingIds(MaterialData materialData, dynamic agiRin) => throw Missing(nameof(HasNestingIds));

        private void PrepareParts(dynamic partsData) => throw Missing(nameof(PrepareParts));

        private void ChangeAgiFormatToNewAgiFormat(dynamic agiFormat, StockPlate stockPlate, string formatKey) => throw Missing(nameof(ChangeAgiFormatToNewAgiFormat));

        private string GetFormatKey(string key, dynamic formatKeys) => throw Missing(nameof(GetFormatKey));

        private string GetFormatKey(string key, dynamic materialRef, string fileName) => throw Missing(nameof(GetFormatKey));

        private void ChangeCast(string casting, string formatKey) => throw Missing(nameof(ChangeCast));

        private void NestingDocumentSynchronize(dynamic applicationObject) => throw Missing(nameof(NestingDocumentSynchronize));

        private void AddPartSets(dynamic cutChildNests, List<StockPlate> stockPlates) => throw Missing(nameof(AddPartSets));

        private void CreateDprs(dynamic partSets, List<PlateNesting> plateNestings, int dprGenerationMethod, MaterialCodeType materialCodeType, Profile_Category profileCategory) => throw Missing(nameof(CreateDprs));

        private void AddPartSetsToNestings(dynamic partSets, List<PlateNesting> plateNestings) => throw Missing(nameof(AddPartSetsToNestings));

        private string SolrozoFindNameParPart(dynamic agiRin, dynamic partSet) => throw Missing(nameof(SolrozoFindNameParPart));

        private static NotSupportedException Missing(string name)
        {
            return new NotSupportedException("AgiExporter." + name + ": its body did not come with the commit");
        }

        // What the pieces' lambdas capture (as 190's AgiExporter holds them): one file date stamped on every plate
        // nesting of a material, and the automation task plate nestings are matched against by name.
        private sealed class AgiRinState
        {
            public DateTime agiFileDate;

            internal void SetFileDate(PlateNesting plateNesting)
            {
                plateNesting.FileDateUTC = agiFileDate;
            }
        }

        private sealed class PlateNestingProcessor
        {
            public DateTime agiFileDate;

            internal void Process(PlateNesting plateNesting)
            {
                plateNesting.FileDateUTC = agiFileDate;
            }
        }

        private sealed class DynamicNameComparer
        {
            public object agiNesting;

            internal bool MatchesNameDynamic(PlateNesting plateNesting)
            {
                return plateNesting.Name == (string)GetDynamicMember(agiNesting, nameof(PlateNesting.Name));
            }
        }
    }
}
