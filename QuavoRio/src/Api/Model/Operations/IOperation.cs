/*
 * Groups model operations: a numbering check on one object, copying an object along a vector, and
 * writing NC files for a part id.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model.Operations;

public interface IOperation : ITekla
{
    bool IsNumberingUpToDate(IModelObject ModelObject);

    /// <summary>
    /// Only the first four arguments are required, and pop marks and contour marking default to off
    /// with empty settings names.
    /// </summary>
    bool CreateNCFilesByPartId(string NCFileSettings, string DestinationFolder, IIdentifier PartID, out string DstvOutput, bool CreatePopMarks = false, string PopMarkSettingsFileName = "", bool CreateContourMarking = false, string ContourMarkingSettingsFileName = "");

    IModelObject CopyObject(IModelObject Object, IVector CopyVector);
}
