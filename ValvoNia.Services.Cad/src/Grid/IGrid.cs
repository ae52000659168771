/*
 * Read-only, indexed and enumerable collection of 2D points with a count.
 */
using System.Collections.Generic;
using devDept.Geometry;

namespace ValvoNia.Services.Cad.Grid
{
    public interface IGrid : IEnumerable<Point2D>
    {
        Point2D this[int index] { get; }
        int Count { get; }
    }


}
