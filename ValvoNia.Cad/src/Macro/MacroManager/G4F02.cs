/*
 * Draws a repeating stepped line along the front web. Each unit runs along Y = Height/2 + B/2,
 * slopes over C down to Height/2 - B/2, runs A along that level, slopes back up over C and runs
 * on. Units repeat until one ends at or past Length. Draw2D keeps the vertices of that last unit
 * and, after the loop, replaces it with a copy trimmed by RemoveOutLayVertices and extended flat
 * to X = Length.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Macro.MacroManager
{
    [MacroModeler(RobotName = "G4F02")]
    class G4F02 : MacroManagerBase
    {
        /// <summary>
        /// Removes every vertex whose X lies more than Length beyond startPoint, changing the caller's list in
        /// place. Matches are gathered first because removing items from a List while enumerating
        /// it throws.
        /// </summary>
        private void RemoveOutLayVertices(Point3D startPoint, List<Point3D> m_vertexList)
        {
            List<Point3D> bradavanVertexNew = new List<Point3D>();
            foreach (var vertex in m_vertexList)
            {
                // The test is strict, so a vertex exactly at Length is kept.
                if (vertex.X - startPoint.X > Length)
                {
                    bradavanVertexNew.Add(vertex);
                }
            }
            foreach (var vertex in bradavanVertexNew)
            {
                m_vertexList.Remove(vertex);
            }
        }
        protected override void Draw2D()
        {
            MacroRegion region = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            Point3D point5, point6, point1, point2, point3, point4, pointStartWeb;
            double spacing, shpacing;

            List<Point3D> m_vertexList = new List<Point3D>();
            // With A = 40, C = 10, D = 20, the first unit's X values are 20, 30, 40, 80, 90 and
            // 100. B only sets the step height, B/2 above and below Height/2.
            point1 = new Point3D(D, Height / 2 + (B / 2));
            point2 = new Point3D(D + (A - D) / 2, Height / 2 + (B / 2));
            point3 = new Point3D(point2.X + C, Height / 2 - (B / 2));
            point4 = new Point3D(point3.X + A, Height / 2 - (B / 2));
            point5 = new Point3D(point4.X + C, Height / 2 + (B / 2));
            point6 = new Point3D(point5.X + (A - D) / 2, Height / 2 + (B / 2));
            pointStartWeb = new Point3D(0, Height / 2 + (B / 2));
            region.DrawLine(point1, point2);
            region.DrawLine(point2, point3);
            region.DrawLine(point3, point4);
            region.DrawLine(point4, point5);
            region.DrawLine(point5, point6);
            regions.Add(region);
            // A unit spans 2C + 2A - D, so shifting by 2C + 2A leaves a flat gap of D between
            // units. In the example, the second unit starts at 120 after the first ends at 100.
            shpacing = 2 * C + 2 * A;


            for (spacing = 0; spacing < Length; )
            {
                if (m_vertexList.Count > 0)
                {
                    m_vertexList.Clear();
                }

                MacroRegion regionnew = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
                point1 = new Point3D(point1.X + shpacing, Height / 2 + (B / 2));
                point2 = new Point3D(point2.X + shpacing, Height / 2 + (B / 2));
                point3 = new Point3D(point2.X + C, Height / 2 - (B / 2));
                point4 = new Point3D(point3.X + A, Height / 2 - (B / 2));
                point5 = new Point3D(point4.X + C, Height / 2 + (B / 2));
                point6 = new Point3D(point5.X + (A - D) / 2, Height / 2 + (B / 2));

                regionnew.DrawLine(point1, point2);
                regionnew.DrawLine(point2, point3);
                regionnew.DrawLine(point3, point4);
                regionnew.DrawLine(point4, point5);
                regionnew.DrawLine(point5, point6);
                // Both points lie at Y = Height/2 + B/2, so spacing equals point6.X. The loop
                // stops after the first unit whose end is at or past Length.
                spacing = Point3D.Distance(pointStartWeb, point6);

                // Only the latest unit's vertices are kept. The unit drawn before the loop and
                // every earlier loop unit stay in regions whole.
                m_vertexList = new List<Point3D>() { point1, point2, point3, point4, point5, point6 };
                regions.Add(regionnew);
            }
            #region ReDrawWeb

            MacroRegion rgWeb = new MacroRegion(PartPlane.FrontWeb, OriginType.BottomLeft);
            RemoveOutLayVertices(pointStartWeb, m_vertexList);
            // The untrimmed final step is dropped and replaced by the trimmed rgWeb. If the loop
            // added no step, this removes the first step instead.
            regions.RemoveAt(regions.Count - 1);
            for (int i = 0; i < m_vertexList.Count - 1; i++)
            {
                if (m_vertexList[i + 1] != null)
                {
                    rgWeb.DrawLine(m_vertexList[i], m_vertexList[i + 1]);
                }
            }
            if (m_vertexList.Count > 0)
            {
                // The tail is flat at the last kept vertex's Y. When Length falls inside a slope,
                // the end runs level to Length instead of following that slope.
                Point3D pointLast = new Point3D(Length, m_vertexList.Last().Y);

                rgWeb.DrawLine(m_vertexList.Last(), pointLast);
            }
            regions.Add(rgWeb);


            return;
           
            #endregion ReDrawWeb
        }

    }
}
