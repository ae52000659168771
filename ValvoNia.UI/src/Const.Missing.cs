namespace ValvoNia.UI
{
    /// <summary>
    /// Written: the shared value the workshop assistant's production choice (085) names. rowDelimeter separates
    /// the names listed in one grid cell; ", " is chosen, as the join dialog joins the same employee names.
    /// </summary>
    public static class Const
    {
        public const string rowDelimeter = ", ";
    }
}
