namespace ValvoNia.Base
{
    // The integer date and time formats that Jalvavel.Interfaces.Sysaro's feedback import (087) writes its feedback rows'
    // dat/datd and tim/timd with; no part gives them: taken as the forms the tree's feedback readers parse those fields in
    // (030 FeedbackFbkRaw_Row: yyyyMMdd dates, HHmmss times with the hour's leading zero dropped), as 152's feedback import writes them.
    public static partial class Variables
    {
        public const string DateIntFormat = "yyyyMMdd";

        public const string MsTimeIntFormat = "HHmmss";
    }
}
