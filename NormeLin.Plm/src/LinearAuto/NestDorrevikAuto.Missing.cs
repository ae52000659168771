using System;
using System.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;

namespace NormeLin.Plm.LinearAuto
{
    // Members of NestDorrevikAuto whose callers show no body (which limit, storage columns), and its equal-angle test.
    public partial class NestDorrevikAuto
    {
        public double BAR_RIB_MAX => throw new NotSupportedException("NestDorrevikAuto.BAR_RIB_MAX: its body did not come with the commit");

        // An angle of equal legs (CamBuilder's test: an angle category, then ProfileHelper.IsEqualAngle on its dimensions).
        public bool IsEqualAngle() => ProfileRow != null && ProfileRow.GetCategory().IsAngle() && ProfileHelper.IsEqualAngle(ProfileRow);

        public bool IsOkForStorage(int wsId, DataTable wsCutStorageTable) => throw new NotSupportedException("NestDorrevikAuto.IsOkForStorage: its body did not come with the commit");

        internal object MemberwiseCopy() => MemberwiseClone();

        private int ManualRemainingQty() => throw new NotSupportedException("NestDorrevikAuto.RemainingQty (manual bar): its body did not come with the commit");
    }

    public partial class NestDorrevikAutoCollection
    {
        public void SortCollection() => throw new NotSupportedException("NestDorrevikAutoCollection.SortCollection: its body did not come with the commit");

        /// <summary>
        /// A copy for one candidate solution (082's LinearAuto Algo): each source is copied, with the bars already drawn
        /// from it, so the candidate draws on its own; sources whose priority is above priorityMaxStock are left out.
        /// </summary>
        public NestDorrevikAutoCollection Clone(int priorityMaxStock)
        {
            var result = new NestDorrevikAutoCollection();
            foreach (NestDorrevikAuto item in this)
            {
                if (item.Priority <= priorityMaxStock)
                    result.Add((NestDorrevikAuto)item.MemberwiseCopy());
            }
            return result;
        }
    }
}
