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

        private int ManualRemainingQty() => throw new NotSupportedException("NestDorrevikAuto.RemainingQty (manual bar): its body did not come with the commit");
    }

    public partial class NestDorrevikAutoCollection
    {
        public void SortCollection() => throw new NotSupportedException("NestDorrevikAutoCollection.SortCollection: its body did not come with the commit");
    }
}
