/*
 * Holds the link data shared with derived managers, exposes the import object they set, and
 * supplies default status and import-id values for the second import phase.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Api.Link
{
    public abstract class LinkManagerBase
    {
        protected ILinkData linkData;

        public ILinkDataImport LinkImport { get; protected set; }

        public LinkManagerBase(ILinkData linkData)
        {
            this.linkData = linkData;
        }

        public ILinkData GetLinkData()
        {
            return this.linkData;
        }

        protected virtual bool GetStatus() { return false; }

        protected virtual int GetImportId() { return -1; }
    }
}
