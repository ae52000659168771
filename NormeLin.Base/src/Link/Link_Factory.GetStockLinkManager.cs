using Jalvavel.Processes.Api.Link;

namespace NormeLin.Base.Link
{
    public static partial class Link_Factory
    {
        /// <summary>
        /// Link manager for current company stock
        /// Manager that will be use to do interface for stock
        /// </summary>
        public static LinkImportManager GetStockLinkManager(int cpyId, ConnectionFlavorBase cnxObject = null)
        {
            // Only the first link of the type is used, even when the company has several.
            // The stock information link (another version's InterfaceStock): its dll answers IStockInfoImport (LinkDllLoader's slot 15).
            var tblLnk = GetLinkByTypForCompany(cpyId, ValvoNia.Base.Enums.LinkType.StockInfoImport, cnxObject);
            if (tblLnk != null && tblLnk.Count > 0)
                return new LinkImportManager(tblLnk.GetFirst());
            return null;
        }
    }
}
