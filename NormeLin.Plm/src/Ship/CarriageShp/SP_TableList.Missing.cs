using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Ship.CarriageShp
{
    /// <summary>
    /// Another version's register of table classes and the SQL name (with its alias) each stands for,
    /// read by CarriageShp_Factory. Its contents did not come with the commit: reading it throws
    /// NotSupportedException.
    /// </summary>
    internal static class SP_TableList
    {
        public static IReadOnlyDictionary<Type, SP_TableEntry> Table
        {
            get { throw new NotSupportedException("SP_TableList.Table: its body did not come with the commit"); }
        }
    }

    /// <summary>One entry of SP_TableList: the SQL name of a table class.</summary>
    internal sealed class SP_TableEntry
    {
        public string SQLName
        {
            get { throw new NotSupportedException("SP_TableEntry.SQLName: its body did not come with the commit"); }
        }
    }
}
