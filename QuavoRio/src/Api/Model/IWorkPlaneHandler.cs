/*
 * Gets and sets the current transformation plane, the setter returning bool.
 */
namespace QuavoRio.Api.Model;

public interface IWorkPlaneHandler : ITekla
{
    ITransformationPlane GetCurrentTransformationPlane();

    bool SetCurrentTransformationPlane(ITransformationPlane TransformationPlane);
}
