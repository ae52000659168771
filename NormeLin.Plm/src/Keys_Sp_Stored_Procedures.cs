using System;

namespace NormeLin.Plm
{
    /// <summary>
    /// Names of the stored procedures that the AssemblyWeld and TransmittalRecipient factories call.
    /// The names did not come with the commit and nothing in the tree spells them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    internal static class Keys_Sp_Stored_Procedures
    {
        public static string AssemblyWeldCountAll
        {
            get { throw new NotSupportedException("Keys_Sp_Stored_Procedures.AssemblyWeldCountAll: its body did not come with the commit"); }
        }

        public static string AssemblyWeldDeleteByAssId
        {
            get { throw new NotSupportedException("Keys_Sp_Stored_Procedures.AssemblyWeldDeleteByAssId: its body did not come with the commit"); }
        }

        public static string AssemblyWeldGetById
        {
            get { throw new NotSupportedException("Keys_Sp_Stored_Procedures.AssemblyWeldGetById: its body did not come with the commit"); }
        }

        public static string BlockAswDeleteById
        {
            get { throw new NotSupportedException("Keys_Sp_Stored_Procedures.BlockAswDeleteById: its body did not come with the commit"); }
        }

        public static string TransmittalRecipientGetByTtlId
        {
            get { throw new NotSupportedException("Keys_Sp_Stored_Procedures.TransmittalRecipientGetByTtlId: its body did not come with the commit"); }
        }

        public static string TransmittalRecipientDeleteAll
        {
            get { throw new NotSupportedException("Keys_Sp_Stored_Procedures.TransmittalRecipientDeleteAll: its body did not come with the commit"); }
        }

        public static string TransmittalRecipientCountAll
        {
            get { throw new NotSupportedException("Keys_Sp_Stored_Procedures.TransmittalRecipientCountAll: its body did not come with the commit"); }
        }
    }
}
