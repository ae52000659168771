/*
 * Describes a referenced model file with model, project and version GUIDs, a placement point, a
 * scale and a visibility enum.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model;

public interface IReferenceModel : IModelObject
{
    string Filename { get; set; }

    Guid ModelGUID { get; set; }

    IPoint Position { get; set; }

    Guid ProjectGUID { get; set; }

    double Scale { get; set; }

    Guid VersionGUID { get; set; }

    TReferenceModel.VisibilityEnum Visibility { get; set; }
}
