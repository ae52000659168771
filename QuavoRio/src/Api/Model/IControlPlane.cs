namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Creating work plane via grids with validity/ magnetic area, obtain normal
    /// vector,  normal vector's origin, vectors of finite plane and infinite plane, get parent
    /// grid object.
    /// This interface is implemented in the TeklaStructuresModel; the class ControlPlane implements IControlPlane.
    /// </summary>
    public interface IControlPlane : IModelObject, ITekla
    {
        /// <summary>
        /// IsMagnetic marks the plane as magnetic.
        /// </summary>
        bool IsMagnetic { get; set; }
        string Name { get; set; }
        IPlane Plane { get; set; }
    }
}
