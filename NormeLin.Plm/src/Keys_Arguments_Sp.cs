using System;

namespace NormeLin.Plm
{
    /// <summary>
    /// Parameter names of the stored procedures that the AssemblyWeld and TransmittalRecipient factories call.
    /// The names did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class Keys_Arguments_Sp
    {
        public static string AssId
        {
            get { throw new NotSupportedException("Keys_Arguments_Sp.AssId: its body did not come with the commit"); }
        }

        public static string Id
        {
            get { throw new NotSupportedException("Keys_Arguments_Sp.Id: its body did not come with the commit"); }
        }

        public static string TransmittalId
        {
            get { throw new NotSupportedException("Keys_Arguments_Sp.TransmittalId: its body did not come with the commit"); }
        }
    }
}
