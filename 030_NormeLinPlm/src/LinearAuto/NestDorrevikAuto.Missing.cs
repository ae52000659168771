using System;
using System.Data;

namespace NormeLin.Plm.LinearAuto
{
    // Members of NestDorrevikAuto whose callers show no body (which limit, profile test, storage columns).
    public partial class NestDorrevikAuto
    {
        public double BAR_RIB_MAX => throw new NotSupportedException("NestDorrevikAuto.BAR_RIB_MAX: its body did not come with the commit");

        public bool IsEqualAngle() => throw new NotSupportedException("NestDorrevikAuto.IsEqualAngle: its body did not come with the commit");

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
