// The column names under which 053's job screen (FormFabJobManager, another version) builds its parts grid: the
// validation status, workstation, result and its unit, quantity to produce and user GUID columns. No query of this
// tree gives these columns (the job screen's query, RequestGetByMefId, selects Nestdet.*/Fabdet.* of another layout),
// so each name throws.
using System;

namespace NormeLin.Plm.Fabdet
{
    public partial class Fabdet_Row
    {
        public static string ValSTATUSName => throw new NotImplementedException("Fabdet_Row.ValSTATUSName: no query gives this column");

        public static string WS_NAMName => throw new NotImplementedException("Fabdet_Row.WS_NAMName: no query gives this column");

        public static string VAL_REALName => throw new NotImplementedException("Fabdet_Row.VAL_REALName: no query gives this column");

        public static string VAL_REAL_UNITName => throw new NotImplementedException("Fabdet_Row.VAL_REAL_UNITName: no query gives this column");

        public static string NEST_TO_PRODUCENAME => throw new NotImplementedException("Fabdet_Row.NEST_TO_PRODUCENAME: no query gives this column");

        public static string GuidUserName => throw new NotImplementedException("Fabdet_Row.GuidUserName: no query gives this column");

        // The part link GUID 053's base nesting manager matches a job part to its nesting details by; no query gives it.
        public object LMF_GUID => throw new NotImplementedException("Fabdet_Row.LMF_GUID: no query gives this column");
    }
}
