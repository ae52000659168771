namespace NormeLin
{
    /// <summary>
    /// Another version's kind of relation between two tables of a SP_Database (112's users-management screen registers its
    /// company, group and user tables with INNER_JOIN). In no part; written from that caller.
    /// </summary>
    public enum SqlBuilderRelationType
    {
        // chosen
        INNER_JOIN = 0
    }
}
