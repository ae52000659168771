namespace NormeLin.Base.Enums
{
    // ReSharper disable once IdentifierTypo
    // ReSharper disable once InconsistentNaming
    public static class EnumHelper
    {
        /// <summary>
        /// Returns a WHERE clause that starts with " WHERE ", so callers add it after a query that
        /// has none; any other filter value gives an empty string.
        /// </summary>
        public static string NewMefStateConditionFromArchiveStatus(this MefArchiveStatusFilter mefArchiveStateFilter)
        {
            string mefState = " WHERE ";
            // ReSharper disable once InconsistentNaming
            switch (mefArchiveStateFilter)
            {
                case MefArchiveStatusFilter.InProgress:
                    // All three cases produce the same filter, status 60.
                    mefState += " MEF.MEF_STA IN (" + 60 + ") ";
                    break;

                case MefArchiveStatusFilter.Finished:
                    mefState += " MEF.MEF_STA = " + 60 + " ";
                    break;

                case MefArchiveStatusFilter.Archived:
                    mefState += " MEF.MEF_STA = " + 60 + " ";
                    break;

                default:
                    mefState = string.Empty;
                    break;
            };

            return mefState;
        }
    }
}
