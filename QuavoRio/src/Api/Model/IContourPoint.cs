namespace QuavoRio.Api.Model
{
    /// <summary>
    /// ContourPoint object is used when creating a Contour for ContourPlates. Extends Point.
    /// This interface is implemented in the TeklaStructuresModel.
    /// The class implements Point and IContourPoint interfacs.
    /// </summary>
    public interface IContourPoint : Geometry3d.IPoint, ITekla
    {
        /// <summary>
        /// Chamfer applies to the corner at this point.
        /// </summary>
        IChamfer Chamfer { get; set; }
        /// <summary>
        /// SetPoint takes its coordinates from another point.
        /// </summary>
        void SetPoint(Geometry3d.IPoint P);
    }
}
