// The configuration keys ModelConst (in no part), written from their caller FormSendTransmittalManager: the send dialog
// reads its list of transmittal export folders under EXPORT_FILE_DIRECTORIES and stores it back under
// EXPORT_FILE_DIRECTORY; both name the key under which the regenerate dialog keeps the same list (chosen).
namespace Jalvavel.Forms.Plm.Blueprint
{
    internal static class ModelConst
    {
        internal static class Configuration
        {
            internal static class Transmittal
            {
                internal const string EXPORT_FILE_DIRECTORIES = "PrintTransmitLastDestFolderList";
                internal const string EXPORT_FILE_DIRECTORY = EXPORT_FILE_DIRECTORIES;
            }
        }
    }
}
