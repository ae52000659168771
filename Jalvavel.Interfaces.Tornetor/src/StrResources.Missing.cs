using System;

// Written from its one caller (ProjectExportObject.ExportToFile); no piece holds it.
namespace Jalvavel.Interfaces.Tornetor
{
    /// <summary>
    /// The names of the stored procedures the project export calls for the prototype and treatment numbers of a project's
    /// selection. They did not come with the commit and nothing shows them.
    /// </summary>
    internal static class StrResources
    {
        internal static string SP_GETPROTONUM => throw new NotSupportedException("StrResources.SP_GETPROTONUM: the procedure name did not come with the commit");

        internal static string SP_GETTRTNUM => throw new NotSupportedException("StrResources.SP_GETTRTNUM: the procedure name did not come with the commit");
    }
}
