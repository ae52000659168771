/*
 * Grants access to every resource path, whatever its name.
 */
namespace Jalvavel.Forms.Plm.Documentation
{
    public static class ParamDroitsAcces
    {
        public static bool IsResourceDocumentGranted(string resourceNamePath)
        {
            return true;
        }
    }
}
