namespace Jalvavel.Interfaces.Stock.BranoLia
{
    // The PLM parameters and correspondence columns the options screen reads under another version's names.
    public static partial class LiaisonStock_Factory
    {
        // The PLM parameters holding the stock database's version and the profile sort of the quantities (chosen: each
        // named after itself).
        public const string _PARAM_ID_VERSION_BDD = "VERSION_BDD";
        public const string _PARAM_ID_TYP_TRI_PROFILE = "TYP_TRI_PROFILE";
        // The correspondence table's key and product columns (pinned: Correspo_Row.CLEPRODSP's and CLEPRODUITS's columns) and
        // its profile name column (Correspo_Row.PRFNAM's).
        public const string fieldCodeSpc = "NUM_DETAIL";
        public const string fieldCodeStock = "PRO_ID";
        public const string fielPrfNam = "PRF_NAME";
    }
}
