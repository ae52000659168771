using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The default nesting names and the row limit that Part_Factory.GetNestingVentilation (another version's piece) builds its
    /// query with, and the linked-nest filter it appends. They did not come with the commit and nothing in the tree shows them: each
    /// one throws NotSupportedException when reached.
    /// </summary>
    public static partial class Part_Factory
    {
        private static class Nesting_Factory
        {
            public static string strDefautName
            {
                get { throw new NotSupportedException("Nesting_Factory.strDefautName: its body did not come with the commit"); }
            }

            public static int queryCount
            {
                get { throw new NotSupportedException("Nesting_Factory.queryCount: its body did not come with the commit"); }
            }
        }

        private static class NestingLinkedNestBlocWrapper
        {
            public static string FilterConcernedNestQuery(ref string error)
            {
                throw new NotSupportedException("NestingLinkedNestBlocWrapper.FilterConcernedNestQuery: its body did not come with the commit");
            }
        }
    }
}
