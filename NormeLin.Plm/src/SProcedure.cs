namespace NormeLin.Plm
{
    /// <summary>
    /// Query pieces shared by the drawing queries (Drawing_Factory.GetByProjectId).
    /// </summary>
    public static class SProcedure
    {
        /// <summary>
        /// The latest revision of the drawing aliased dwg, as a subquery on the revision table (with its schema when
        /// withSchema is true); GetByProjectId compares dwgr.Rev with it.
        /// </summary>
        public static string GetSubqueryMaxRevDrawing(bool withSchema)
        {
            return "(SELECT MAX(r." + PlmTablesName.DrawingRevision.Rev + ") FROM " + PlmTablesName.DrawingRevision.GetTableName(withSchema)
                + " r WHERE r." + PlmTablesName.DrawingRevision.ID + " = dwg." + PlmTablesName.Drawing.ID + ")";
        }
    }
}
