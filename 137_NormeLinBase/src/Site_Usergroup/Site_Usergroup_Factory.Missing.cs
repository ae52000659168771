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
    }
}
