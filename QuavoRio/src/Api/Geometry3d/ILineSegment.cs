namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Defines a line segment in 3D space (straight line between two points). 
    /// Line segment should not be confused with infinite line and ray. Line segment is a finite line but can be of any length because it is determined by two points.
    /// This interface is implemented in the TeklaStructuresGeometry class. 
    /// You are not allowed to change Tekla Structures geometry in any way that violates the Model API principles. Improper usage may lead to PLM data corruption! 
    /// </summary>
    public interface ILineSegment : ITekla
    {
        /// <summary>
        /// Point1 and Point2 are the two ends of the finite segment.
        /// </summary>
        IPoint Point1 { get; set; }
        IPoint Point2 { get; set; }

        /// <summary>
        /// Equals and GetHashCode are redeclared here, so implementations should keep them
        /// consistent with each other.
        /// </summary>
        bool Equals(object o);
        /// <summary>
        /// GetDirectionVector gives the direction from Point1 to Point2.
        /// </summary>
        IVector GetDirectionVector();
        int GetHashCode();
        /// <summary>
        /// Length is the distance between the two points.
        /// </summary>
        double Length();
    }
}
