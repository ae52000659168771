using System;
using System.Data;

namespace NormeLin.Plm.Fabdet
{
    // Members that Fabdet_Factory (another version) calls and whose bodies did not come with the commit.
    public static partial class Fabdet_Factory
    {
        public static DataTable GetFabdetQty(int mefId) => throw new NotSupportedException("Fabdet_Factory.GetFabdetQty: its body did not come with the commit");
    }

    // Filter pieces the nested-quantity matching of Fabdet_Factory adds per dimension; their texts did not come with the commit.
    internal static class QueryPartsNestdet
    {
        public static string AndFabdetLongueur => throw new NotSupportedException("QueryPartsNestdet.AndFabdetLongueur: its body did not come with the commit");
        public static string AndFabdetLargeur => throw new NotSupportedException("QueryPartsNestdet.AndFabdetLargeur: its body did not come with the commit");
        public static string AndFabdetAngle => throw new NotSupportedException("QueryPartsNestdet.AndFabdetAngle: its body did not come with the commit");
    }
}
