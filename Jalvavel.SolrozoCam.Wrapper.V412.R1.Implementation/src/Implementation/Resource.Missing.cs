using System;

// The user interface's message classes (Resource.ExceptionProcess, Resource.CommonMessageResource): no part holds them and
// their texts did not come with the commit: the named message its name in words (chosen, the error's message follows); the
// texts known by their numbers only throw. Declared in the part's namespace, where the pieces' reads
// find them before the global Resource namespace.
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation.Resource
{
    internal static class ExceptionProcess
    {
        internal static string NESTING_ERROR_MESSAGE => "Nesting error: ";
        internal static string C_N566 => throw new NotSupportedException("Resource.ExceptionProcess.C_N566: its text did not come with the commit");
        internal static string CHARACTER_SERVICE_C_N597 => throw new NotSupportedException("Resource.ExceptionProcess.CHARACTER_SERVICE_C_N597: its text did not come with the commit");
    }

    internal static class CommonMessageResource
    {
        internal static string C_N49 => throw new NotSupportedException("Resource.CommonMessageResource.C_N49: its text did not come with the commit");
    }
}
