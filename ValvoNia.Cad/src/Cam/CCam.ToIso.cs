/*
 * Turns a list of CAM contours into G-code text with one straight move or arc per contour, between
 * a leading % line and a closing M02. Contours at level AME or AME_ARRIERE are written in their
 * X-Y plane, and all others in X-Z, with Z written in the Y word. Also declares a numbered enum of
 * CAM block kinds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using System.Xml.Linq;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Linq.Expressions;
using ValvoNia.Cad.Geometry.Geometry3D;
using Newtonsoft.Json;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Represente le fichier CAM L'assemblage des pieces a plat ou profile 
    /// </summary>
    public partial class CCam : ICamFile
    {
		/// <summary>
		/// A Radius under 0.01 marks a straight segment, and anything larger is an arc around the
		/// contour's point from StartAngle to EndAngle in degrees. An empty list yields only the %
		/// and M02 lines.
		/// </summary>
		public static string ToIso(List<CamContour> contours)
		{
			CamContour c = null, r = null,
				p = null, q = null;

			var s = "%" + System.Environment.NewLine;

			foreach (var contour in contours)
			{
				// The contour right after an emitted arc is skipped entirely, and clearing r lets
				// the one after that be handled again.
				if (r != null) r = null;
				else if (contour.Radius < 0.01)
				{
					s += String.Format("G01X{0:0.000}", contour.X);

					if (contour.niv == Niveau.AME ||
						contour.niv == Niveau.AME_ARRIERE)
					{
						s += String.Format("Y{0:0.000}", contour.Y);
					}
					else
					{
						s += String.Format("Y{0:0.000}", contour.Z);
					}
					s += System.Environment.NewLine;
					// c remembers where the last straight segment ends; arcs never update it.
					c = contour;
				}
				else
				{
					// An arc that comes before any straight segment is dropped without output.
					if (c != null)
					{
						string n = "G03";

						p = contour.Clone() as CamContour;
						q = contour.Clone() as CamContour;
						// Example: centre (0, 0), radius 10, angles 0 and 90 give p = (10, 0) and
						// q = (0, 10); from c at (10, 0) q is farther, so G03X0.000Y10.000 is
						// written.
						p.X = contour.X + contour.Radius * Math.Cos(contour.StartAngle * Math.PI / 180);
						q.X = contour.X + contour.Radius * Math.Cos(contour.EndAngle * Math.PI / 180);

						if (contour.niv == Niveau.AME ||
							contour.niv == Niveau.AME_ARRIERE)
						{
							p.Y = contour.Y + contour.Radius * Math.Sin(contour.StartAngle * Math.PI / 180);
							q.Y = contour.Y + contour.Radius * Math.Sin(contour.EndAngle * Math.PI / 180);

							// The arc starts at the last line end, so the start or end point
							// farther from it is the written end point and picks the code: the
							// start point gives G02, the end point keeps G03.
							if (Math.Sqrt(Math.Pow(c.X - p.X, 2) + Math.Pow(c.Y - p.Y, 2))
								> Math.Sqrt(Math.Pow(c.X - q.X, 2) + Math.Pow(c.Y - q.Y, 2)))
							{
								r = p;
								n = "G02";
							}
							else r = q;

							s += String.Format(
								"{0}X{1:0.000}Y{2:0.000}R{3:0.000}I{4:0.000}J{5:0.000}",
								n, r.X, r.Y, contour.Radius,
								contour.X, contour.Y) + System.Environment.NewLine;
						}
						else
						{
							p.Z = contour.Z + contour.Radius * Math.Sin(contour.StartAngle * Math.PI / 180);
							q.Z = contour.Z + contour.Radius * Math.Sin(contour.EndAngle * Math.PI / 180);

							if (Math.Sqrt(Math.Pow(c.X - p.X, 2) + Math.Pow(c.Z - p.Z, 2))
								> Math.Sqrt(Math.Pow(c.X - q.X, 2) + Math.Pow(c.Z - q.Z, 2)))
							{
								r = p;
								n = "G02";
							}
							else r = q;

							s += String.Format(
								"{0}X{1:0.000}Y{2:0.000}R{3:0.000}I{4:0.000}J{5:0.000}",
								n, r.X, r.Z, contour.Radius,
								contour.X, contour.Z) + System.Environment.NewLine;
						}
					}
				}
			}

			s += "M02" + System.Environment.NewLine;

			return s;
		}

        #region Type

        /// <summary>
        /// Each member has an explicit integer from -1 to 30, so casts between int and Type depend
        /// on these exact values.
        /// </summary>
        enum Type
        {
            Unknown = -1,
            Head = 0,
            Shape = 1, OutLine = 2, Inline = 3, Break = 4, Hole = 5, 
            Mark = 6, Grugeage = 7, Fold = 8, Item = 9,
            Cnc = 10, Machining = 11, Post = 12, Job = 13, Input = 14, Revision = 15, Macro = 16, Notch = 17,
            Prevision = 18, Path = 19, Scribing = 20, Milling = 21, Probing = 22,
            Update = 23, Guid = 24, Weld = 25, MacroFold = 26,
            Iso = 27, PosItem = 28, Path3D = 29, Toolpath = 30
        };

        #endregion


	}
}
