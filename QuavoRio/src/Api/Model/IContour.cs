namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Contour class is used to define the boundary of ContourPlate.
    /// This interface is implemented in  TeklaStructuresModel.
    /// ContourPoint class implements IContour.
    /// </summary>
    public interface IContour : ITekla
    {
        /// <summary>
        /// ContourPoints is an untyped ArrayList whose items are expected to be contour points.
        /// </summary>
        System.Collections.ArrayList ContourPoints { get; set; }
        void AddContourPoint(IContourPoint Point);
    }
}
