using System;

namespace NormeLin.Base.Site_Usergroup
{
    /// <summary>
    /// The sources and key column the site user group factory reads; the source names did not come with the commit.
    /// </summary>
    public static partial class Site_Usergroup_Factory
    {
        /// <summary>Key column of the site user group rows.</summary>
        private const string WS_ID = "WS_ID";

        private static string SP_GET_SITE_USERGROUP_ALL => throw new NotSupportedException("Site_Usergroup_Factory.SP_GET_SITE_USERGROUP_ALL: its body did not come with the commit");

        private static string SP_GET_SITE_USERGROUP_BY_ID => throw new NotSupportedException("Site_Usergroup_Factory.SP_GET_SITE_USERGROUP_BY_ID: its body did not come with the commit");

        private static string SP_GET_SITE_USERGROUP_ID => throw new NotSupportedException("Site_Usergroup_Factory.SP_GET_SITE_USERGROUP_ID: its body did not come with the commit");

        private static string SP_DELETE_SITE_USERGROUP_ALL => throw new NotSupportedException("Site_Usergroup_Factory.SP_DELETE_SITE_USERGROUP_ALL: its body did not come with the commit");

        private static string SP_COUNT_SITE_USERGROUP => throw new NotSupportedException("Site_Usergroup_Factory.SP_COUNT_SITE_USERGROUP: its body did not come with the commit");

        /// <summary>
        /// The rights table of a user in a company (one row per site/link it grants, its view right in R_V), which 053's workflow screens
        /// and 082's ExportToProductionProcess read for users who are not administrators; its query did not come with the commit.
        /// </summary>
        public static System.Data.DataTable GetRightForUser(int cpyId, int usrId) => throw new NotSupportedException("Site_Usergroup_Factory.GetRightForUser: its query did not come with the commit");
    }
}
