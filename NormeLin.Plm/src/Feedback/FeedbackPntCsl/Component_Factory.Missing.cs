using System;

namespace NormeLin.Plm.Component
{
    // The join of the common referential that the consolidated point read appends; nothing in the tree shows it.
    internal static class Component_Factory
    {
        public static string LeftJoinCommonReferentialSql(string lineBreak) => throw new NotSupportedException("Component_Factory.LeftJoinCommonReferentialSql: its body did not come with the commit");
    }
}
