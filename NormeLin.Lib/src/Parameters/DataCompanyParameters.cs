/*
 * Parameters keyed by an integer company id, with one parsed setting, StartTest.
 */
using NormeLin.Lib.Enums;
using ObvaTec.Parameters;

namespace NormeLin.Lib.Parameters;

public class DataCompanyParameters : ApplicationParameters<int>
{
    /// <summary>
    /// Splits on commas, drops entries that are not integers or not defined in the enum, and
    /// removes duplicates. For example, "2,x,2" gives {2} if 2 is defined, and an empty string
    /// gives an empty set.
    /// </summary>
    public ApplicationParameterDefinition<HashSet<StartTestMessage>, string> StartTest => Get("StartTest", (string i) =>
        i.Split(',', StringSplitOptions.RemoveEmptyEntries)
            .Select(v => (int.TryParse(v, out var vi)) ? (StartTestMessage)vi : (StartTestMessage?)null)
            .Where(v => v.HasValue && Enum.IsDefined(typeof(StartTestMessage), v.Value))
            .Select(v => v.Value)
            .ToHashSet());

    public DataCompanyParameters(int companyId) : base(companyId)
    {
    }
}
