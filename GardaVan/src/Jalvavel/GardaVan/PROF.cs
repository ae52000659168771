namespace Jalvavel.GardaVan
{
    /// <summary>
    /// Sections (SKEY) and keys (SVAL) of the settings file that the options page writes; the
    /// connection keys are the ones Setup.ReadConfig reads.
    /// </summary>
    static class PROF
    {
        public static class SKEY
        {
            public const string SETUP = "DBTRACKCONN";
            public const string GFILE = "GardaVan";
        }

        public static class SVAL
        {
            public static class SETUP
            {
                public const string MET = "DBUSER";
                public const string MAIL = "MAIL";
                public const string LNG = "LINGUA";
            }

            public static class CONNECTION
            {
                public const string SVR = "DBSERVER";
                public const string PWD = "DBPASS";
                public const string DRV = "DBBASE";
            }

            public static class GFILE
            {
                public const string PTH = "PLM_PATH";
                public const string DTA = "WCN_PATH";
            }
        }
    }
}
