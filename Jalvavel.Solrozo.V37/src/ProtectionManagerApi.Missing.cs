namespace Jalvavel.Solrozo.V37
{
    partial class ProtectionManagerApi
    {
        // The product name that GetSolrozoLicenceInfos tags the list with; no piece of this version holds it, V36's
        // ProtectionManagerApi names the product so.
        private const string PRODUCTFILTER = "Solrozo EditorPro for ";
    }
}
