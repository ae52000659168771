using System;

namespace Jalvavel.Interfaces.Job.Fabtrol
{
    // Written from its caller (Import, which numbers each imported job and its nesting with a counter parameter); no part holds
    // it, and nothing shows the name of the counter it reads: reading it throws, and the import logs that for the file.
    internal static class StandardLinksNames
    {
        public static string FABTROL_NESTING => throw new NotSupportedException("StandardLinksNames.FABTROL_NESTING: its text did not come with the commit");
    }
}
