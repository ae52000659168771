using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V35
{
    // Members of the 3.5 AgiExporter that its pieces call and that no piece (nor AgiApplication, nor a sibling version)
    // holds (those that stand in AgiApplication under another name are called by that name). They work on the CAM
    // program's nesting file through its automation objects; nothing in the tree shows their work, so they throw.
    partial class AgiExporter
    {
        // The marker of a nesting name that the file names of its offcuts and nesting files replace (the 3.10 library
        // writes "NST" in the same place).
        private const string pstRem = "NST";

        private void SetOptimizeTrials(dynamic optimizeTrials) => throw Missing(nameof(SetOptimizeTrials));

        private void SetCastingProduction(string castingProduction, dynamic castings) => throw Missing(nameof(SetCastingProduction));

        private dynamic FindCastingProduction(string formatKey, dynamic castings, string fileName) => throw Missing(nameof(FindCastingProduction));

        private bool HasNestedParts(MaterialData materialData, dynamic agiRin) => throw Missing(nameof(HasNestedParts));

        private List<string> GetNestedPartIds(MaterialData materialData, dynamic agiRin) => throw Missing(nameof(GetNestedPartIds));

        private void DeleteStockPlates(dynamic agiFormats, List<StockPlate> stockPlates) => throw Missing(nameof(DeleteStockPlates));

        private static NotSupportedException Missing(string name)
        {
            return new NotSupportedException("AgiExporter." + name + ": its body did not come with the commit");
        }

        // What UpdageAgiWs's lambda captures (as FileDateAssigner does): one file date stamped on every plate nesting.
        private sealed class AgiFileInfo
        {
            public DateTime agiFileDate;

            internal void ApplyFileDate(PlateNesting plateNesting)
            {
                plateNesting.FileDateUTC = agiFileDate;
            }
        }
    }
}
