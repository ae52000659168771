/*
 * Walks an IGrid by index from 0 to grid.Count - 1 and exposes each Point2D through both the
 * generic and non-generic Current. MoveNext must be called before Current holds a point. Reset
 * rewinds to the start, and Dispose also drops the grid reference.
 */
using devDept.Geometry;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Services.Cad.Grid
{


    public class GridEnumerator : IEnumerator, IEnumerator<Point2D>
    {
        IGrid grid;
        public GridEnumerator(IGrid grid)
        {
            this.grid = grid;
        }
        /// <summary>
        /// Starts at -1 so the first MoveNext lands on index 0.
        /// </summary>
        int _position = -1;
        Point2D _currentPoint;
        public object Current => _currentPoint;

        Point2D IEnumerator<Point2D>.Current => _currentPoint;

        public bool MoveNext()
        {
            _position++;
            if (_position < grid.Count)
            {
                _currentPoint = grid[_position];
                return true;
            }
            else
            {
                return false;
            }
        }

        public void Reset()
        {
            _position = -1;
            _currentPoint = null;
        }

        public void Dispose()
        {
            _position = -1;
            grid = null;
            _currentPoint = null;
        }
    }
}
