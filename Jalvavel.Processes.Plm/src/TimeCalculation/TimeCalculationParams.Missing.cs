using System;

namespace Jalvavel.Processes.Plm.TimeCalculation
{
    // Written here: GetAssemblyInfo names the view of the current module as V_{Company.Db.CurrentModulePrefix}; no part
    // holds the company's module prefix, so nothing shows its value: reading it throws, and GetAssemblyInfo's own
    // error path (a failing query returns null) runs.
    public partial class TimeCalculationParams
    {
        private static class Company
        {
            internal static class Db
            {
                internal static string CurrentModulePrefix
                {
                    get { throw new NotSupportedException("Company.Db.CurrentModulePrefix: no part holds the company's module prefix"); }
                }
            }
        }
    }
}
