using System;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;

namespace Jalvavel.Interfaces.Plm.PlateNesting.Export
{
    /// <summary>
    /// The plate nesting export that PlateSectionNesting's export runs before its 3DCUT export. No part holds it for this
    /// version (010's is the WA post-processor, another interface); written with the members its caller uses only.
    /// </summary>
    public partial class Export
    {
        private ExportOptions options;

        /// <summary>Keeps the options it is given (as PlateSectionNesting's SetOptions: null keeps the current ones).</summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
                this.options = options as ExportOptions ?? throw new ArgumentOutOfRangeException();
        }

        /// <summary>As 010's plate nesting export: no licence feature of its own.</summary>
        public bool CheckLicense() => true;

        /// <summary>As 010's plate nesting export.</summary>
        public bool CreateCAM => false;

        /// <summary>The plate nesting export's run: no piece of this version shows its work.</summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            throw new NotImplementedException("the plate nesting export of this version is in no part");
        }
    }
}
