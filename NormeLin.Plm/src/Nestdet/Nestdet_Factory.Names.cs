using System.Data.Common;
using ValvoNia.Base;

namespace NormeLin.Plm.Nestdet
{
    public static partial class Nestdet_Factory
    {
        // The adapter the queries keep and Save writes back through (Nestdet_Factory.GetProjectContractForCutPartByNedIds); its declaration did not come with the commit.
        internal static DbDataAdapter dataAdapter;
    }
}
