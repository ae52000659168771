// DbTables: the table names of another version's data layout (KWorkstation, KDdPart, ...) that the mismatch screen's lookup box
// (FormFixMissmatchManager.SetMultiBoxText) reads; in no part, written from its callers. No table of this tree carries these
// names or their K* columns, so each read throws.
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
    internal static class DbTables
    {
        internal static string KWorkstation => throw new NotImplementedException("DbTables.KWorkstation: a table of another version's data layout, in no part");
        internal static string Project => throw new NotImplementedException("DbTables.Project: a table of another version's data layout, in no part");
        internal static string Drawing => throw new NotImplementedException("DbTables.Drawing: a table of another version's data layout, in no part");
        internal static string KAssembly => throw new NotImplementedException("DbTables.KAssembly: a table of another version's data layout, in no part");
        internal static string KAssemblyLink => throw new NotImplementedException("DbTables.KAssemblyLink: a table of another version's data layout, in no part");
        internal static string KTreatment => throw new NotImplementedException("DbTables.KTreatment: a table of another version's data layout, in no part");
        internal static string KDdPart => throw new NotImplementedException("DbTables.KDdPart: a table of another version's data layout, in no part");
        internal static string KProfiles => throw new NotImplementedException("DbTables.KProfiles: a table of another version's data layout, in no part");
        internal static string KStock => throw new NotImplementedException("DbTables.KStock: a table of another version's data layout, in no part");
        internal static string KMaterial => throw new NotImplementedException("DbTables.KMaterial: a table of another version's data layout, in no part");
        internal static string KFedEmployee => throw new NotImplementedException("DbTables.KFedEmployee: a table of another version's data layout, in no part");
    }
}
