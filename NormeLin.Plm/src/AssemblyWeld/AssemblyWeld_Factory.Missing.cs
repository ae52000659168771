using System;

namespace NormeLin.Plm.AssemblyWeld
{
    /// <summary>
    /// The parameter name under which GetDeleteByIdsCommand passes its weld-info list. The name did not come with the commit and
    /// nothing in the tree spells it: it throws NotSupportedException when reached.
    /// </summary>
    public static partial class AssemblyWeld_Factory
    {
        private static string Keys_Arguments_NormeLinTableAswInfo
        {
            get { throw new NotSupportedException("AssemblyWeld_Factory.Keys_Arguments_NormeLinTableAswInfo: its body did not come with the commit"); }
        }
    }
}
