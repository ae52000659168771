namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Fitting is used to get plane through contour plate creation and cut the area above and below the plane with fitting.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IFitting : IBoolean, ITekla
    {
        /// <summary>
        /// The part is fitted to this plane.
        /// </summary>
        IPlane Plane { get; set; }
    }
}
