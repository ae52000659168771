using System;

namespace Jalvavel.WorkshopDisplay
{
    // The parameter types of another version under which FormMainManager reads the iESHOT parameters; no part holds them
    // and nothing shows their names, so reading one throws.
    internal static class ConstantesAnneeWeek
    {
        internal static string CodeClient => throw new NotSupportedException("ConstantesAnneeWeek.CodeClient: the parameter type is in no part");
        internal static string HostiEshot => throw new NotSupportedException("ConstantesAnneeWeek.HostiEshot: the parameter type is in no part");
    }
}
