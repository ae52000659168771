namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// The Vector class represents a 3-D vector using Cartesian coordinates.
    /// This interface is implemented in the TeklaStructuresGeometry class. 
    /// You are not allowed to change Tekla Structures geometry in any way that violates the Model API principles. Improper usage may lead to PLM data corruption!
    /// </summary>
    public interface IVector : IPoint, ITekla
    {
        /// <summary>
        /// IVector extends IPoint, so a vector can be passed wherever a point is expected.
        /// </summary>
        IVector Cross(IVector Vector);
        double Dot(IVector Vector);
        double GetAngleBetween(IVector Vector);
        IVector GetNormal();
        /// <summary>
        /// Normalize changes the vector in place and returns a double.
        /// </summary>
        double Normalize();
        /// <summary>
        /// This overload scales the vector to NewLength instead of to unit length.
        /// </summary>
        double Normalize(double NewLength);
    }
}
