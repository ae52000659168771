/*
 * Builds the outline block of a plate part as text and reads point lines back into points.
 * SetElrarelContour appends a "B" line to the instance buffer, then one tab-indented line per
 * outline point with the face number, X and Y, then "eB" and a blank line. Non-plate parts add
 * nothing. WriteTo sends that buffer to a stream writer. ReadFrom parses point lines into
 * OutlinePoints and keeps only X and Y. Repeated calls keep appending, so the buffer and the
 * returned string grow with each part.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using Point3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;

namespace ValvoNia.Cad.Elrarel.Sections
{
   public class ElrarelContour
    {
        double _X; // X Coord
        double _Y; // Y Coord
        ElrarelFaces _face;
        string _buffer = string.Empty;
        List<Point3D> _outlinePoints;

        public ElrarelContour()
        {
            _outlinePoints = new List<Point3D>();
        }

        public double X { get => _X; set => _X = value; }
        public double Y { get => _Y; set => _Y = value; }
        public ElrarelFaces Face { get => _face; set => _face = value; }
        public List<Point3D> OutlinePoints { get => _outlinePoints; set => _outlinePoints = value; }

        public string SetElrarelContour(Part part)
        {
            // Counts curves across every outline contour and is never reset. Only the first curve
            // of the first outline writes its start point, and later outlines add end points only.
            // Two outlines of four curves each give 5 plus 4 point lines.
            var i = 0;
            if (this != null)
            {
                if (part.GetProfile().Type == SectionType.Plate)
                {
                    _buffer += $"B{Environment.NewLine}";
                    // With no contours the block is still written, as a bare B and eB pair.
                    if (part.GetToolings().Contours != null && part.GetToolings().Contours.Count > 0)
                        foreach (var ctr in part.GetToolings().Contours)
                        {
                            if (ctr.Type == PartContourType.Outline)
                            {
                                // Each outline overwrites the face, so after the loop it holds the
                                // last outline's face.
                                _face = ElrarelConverter.GetElrarelFace(ctr.Plane);
                                var contour = ctr.Path3D;
                                if (contour != null)
                                {
                                    foreach (var curve in contour.Curves)
                                    {
                                        if (i == 0)
                                        {
                                            _X = curve.StartPoint.X;
                                            _Y = curve.StartPoint.Y;

                                            // Each point line is a tab, the face number, X, then
                                            // Y. Example: "\t1,10.5,0". Numbers use the invariant
                                            // culture, so the decimal separator is always a
                                            // dot.
                                            _buffer += string.Format(CultureInfo.InvariantCulture, "\t{0},{1},{2}\r\n",
                                                (int)_face, _X, _Y);
                                        }
                                        // Only curve end points are written, so an arc appears as
                                        // its two end points with nothing between them.
                                        _X = curve.EndPoint.X;
                                        _Y = curve.EndPoint.Y;

                                        _buffer += string.Format(CultureInfo.InvariantCulture, "\t{0},{1},{2}\r\n",
                                            (int)_face, _X, _Y);
                                        i++;
                                    }
                                }
                            }
                        }
                    _buffer += $"eB{Environment.NewLine}";
                    _buffer += $"{Environment.NewLine}";
                }
                return _buffer;
            }


            return null;
        }
       
        public void WriteTo(StreamWriter writer)
        {
            try
            {
                if (_buffer != null)
                {
                    writer.Write(_buffer);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
        }
        /// <summary>
        /// Each line needs at least three comma-separated tokens, or the indexing throws. The first
        /// token, which holds the tab and the face, is skipped, so the face is not restored. For
        /// example, "\t1,10.5,0" adds a point at X 10.5, Y 0. Header lines such as B or eB must be
        /// left out.
        /// </summary>
        public void ReadFrom(string[] buffer)
        {
            Point3D point = new Point3D();
            foreach (var line in buffer)
            {
                var token = line.Split(',');
                point = new Point3D();
                point.X = double.Parse(token[1], CultureInfo.InvariantCulture);
                point.Y = double.Parse(token[2], CultureInfo.InvariantCulture);
                OutlinePoints.Add(point);
            }
        }

    }
}
