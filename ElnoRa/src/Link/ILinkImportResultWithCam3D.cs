/*
 * Extends ILinkImportResult with a read-only list of Cam3D objects.
 */
using System.Collections.Generic;

using ValvoNia.Cad.Cam3D;
using Jalvavel.Processes.Api.Model.Link;

namespace ElnoRa.Link {
    public interface ILinkImportResultWithCam3D : ILinkImportResult {
        List<Cam3D> Cam3D { get; }
    }
}
