namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Defines a point and two vectors in 3D space. The vectors must be unit vectors and perpendicular.
    /// This interface is implemented in the TeklaStructuresGeometry class. 
    /// You are not allowed to change Tekla Structures geometry in any way that violates the Model API principles. Improper usage may lead to PLM data corruption!
    /// </summary>
    public interface ICoordinateSystem : ITekla
    {
        /// <summary>
        /// By the summary, AxisX and AxisY must be unit vectors and perpendicular to each other.
        /// </summary>
        IVector AxisX { get; set; }
        IVector AxisY { get; set; }
        IPoint Origin { get; set; }
    }
}
