using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// The methodology id of another version that Part_Factory.GetAdditionalsInformationsForParts stamps its production-line rows with (fk_mta_id);
    /// nothing in the tree shows its value.
    /// </summary>
    internal static class Misc
    {
        internal static class MetodologyApplications
        {
            public static int ProductionLine
            {
                get { throw new NotSupportedException("Misc.MetodologyApplications.ProductionLine: its body did not come with the commit"); }
            }
        }
    }
}
