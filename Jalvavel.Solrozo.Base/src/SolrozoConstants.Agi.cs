namespace Jalvavel.Solrozo.Base
{
    // Names that the 3.10 library (014) reads for its clamp template file and that no piece of SolrozoConstants holds.
    // Values are chosen: each name equal to itself, unless the name shows the value (noted).
    public static partial class SolrozoConstants
    {
        public static class Agi
        {
            public const string Clamp_Template_Name = "Clamp_Template_Name";
        }

        public static class Fileexntension
        {
            public const string json = "json";  // the name shows it
        }
    }
}
