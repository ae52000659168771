using System;
using System.Collections;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.SolrozoCam
{
    // Members that AgiApplication declares abstract in the form this application does not hold (it holds
    // GetPartsUsedInAgi by part guid and MergeFromAgi between two material data, of another version); they throw, as
    // nothing in the tree shows their work through the SolrozoCam loader.
    internal partial class Agi
    {
        public override PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null)
        {
            throw new NotSupportedException("Agi.GetPartsUsedInAgi: its body did not come with the commit");
        }

        public override void MergeFromAgi(MaterialData materialData, IAgiApplication agiAppSrc, int dprGenerationMethod, string userName, bool forceExplode = false)
        {
            throw new NotSupportedException("Agi.MergeFromAgi: its body did not come with the commit");
        }

        protected override IEnumerable GetAdvFrontLines(object agiNesting)
        {
            throw new NotSupportedException("Agi.GetAdvFrontLines: its body did not come with the commit");
        }

        public override void Explode(List<MaterialData> materialDataList, string agiOutputPath, int sourceNestDorrevikId, Dictionary<int, string> nestDorrevikIdsWithBarGuids)
        {
            throw new NotSupportedException("Agi.Explode: its body did not come with the commit");
        }
    }
}
