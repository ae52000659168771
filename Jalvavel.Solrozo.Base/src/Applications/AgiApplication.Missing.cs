using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications
{
    // Members of AgiApplication that its pieces call and that no piece holds. AgiStr is the name the property shows;
    // the others throw, as nothing in the tree shows their work.
    internal abstract partial class AgiApplication
    {
        protected const string AgiStr = "Agi";

        protected void AddFormatNew(dynamic agiFormat, StockPlate stockPlate)
        {
            throw new NotSupportedException("AgiApplication.AddFormatNew: its body did not come with the commit");
        }

        protected void SetAgiPartSeqNo(dynamic agiPart, NestPart nestPart)
        {
            throw new NotSupportedException("AgiApplication.SetAgiPartSeqNo: its body did not come with the commit");
        }

        protected dynamic FindPartSetInviter(dynamic aRin, dynamic partSetSrc)
        {
            throw new NotSupportedException("AgiApplication.FindPartSetInviter: its body did not come with the commit");
        }

        protected void RefaireModele(dynamic format, StockPlate stockPlate, System.Collections.IEnumerable agiNestings)
        {
            throw new NotSupportedException("AgiApplication.RefaireModele: its body did not come with the commit");
        }

        protected void UpdateAgiBoundingInfos(dynamic agiNesting, StockPlate stockPlate)
        {
            throw new NotSupportedException("AgiApplication.UpdateAgiBoundingInfos: its body did not come with the commit");
        }

        protected int AgiNestingStage(dynamic agiNesting)
        {
            throw new NotSupportedException("AgiApplication.AgiNestingStage: its body did not come with the commit");
        }
    }
}
