namespace QuavoRio.Api.Model
{
    /// <summary>
    /// The CutPlane object is for cutting the part along the plane of the cut. Used to cut, split beams, bentPlates, contour plates etc.
    /// This interface is implemented in the TeklaStructuresModel. 
    /// </summary>
    public interface ICutPlane : IBoolean, ITekla
    {
        /// <summary>
        /// The part is cut along this plane.
        /// </summary>
        IPlane Plane { get; set; }
    }
}
