namespace NormeLin.Plm.Analysis.ProjectFilter
{
    // The name of the company parameter ProjectFilter_Factory (another version) adds to its commands; no part holds it,
    // so it is named after itself (chosen).
    internal static class Constant
    {
        public const string Company = "Company";
    }
}
