using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V37
{
    // Members that AgiApplication declares abstract and that no piece of this version holds. UpdateWs and MergeFromAgi
    // hand on to this version's own UpdageAgiWs and MergeFromAgi pieces, as V39's AgiFileWriter does; the others throw,
    // as nothing in the tree shows their work over this version's document model. Below them, the routines that
    // CreateAgiFiles and MergeFromAgi call to write the document's sections (parts, stock plates, print options,
    // nestings): no piece of any version holds them and nothing shows the sections' fields, so they throw too.
    internal partial class AgiFileGenerator
    {
        // The state UpdageAgiWs stamps the file date on each plate through.
        private sealed class AgiFileState
        {
            public DateTime agiFileDate;

            public void de(PlateNesting plate)
            {
                plate.FileDateUTC = agiFileDate;
            }
        }

        private void WriteOptionPartsName(object optionPartsName)
        {
            throw new NotSupportedException("AgiFileGenerator.WriteOptionPartsName: its body did not come with the commit");
        }

        private void WriteNest(object nest, List<NestPart> nestParts, int mefId)
        {
            throw new NotSupportedException("AgiFileGenerator.WriteNest: its body did not come with the commit");
        }

        private void WriteInstock(object instock)
        {
            throw new NotSupportedException("AgiFileGenerator.WriteInstock: its body did not come with the commit");
        }

        private void WritePuts(object puts, List<StockPlate> stockPlates)
        {
            throw new NotSupportedException("AgiFileGenerator.WritePuts: its body did not come with the commit");
        }

        private void WritePrint(object print)
        {
            throw new NotSupportedException("AgiFileGenerator.WritePrint: its body did not come with the commit");
        }

        private void WriteTblT(object tblT)
        {
            throw new NotSupportedException("AgiFileGenerator.WriteTblT: its body did not come with the commit");
        }

        private void WriteListDt(object listDt, List<PlateNesting> plateNestings, int dprGenerationMethod, MaterialCodeType materialCodeType, Profile_Category profileCategory)
        {
            throw new NotSupportedException("AgiFileGenerator.WriteListDt: its body did not come with the commit");
        }

        private string PartSet_Tag(object document, AgiModel.AgiPartSet partSet)
        {
            throw new NotSupportedException("AgiFileGenerator.PartSet_Tag: its body did not come with the commit");
        }

        private void AddSourceScraps(object nestings, List<StockPlate> scraps)
        {
            throw new NotSupportedException("AgiFileGenerator.AddSourceScraps: its body did not come with the commit");
        }

        private void NestCombinations(object plateNestings, List<PlateNesting> createdPlateNestings, int dprGenerationMethod, MaterialCodeType materialCodeType, Profile_Category profileCategory)
        {
            throw new NotSupportedException("AgiFileGenerator.NestCombinations: its body did not come with the commit");
        }

        private void AddSourceNestings(object plateNestings, List<PlateNesting> createdPlateNestings)
        {
            throw new NotSupportedException("AgiFileGenerator.AddSourceNestings: its body did not come with the commit");
        }

        public override void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color)
        {
            foreach (MaterialData md in bradavanMaterialData)
            {
                string agiFilePath = Path.Combine(agiOutputPath, md.GetFileName());

                if (File.Exists(agiFilePath))
                {
                    ReadStages(md, agiOutputPath);
                    UpdageAgiWs(md, agiFilePath);
                }
            }
        }

        public override void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false)
        {
            var agiSrc = agiAppSrc as AgiFileGenerator;
            if (agiSrc == null) return;
            MergeFromAgi(materialData, agiSrc, dprGenerationMethod, forceExplode);
        }

        public override List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath)
        {
            throw new NotSupportedException("AgiFileGenerator.ReadStages: its body did not come with the commit");
        }

        public override void UpdateFormatsIds(List<MaterialData> bradavanMaterialData, string agiOutputPath, Dictionary<int, int> newFormatsIds)
        {
            throw new NotSupportedException("AgiFileGenerator.UpdateFormatsIds: its body did not come with the commit");
        }

        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            throw new NotSupportedException("AgiFileGenerator.Update: its body did not come with the commit");
        }

        public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null)
        {
            throw new NotSupportedException("AgiFileGenerator.UpdateNestingInfo: its body did not come with the commit");
        }

        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            throw new NotSupportedException("AgiFileGenerator.Explode: its body did not come with the commit");
        }

        public override void ChangeAgiFormats(MaterialData md, Dictionary<int, int> newFormatsIds)
        {
            throw new NotSupportedException("AgiFileGenerator.ChangeAgiFormats: its body did not come with the commit");
        }

        public override void UpdateAgiFormatCasting(MaterialData md)
        {
            throw new NotSupportedException("AgiFileGenerator.UpdateAgiFormatCasting: its body did not come with the commit");
        }

        // Members of UpdateNestResults (piece .UpdateNestResults): the part keys of a material's nesting file that are no longer stacked
        // and whether the whole material is; nothing in the tree shows their work (the 3.5 and 3.9 libraries' own pairs
        // throw the same way).
        private List<string> GetUnstackedPartKeys(MaterialData materialData, dynamic connection)
        {
            throw new NotSupportedException("AgiFileGenerator.GetUnstackedPartKeys: its body did not come with the commit");
        }

        private bool IsWholeMaterialUnstacked(MaterialData materialData, dynamic connection)
        {
            throw new NotSupportedException("AgiFileGenerator.IsWholeMaterialUnstacked: its body did not come with the commit");
        }
    }
}
