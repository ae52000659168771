// Stand-in for SX.WinForms.Diagnostics.SuiteView of the SX library (not served by any registry).
// Categories is the library's table of category texts; the table did not come with the commit, so
// an entry hands its index on as text.
namespace SX.WinForms.Diagnostics
{
    public static class SuiteView
    {
        public static readonly CategoryTable Categories = new CategoryTable();

        public sealed class CategoryTable
        {
            public string this[int index] => index.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
