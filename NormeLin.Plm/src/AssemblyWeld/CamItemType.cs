using System;

namespace NormeLin.Plm.AssemblyWeld
{
    /// <summary>
    /// The item-type codes of the assembly block-tooling rows that AssemblyWeld_Table's upgrade statements rewrite. The codes did not
    /// come with the commit and nothing in the tree spells them: each one throws NotSupportedException when reached.
    /// </summary>
    internal static class CamItemType
    {
        public static int ASSEMBLY_WELD
        {
            get { throw new NotSupportedException("CamItemType.ASSEMBLY_WELD: its body did not come with the commit"); }
        }

        public static int ASSEMBLY_WELD_A
        {
            get { throw new NotSupportedException("CamItemType.ASSEMBLY_WELD_A: its body did not come with the commit"); }
        }
    }
}
