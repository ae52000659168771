/*
 * Base for link import results that carry Cam3D objects. The constructor starts with an empty
 * Cam3D list and no GED description, and HasCam3D is true only once that list holds an item.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Processes.Api.Model.Link;

namespace ElnoRa.Link
{
    public abstract class LinkImportResult : ILinkImportResultWithCam3D, ILinkImportResult
    {
        public List<Cam3D> Cam3D { get; }

        public LinkImportResult()
        {
            Cam3D = new List<Cam3D>();
            GedDescription = null;
        }

        public bool WriteDebugCam { get; set; }
        /// <summary>
        /// Stays Metric unless a derived result sets it.
        /// </summary>
        public LinkImportUnitMode UnitMode { get; protected set; } = LinkImportUnitMode.Metric;

        public List<GedImportDescription> GedDescription { get; set; }

        public bool HasCam3D => this.Cam3D?.Count > 0;
    }
}
