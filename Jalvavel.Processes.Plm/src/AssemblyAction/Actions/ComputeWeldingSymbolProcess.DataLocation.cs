/*
 * Searches for a spot to place a welding symbol on a face. The nested Data class first sorts the
 * face's rotation into a quadrant area. It then lays out candidate points on a growing grid around
 * the coordinate system origin, spreading toward that quadrant, and returns the first candidate
 * that passes HasIntersection. Compute runs these steps in order (area, candidate grid,
 * ComputeWeldingSymbol, intersection test), and on failure clears the area and grid and retries
 * once with an area taken only from near-exact main angles. The area, candidate list and next part
 * solid are kept in fields between calls. WeldingSymbolResult.AddSymbol files symbol paths by part
 * name and part id.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Processes.Base;
using devDept.Eyeshot.Entities;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs, ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        private partial class Data : IDisposable
        {
            #region Fields

            /// <summary>
            /// Face coordinate system: its origin is the center of the candidate grid, and its X
            /// and Z axes give the face angle used to choose the area.
            /// </summary>
            private CoordinateSystem3D m_Coordinate;
            private Point2D m_Point;
            private double m_Width;
            private double m_Height;
            private double m_EdgeGap;
            /// <summary>
            /// Quadrant used for the search. Unknown means it still has to be computed, and Compute
            /// sets it back to Unknown after a failed pass.
            /// </summary>
            private WeldingSymbolArea m_WeldingSymbolPosition;
            /// <summary>
            /// Candidate points ordered ring by ring, nearest ring first. Null means not built yet,
            /// and it stays null when the grid cannot be built.
            /// </summary>
            private List<Point3D> m_WeldingSymbolPossiblePositions;
            /// <summary>
            /// Must be non-null after ComputeWeldingSymbol for any candidate to be tested; the
            /// constructor and Dispose both clear it.
            /// </summary>
            private Solid m_nextPartSolid;
            private Solid m_FaceSolid;
            private Point3D m_Location;
            private WeldingSymbolOrientation m_Orientation;

            #endregion

            #region Properties

            /// <summary>
            /// Holds a value only after a Compute call has returned true.
            /// </summary>
            public Point3D Location { get { return m_Location; } }

            public WeldingSymbolOrientation Orientation { get { return m_Orientation; } }

            #endregion

            #region Ctor

            /// <summary>
            /// Stores the inputs and clears the cached search state, so the first Compute builds
            /// the area and the candidate grid from scratch.
            /// </summary>
            public Data(Solid faceSolid, CoordinateSystem3D cs, Point2D offset, double width = 0, double height = 0, double edgeGap = 0)
            {
                m_FaceSolid = faceSolid;
                m_Coordinate = cs;
                m_Point = offset;
                m_Width = width;
                m_Height = height;
                m_EdgeGap = edgeGap;
                m_nextPartSolid = null;
                m_WeldingSymbolPossiblePositions = null;
                m_WeldingSymbolPosition = WeldingSymbolArea.Unknown;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Returns true and sets Location when a candidate spot passes HasIntersection. A null
            /// face solid always gives false.
            /// </summary>
            public bool Compute(bool vertical = false, bool compute2 = false, double max = 100, double step = 10)
            {
                if (m_FaceSolid != null)
                {
                    // The area is recomputed when it is unknown, or on every vertical call. In the
                    // retry pass (compute2) it is kept as manageWeldingSymbolPosition2 set it.
                    if (!compute2 && (m_WeldingSymbolPosition == WeldingSymbolArea.Unknown || vertical))
                    {
                        ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Compute welding symbol possible position");
                        m_WeldingSymbolPosition = manageWeldingSymbolPosition();
                        ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Nearest area ==> " + m_WeldingSymbolPosition.ToString());
                    }

                    // The grid depends on the area, so it is built once per area; a failed pass
                    // sets it back to null so the next pass rebuilds it.
                    if (m_WeldingSymbolPossiblePositions == null)
                    {
                        ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Compute welding symbol possible positions");
                        manageWeldingSymbolPossiblePositions(max, step);
                        ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Welding symbol possible positions count ==> " + (m_WeldingSymbolPossiblePositions != null ? m_WeldingSymbolPossiblePositions.Count : 0));
                    }

                    if (m_WeldingSymbolPosition != WeldingSymbolArea.Unknown && m_WeldingSymbolPossiblePositions != null && m_WeldingSymbolPossiblePositions.Count > 0)
                    {
                        ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Execute compute plan orientation deleguate");
                        ComputeWeldingSymbol(vertical);
                        if (m_nextPartSolid != null)
                        {
                            if (m_FaceSolid != null)
                            {
                                ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Look for welding symbol location");
                                // Candidates are tried in list order, so the first hit lies on the
                                // innermost ring that has one.
                                foreach (Point3D possible in m_WeldingSymbolPossiblePositions)
                                {
                                    if (HasIntersection(possible, vertical))
                                    {
                                        m_Location = (Point3D)possible.Clone();
                                        return true;
                                    }
                                }
                            }
                        }
                    }

                    // Reaching here means no candidate worked; clearing both fields forces a full
                    // recompute on the next call.
                    m_WeldingSymbolPosition = WeldingSymbolArea.Unknown;
                    m_WeldingSymbolPossiblePositions = null;
                    // Only the first pass retries. The nested call has compute2 set to true and
                    // cannot retry again, so recursion goes at most one level deep.
                    if (!compute2)
                    {
                        m_WeldingSymbolPosition = manageWeldingSymbolPosition2();
                        // If the angle is not near a main angle, the retry is skipped and false is
                        // returned.
                        if (m_WeldingSymbolPosition != WeldingSymbolArea.Unknown)
                            return Compute(vertical, true, max, step);
                    }
                }
                return false;
            }

            /// <summary>
            /// Only drops references. After this, Compute returns false because the face solid is
            /// null.
            /// </summary>
            public void Dispose()
            {
                m_nextPartSolid = null;
                m_FaceSolid = null;
                m_WeldingSymbolPossiblePositions = null;
            }

            #region Private methods

            /// <summary>
            /// Maps the signed angle between world X and the face's X axis, measured about the
            /// face's Z axis, to a quadrant: [0, π/2) gives BottomRight, [π/2, π) gives TopRight,
            /// [-π/2, 0) gives BottomLeft and [-π, -π/2) gives TopLeft. For example, an angle of
            /// 2.0 rad falls in [π/2, π) and gives TopRight.
            /// </summary>
            private WeldingSymbolArea manageWeldingSymbolPosition()
            {
                WeldingSymbolArea ret = WeldingSymbolArea.Unknown;

                ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Compute welding symbol area");

                // Find orientation of the face compare to the part coordinate system
                double angle = Vector3D.SignedAngleBetween(Vector3D.AxisX, m_Coordinate.AxisX, m_Coordinate.AxisZ);

                ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Face angle ==> " + angle.ToString());

                if (angle >= 0 && angle < Math.PI / 2)
                {
                    ret = WeldingSymbolArea.BottomRight;
                }
                else if (angle >= Math.PI / 2 && angle < Math.PI)
                {
                    ret = WeldingSymbolArea.TopRight;
                }
                else if (angle >= (-Math.PI / 2) && angle < 0)
                {
                    ret = WeldingSymbolArea.BottomLeft;
                }
                else if (angle >= -Math.PI && angle < (-Math.PI / 2))
                {
                    ret = WeldingSymbolArea.TopLeft;
                }

                // An angle of π or just above falls outside every half-open range; within 0.01 rad
                // of π it is treated as TopLeft instead of staying Unknown.
                if (ret == WeldingSymbolArea.Unknown && (Math.Abs(angle - Math.PI) < 0.01))
                {
                    ret = WeldingSymbolArea.TopLeft;
                }

                return ret;
            }

            /// <summary>
            /// Used for the retry. Only angles within 0.01 rad of 0, π/2, -π/2 or ±π get an area,
            /// and the mapping is shifted from manageWeldingSymbolPosition: an angle of 0 gives
            /// BottomLeft here but BottomRight there. Any other angle gives Unknown, which ends the
            /// retry.
            /// </summary>
            private WeldingSymbolArea manageWeldingSymbolPosition2()
            {
                ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Compute welding symbol area on main angles");

                // Find orientation of the face compare to the part coordinate system
                double angle = Vector3D.SignedAngleBetween(Vector3D.AxisX, m_Coordinate.AxisX, m_Coordinate.AxisZ);

                ValvoNia.Base.Log.WriteLine(LogEventType.Information, "C - Face angle ==> " + angle.ToString());

                WeldingSymbolArea ret = WeldingSymbolArea.Unknown;

                if (Math.Abs(angle) < 0.01)
                {
                    ret = WeldingSymbolArea.BottomLeft;
                }
                else if (Math.Abs(angle - Math.PI / 2) < 0.01)
                {
                    ret = WeldingSymbolArea.BottomRight;
                }
                else if (Math.Abs(angle + Math.PI / 2) < 0.01)
                {
                    ret = WeldingSymbolArea.TopLeft;
                }
                else if (Math.Abs(angle - Math.PI) < 0.01 || Math.Abs(angle + Math.PI) < 0.01)
                {
                    ret = WeldingSymbolArea.TopRight;
                }

                return ret;
            }

            /// <summary>
            /// Builds the list only when the area is known and max is positive; otherwise the list
            /// is left as it was, which is null after a reset.
            /// </summary>
            private void manageWeldingSymbolPossiblePositions(double max = 100, double step = 10)
            {
                if (m_WeldingSymbolPosition != WeldingSymbolArea.Unknown && max > 0)
                {
                    if (m_Coordinate != null)
                    {
                        if (m_Coordinate.Origin != null)
                        {
                            var axis = Vector3D.AxisX; // Euclidian axis directed by X
                            // dir is perpendicular to both the face's Z axis and world X. It is
                            // zero when the face's Z axis is parallel to world X, and in that case
                            // no list is created.
                            var dir = Vector3D.Cross(m_Coordinate.AxisZ, axis);
                            if (!dir.IsZero)
                            {
                                dir.Normalize();
                                bool end = false;
                                int x = 0, y = 0, range = 1, directionX = 0, directionY = 0;
                                var wsArea = m_WeldingSymbolPosition;

                                m_WeldingSymbolPossiblePositions = new List<Point3D>();

                                // The area sets the sign of each grid step, so candidates spread
                                // from the origin into that quadrant.
                                switch (wsArea)
                                {
                                    case WeldingSymbolArea.BottomLeft:
                                        directionX = 1;
                                        directionY = 1;
                                        break;
                                    case WeldingSymbolArea.TopLeft:
                                        directionX = 1;
                                        directionY = -1;
                                        break;
                                    case WeldingSymbolArea.BottomRight:
                                        directionX = -1;
                                        directionY = 1;
                                        break;
                                    case WeldingSymbolArea.TopRight:
                                        directionX = -1;
                                        directionY = -1;
                                        break;
                                }

                                // Each pass adds ring number range: the grid cells (x, y), with x
                                // and y from 1 to range, where x or y equals range. For range 2
                                // that is (2,1), (2,2), (1,2) in that order. Because x and y start
                                // at 1, the origin and the points on the two step axes are never
                                // candidates.
                                while (!end)
                                {
                                    for (x = range; x > 0; x--)
                                    {
                                        for (y = 1; y <= range; y++)
                                        {
                                            if (!(x == range || (x < range && y == range)))
                                                continue;

                                            // The offset is x steps along world X and y steps
                                            // along dir, each signed by the area. For example,
                                            // with step 10, BottomRight, x 2 and y 1, the point
                                            // moves -20 along X and +10 along dir.
                                            Transformation3D trans = new Translation3D(axis * directionX * x * step) * new Translation3D(dir * directionY * y * step);
                                            var p = (Point3D)m_Coordinate.Origin.Clone();
                                            p.TransformBy(trans.Matrix);
                                            // Cells near a ring's corners can lie beyond max, so
                                            // each point is filtered by its distance from the
                                            // origin, with a small tolerance. With max 100 and
                                            // step 10, (7,7) at about 99 is kept, while (10,1) at
                                            // about 100.5 is dropped.
                                            if (Point3D.Distance(m_Coordinate.Origin, p, 8) <= max + 0.0001)
                                            {
                                                m_WeldingSymbolPossiblePositions.Add(p);
                                            }
                                        }
                                    }

                                    // The post-increment tests the ring just finished. With max
                                    // 100 and step 10, rings 1 through 11 are built, and the check
                                    // 11 * 10 > 100 ends the loop.
                                    if (((range++) * step) > max)
                                    {
                                        end = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            #endregion

            #endregion
        }

        public partial class WeldingSymbolResult
        {
            #region Methods

            #region Public

            /// <summary>
            /// Creates the part name and part id entries even when plane is None or path is null,
            /// so a part can be registered with an empty list. Only a valid plane and path pair is
            /// appended, and the same pair added twice is stored twice.
            /// </summary>
            public void AddSymbol(string partName, int partId, PartPlane plane, Path3D path)
            {
                if (!_scribings.ContainsKey(partName))
                {
                    _scribings.Add(partName, new Dictionary<int, List<Tuple<PartPlane, Path3D>>>());
                }
                if (!_scribings[partName].ContainsKey(partId))
                {
                    _scribings[partName].Add(partId, new List<Tuple<PartPlane, Path3D>>());
                }
                if (plane != PartPlane.None && path != null)
                {
                    _scribings[partName][partId].Add(new Tuple<PartPlane, Path3D>(plane, path));
                }
            }

            #endregion

            #endregion
        }
    }
}
