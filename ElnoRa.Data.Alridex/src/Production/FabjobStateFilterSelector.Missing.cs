namespace ElnoRa.Data.Alridex.Production
{
    partial class FabjobStateFilterSelector
    {
        // chosen: the sign of another version that joins the saved states' integers in the user configuration (in no part)
        private const string KEYWORD_SIGN = ";";
    }
}
