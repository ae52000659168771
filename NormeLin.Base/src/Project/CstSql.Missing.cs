using System;

namespace NormeLin.Base.Project
{
    /// <summary>
    /// SQL text pieces of the production monitor requests; their text did not come with the commit.
    /// </summary>
    public static class CstSql
    {
        public static string ID_ARTICLE_PROXY_LABOR => throw new NotSupportedException("CstSql.ID_ARTICLE_PROXY_LABOR: its text did not come with the commit");
        public static string ID_ARTICLE_PROXY_LABORSUB => throw new NotSupportedException("CstSql.ID_ARTICLE_PROXY_LABORSUB: its text did not come with the commit");
        public static string SQL_CONTENEUR_PLANIFICATION_FULL_JOIN_LOT => throw new NotSupportedException("CstSql.SQL_CONTENEUR_PLANIFICATION_FULL_JOIN_LOT: its text did not come with the commit");
        public static string SQL_CONTENEUR_PLANIFICATION_LEFT_JOIN_LOT => throw new NotSupportedException("CstSql.SQL_CONTENEUR_PLANIFICATION_LEFT_JOIN_LOT: its text did not come with the commit");
        public static string SQL_FDELEC_SELECT_FDFAC_CLASSED => throw new NotSupportedException("CstSql.SQL_FDELEC_SELECT_FDFAC_CLASSED: its text did not come with the commit");
        public static string SQL_JOIN_CONTENEUR_ON_LOT => throw new NotSupportedException("CstSql.SQL_JOIN_CONTENEUR_ON_LOT: its text did not come with the commit");
        public static string SQL_JOIN_CONTENEUR_STATUS_ON_CONTENEUR => throw new NotSupportedException("CstSql.SQL_JOIN_CONTENEUR_STATUS_ON_CONTENEUR: its text did not come with the commit");
        public static string SQL_JOIN_FABRICATION_DETAIL_LOT => throw new NotSupportedException("CstSql.SQL_JOIN_FABRICATION_DETAIL_LOT: its text did not come with the commit");
        public static string SQL_JOIN_ITEM_PRE_ASSEMBLAGE => throw new NotSupportedException("CstSql.SQL_JOIN_ITEM_PRE_ASSEMBLAGE: its text did not come with the commit");
        public static string SQL_JOIN_ITEM_PRE_ASSEMBLAGE_EMPTY => throw new NotSupportedException("CstSql.SQL_JOIN_ITEM_PRE_ASSEMBLAGE_EMPTY: its text did not come with the commit");
        public static string SQL_JOIN_LOT_ON_CONTENEUR => throw new NotSupportedException("CstSql.SQL_JOIN_LOT_ON_CONTENEUR: its text did not come with the commit");
        public static string SQL_JOIN_ON_WORKFLOW => throw new NotSupportedException("CstSql.SQL_JOIN_ON_WORKFLOW: its text did not come with the commit");
        public static string SQL_JOIN_WORKFLOW => throw new NotSupportedException("CstSql.SQL_JOIN_WORKFLOW: its text did not come with the commit");
        public static string SQL_LEFT_JOIN_SHIPPINGDET_ON_LOT => throw new NotSupportedException("CstSql.SQL_LEFT_JOIN_SHIPPINGDET_ON_LOT: its text did not come with the commit");
        public static string SQL_PRODUCTION_MONITOR_JOIN_ON_CONTAINER => throw new NotSupportedException("CstSql.SQL_PRODUCTION_MONITOR_JOIN_ON_CONTAINER: its text did not come with the commit");
        public static string SQL_WHERE_CONTENTEUR_AND_SHIPPING => throw new NotSupportedException("CstSql.SQL_WHERE_CONTENTEUR_AND_SHIPPING: its text did not come with the commit");
        public static string SQL_WHERE_STATUS_CONTENEUR => throw new NotSupportedException("CstSql.SQL_WHERE_STATUS_CONTENEUR: its text did not come with the commit");
    }
}
