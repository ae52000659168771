namespace QuavoRio.Api.Geometry3d
{
    /// <summary>
    /// Matrix is a representation of 3x3 matrix with extended features. Especially for
    /// Tekla Structures applications. It has special functions for coordinate system
    /// transformations and for handling global-local transformations. Matrix object is
    /// safer than any other matrix solution. The index is automatically checked so it is
    /// always between 0 and 2. Also row and column vectors can be queried directly.
    /// This interface is implemented in the TeklaStructuresGeometry class.  
    /// </summary>
    public interface IMatrix : ITekla
    {
        /// <summary>
        /// By the summary, row and column are always 0 to 2 and the index is checked.
        /// </summary>
        double this[int row, int column]
        {
            get;set;
        }

        /// <summary>
        /// GetTranspose returns a new matrix, while Transpose changes this one in place.
        /// </summary>
        IMatrix GetTranspose();
        string ToString();
        /// <summary>
        /// Transform maps the point through this matrix.
        /// </summary>
        IPoint Transform(IPoint p);
        void Transpose();
    }
}
