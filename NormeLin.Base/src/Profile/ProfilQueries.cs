namespace NormeLin.Base.Queries
{
    /// <summary>
    /// Query texts that Profile_Factory runs. No part holds the originals; these select what their names say from the
    /// PROFILE table.
    /// </summary>
    public static class Queries
    {
        public static class ProfilQueries
        {
            public const string GET_ID_AND_NAME = "SELECT " + Profile.Profile_Table.PRF_ID + ", " + Profile.Profile_Table.PRF_NAM + " FROM " + Profile.Profile_Table.Name;
            public const string GET_ID_NAME_CATEGORY = "SELECT " + Profile.Profile_Table.PRF_ID + ", " + Profile.Profile_Table.PRF_NAM + ", " + Profile.Profile_Table.PRF_CAT + " FROM " + Profile.Profile_Table.Name;
        }
    }
}
