/*
 * Provides 2D geometry checks on CAM contours and a shift of a CCam's machining data along X.
 * HasIntersection walks a closed contour's edges, skips those that TestAlignement reports as
 * aligned, and uses Intersection_Line_Line to see whether the line through p1 and p2 meets the
 * edge away from its endpoints. TestFlangePosition checks the X extents of the upper and lower
 * flange points in this.Cam.Outline against limits derived from the shape height, thickness and a
 * cut angle. DecalageUsinage adds an offset to the "FlancCote" header and, when the result is
 * positive, moves the X coordinates of the CCam's collections and inserts translation entries into
 * its Guid list.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam.VMacroC
{
    internal partial class CAnalyse
    {
        /// <summary>
        /// Returns true on the first edge that passes every filter, false otherwise. The line p1-p2
        /// is intersected as an infinite line, so only the edge's range is checked, while p1 and p2
        /// merely have to be away from the hit point.
        /// </summary>
        private bool HasIntersection(List<CamContour> bradavanContour, CamContour p1, CamContour p2)
        {
			CamContour current = default(CamContour);
			CamContour next = default(CamContour);
			int index = 0;
			while (index < bradavanContour.Count)
			{
				double x = -999999.0;
				double y = -999999.0;
				current = bradavanContour[index];
				// The modulo pairs the last vertex with the first, so the contour is treated as
				// closed. An empty list returns false, and a single point is paired with itself.
				next = bradavanContour[(index + 1) % bradavanContour.Count];
				bool aligned = this.TestAlignement(p1, p2, current, 0.0) || this.TestAlignement(p2, current, next, 0.0);
				if (!aligned)
				{
					bool intersects = this.Intersection_Line_Line(out x, out y, p1.X, p1.Y, p2.X, p2.Y, current.X, current.Y, next.X, next.Y, false);
					if (intersects)
					{
						double dx = Math.Abs(x - p1.X);
						double dy = Math.Abs(y - p1.Y);
						// A hit only counts as at p1 when both offsets are under 0.01. For
						// example, (p1.X+0.005, p1.Y+0.5) is still away from p1.
						bool awayFromP1 = !(dx < 0.01) || !(dy < 0.01);
						if (awayFromP1)
						{
							dx = Math.Abs(x - p2.X);
							dy = Math.Abs(y - p2.Y);
							bool awayFromP2 = !(dx < 0.01) || !(dy < 0.01);
							if (awayFromP2)
							{
								dx = Math.Abs(x - current.X);
								dy = Math.Abs(y - current.Y);
								// The edge endpoints use a coarser 0.1 tolerance than the 0.01
								// used for p1 and p2.
								bool awayFromCurrent = !(dx < 0.1) || !(dy < 0.1);
								if (awayFromCurrent)
								{
									dx = Math.Abs(x - next.X);
									dy = Math.Abs(y - next.Y);
									bool awayFromNext = !(dx < 0.1) || !(dy < 0.1);
									if (awayFromNext)
									{
										// X must lie strictly between the edge's X values or
										// within 0.1 of current.X, which lets vertical edges pass.
										// Y works the same way with a 0.01 tolerance for
										// horizontal edges.
										bool onSegment = (((x > current.X && x < next.X) || (x < current.X && x > next.X) || Math.Abs(x - current.X) < 0.1)
											&& ((y > current.Y && y < next.Y) || (y < current.Y && y > next.Y) || Math.Abs(y - current.Y) < 0.01));
										if (onSegment)
										{
											double distCurrent = Math.Sqrt(Math.Pow(x - current.X, 2.0) + Math.Pow(y - current.Y, 2.0));
											double distNext = Math.Sqrt(Math.Pow(x - next.X, 2.0) + Math.Pow(y - next.Y, 2.0));
											// This rejects hits within one unit of either
											// endpoint. For edge (0,0)-(10,0), a hit at (0.5,0)
											// passes the 0.1 checks but fails here because
											// distCurrent is 0.5.
											bool farFromEnds = distCurrent > 1.0 && distNext > 1.0;
											if (farFromEnds)
											{
												return true;
											}
										}
									}
								}
							}
						}
					}
				}
				index++;
			}
			return false;
		}

		/// <summary>
		/// Returns false when a flange reaches past the limit allowed at the start or end of the
		/// profile for this angle. The height uses |p.Y| or H−|p.Y| depending on the profile end
		/// and the angle's sign, and offset = height·tan|angle|; for example, 45° and height 20
		/// give an offset of 20.
		/// </summary>
		private bool TestFlangePosition(CamContour p, double angle, bool endProfil)
		{
			int index = 0;
			double height = 0.0;
			height = (endProfil ? ((angle < 0.0) ? Math.Abs(p.Y) : (this.Cam.Shape.H - Math.Abs(p.Y))) : ((angle > 0.0) ? Math.Abs(p.Y) : (this.Cam.Shape.H - Math.Abs(p.Y))));
			double offset = Math.Abs(height) * Math.Tan(Math.Abs(angle * 3.141592653589793 / 180.0));
			// Minimums start at Shape.Length and maximums at 0. A level with no outline points
			// therefore keeps those values and is tested with them.
			double supMin = this.Cam.Shape.Length;
			double infMin = this.Cam.Shape.Length;
			double supMax = 0.0;
			double infMax = 0.0;
			while (index < this.Cam.Outline.Count)
			{
				bool isUpperFlange = this.Cam.Outline[index].niv == Niveau.AILE_SUP;
				if (isUpperFlange)
				{
					if (this.Cam.Outline[index].X < supMin)
					{
						supMin = this.Cam.Outline[index].X;
					}
					if (this.Cam.Outline[index].X > supMax)
					{
						supMax = this.Cam.Outline[index].X;
					}
				}
				else
				{
					bool isLowerFlange = this.Cam.Outline[index].niv == Niveau.AILE_INF;
					if (isLowerFlange)
					{
						if (this.Cam.Outline[index].X < infMin)
						{
							infMin = this.Cam.Outline[index].X;
						}
						if (this.Cam.Outline[index].X > infMax)
						{
							infMax = this.Cam.Outline[index].X;
						}
					}
				}
				index++;
			}
			bool isStartProfil = !endProfil;
			if (isStartProfil)
			{
				// limit = (H−E)·tan|angle| − 0.1. For H=100, E=10 and 45°, limit is 89.9, so with
				// offset 20 a positive angle fails if supMin < 0 or infMin < 69.9.
				double limit = (this.Cam.Shape.H - this.Cam.Shape.E) * Math.Tan(Math.Abs(angle * 3.141592653589793 / 180.0)) - 0.1;
				bool positiveAngle = angle > 0.0;
				if (positiveAngle)
				{
					if (supMin < 0.0)
					{
						return false;
					}
					if (infMin < limit - offset)
					{
						return false;
					}
				}
				else
				{
					if (infMin < 0.0)
					{
						return false;
					}
					if (supMin < limit - offset)
					{
						return false;
					}
				}
			}
			else
			{
				// This mirrors the start-side checks against Length. One flange's maximum may not
				// exceed Length − limit + offset, and the other's may not exceed Length + 0.1.
				double limit = (this.Cam.Shape.H - this.Cam.Shape.E) * Math.Tan(Math.Abs(angle * 3.141592653589793 / 180.0)) - 0.1;
				bool positiveAngle = angle > 0.0;
				if (positiveAngle)
				{
					if (supMax > this.Cam.Shape.Length - limit + offset)
					{
						return false;
					}
					if (infMax > this.Cam.Shape.Length + 0.1)
					{
						return false;
					}
				}
				else
				{
					if (infMax > this.Cam.Shape.Length - limit + offset)
					{
						return false;
					}
					if (supMax > this.Cam.Shape.Length + 0.1)
					{
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// The header is rewritten with the N4 format (four decimals, culture group separators)
		/// even when the new value is not positive. In that case, including NaN, no geometry is
		/// moved.
		/// </summary>
		private void DecalageUsinage(ref CCam Cam, double ValDecalage)
		{
			string text = Cam.ReadHead("FlancCote");
			double flancCote = ConversionFunctions.StringToDouble(text);
			flancCote += ValDecalage;
			text = string.Format("{0:N4}", flancCote);
			Cam.WriteHead("FlancCote", text);
			if (!(flancCote > 0.0))
			{
				return;
			}
			int i = 0;
			while (i < Cam.Scribing.Count)
			{
				CamPath camPath = Cam.Scribing[i];
				camPath.X += ValDecalage;
				// Each item is read, changed and stored back, which is what makes the change stick
				// when the element type is a struct.
				Cam.Scribing[i] = camPath;
				i++;
			}
			int j = 0;
			while (j < Cam.Inline.Count)
			{
				CamContour camContour = Cam.Inline[j];
				camContour.X += ValDecalage;
				Cam.Inline[j] = camContour;
				j++;
			}
			int k = 0;
			while (k < Cam.Path.Count)
			{
				CamPath camPath2 = Cam.Path[k];
				camPath2.X += ValDecalage;
				Cam.Path[k] = camPath2;
				k++;
			}
			int l = 0;
			while (l < Cam.Hole.Count)
			{
				CamHole camHole = Cam.Hole[l];
				camHole.X += ValDecalage;
				Cam.Hole[l] = camHole;
				l++;
			}
			bool hasMilling = Cam.Milling.Count > 0;
			if (hasMilling)
			{
				int m = 0;
				while (m < Cam.Milling.Count)
				{
					CamPath camPath3 = Cam.Milling[m];
					camPath3.X += ValDecalage;
					Cam.Milling[m] = camPath3;
					m++;
				}
			}
			int n = 0;
			while (n < Cam.Outline.Count)
			{
				CamContour camContour2 = Cam.Outline[n];
				camContour2.X += ValDecalage;
				Cam.Outline[n] = camContour2;
				n++;
			}
			int foldIndex = 0;
			while (foldIndex < Cam.Fold.Count)
			{
				CamFold camFold = Cam.Fold[foldIndex];
				camFold.StartX += ValDecalage;
				camFold.EndX += ValDecalage;
				Cam.Fold[foldIndex] = camFold;
				foldIndex++;
			}
			int markIndex = 0;
			while (markIndex < Cam.Mark.Count)
			{
				CamMark camMark = Cam.Mark[markIndex];
				camMark.X += ValDecalage;
				Cam.Mark[markIndex] = camMark;
				markIndex++;
			}
			int macroIndex = 0;
			while (macroIndex < Cam.Macro.Count)
			{
				CamMacro camMacro = Cam.Macro[macroIndex];
				// Macros whose name starts with "OP" move parameter a, and ROUNDHEEL moves
				// parameter e. All other macros are left unchanged.
				bool shiftA = camMacro.nom.Left(2) == "OP" && camMacro.nom != "ROUNDHEEL";
				if (shiftA)
				{
					camMacro.a += ValDecalage;
					Cam.Macro[macroIndex] = camMacro;
				}
				else
				{
					bool shiftE = camMacro.nom == "ROUNDHEEL";
					if (shiftE)
					{
						camMacro.e += ValDecalage;
						Cam.Macro[macroIndex] = camMacro;
					}
				}
				macroIndex++;
			}
			bool hasGuid = Cam.Guid != null && Cam.Guid.Count > 0;
			if (hasGuid)
			{
				bool hasGuidItems = Cam.Guid != null && Cam.Guid.Count > 0;
				if (hasGuidItems)
				{
					int guidIndex = 1;
					while (guidIndex < Cam.Guid.Count)
					{
						CamGuid camGuid = Cam.Guid[guidIndex];
						CamGuid camGuid2 = Cam.Guid[guidIndex - 1];
						// A translation is inserted before the previous entry when a Part follows
						// a Part or an Import, or when the last entry is a Part or an Import. For
						// [Import, Part], the insertion at index 0 gives [T, Import, Part] and
						// guidIndex becomes 3, which ends the loop.
						bool insertTranslation = (camGuid.Type == CamGuidType.Part && (camGuid2.Type == CamGuidType.Part || camGuid2.Type == CamGuidType.Import)) || ((camGuid.Type == CamGuidType.Part || camGuid.Type == CamGuidType.Import) && guidIndex == Cam.Guid.Count - 1);
						if (insertTranslation)
						{
							CamGuid item = new CamGuid
							{
								Type = CamGuidType.Part,
								GUIDAssemblage = camGuid.GUIDAssemblage,
								GUIDPart = camGuid.GUIDPart
							};
							// The matrix translates by −ValDecalage along X, opposite to the shift
							// applied to the coordinates.
							Vector3D vector3D = Vector3D.NegativeAxisX * ValDecalage;
							item.Matrice = new Translation3D(vector3D).Matrix;
							Cam.Guid.Insert(guidIndex - 1, item);
							guidIndex++;
						}
						guidIndex++;
					}
				}
			}
		}

		/// <summary>
		/// Intersects the infinite lines through (x0,y0)-(x1,y1) and (x2,y2)-(x3,y3) in
		/// slope-intercept form. A vertical line is flagged with slope float.MaxValue and its X
		/// kept in the intercept. The first line's vertical test uses a 1e-7 tolerance, while the
		/// second uses exact equality.
		/// </summary>
		private bool Intersection_Line_Line(out double x, out double y, double x0, double y0, double x1, double y1, double x2, double y2, double x3, double y3, bool limite = false)
		{
			double slope1 = 0.0;
			double intercept1 = 0.0;
			x = (y = 0.0);
			bool firstVertical = Math.Abs(x0 - x1) < 1E-07;
			if (firstVertical)
			{
				slope1 = float.MaxValue;
				intercept1 = x0;
			}
			else
			{
				slope1 = (y0 - y1) / (x0 - x1);
				intercept1 = (x0 * y1 - x1 * y0) / (x0 - x1);
			}
			double slope2;
			double intercept2;
			if (x2 == x3)
			{
				slope2 = float.MaxValue;
				intercept2 = x2;
			}
			else
			{
				slope2 = (y2 - y3) / (x2 - x3);
				intercept2 = (x2 * y3 - x3 * y2) / (x2 - x3);
			}
			// Slopes within 1e-7 count as parallel and return false with x and y left at 0. This
			// includes two vertical lines, since both carry the same flag.
			bool notParallel = Math.Abs(slope1 - slope2) > 1E-07;
			if (notParallel)
			{
				// 3.4028234663852886E+38 is float.MaxValue widened to double, so these tests
				// detect the vertical flag.
				if (slope1 == 3.4028234663852886E+38)
				{
					x = intercept1;
					y = slope2 * x + intercept2;
				}
				if (slope2 == 3.4028234663852886E+38)
				{
					x = intercept2;
					y = slope1 * x + intercept1;
				}
				if (slope1 != 3.4028234663852886E+38 && slope2 != 3.4028234663852886E+38)
				{
					x = (intercept2 - intercept1) / (slope1 - slope2);
					y = (slope1 * intercept2 - intercept1 * slope2) / (slope1 - slope2);
				}
			}
			else
			{
				return false;
			}
			if (limite)
			{
				// For a point on a line, the dot product of the vectors to the two endpoints is at
				// most 0 only between them. A positive value on either segment means the point
				// lies outside it.
				bool outsideSegments = (x0 - x) * (x1 - x) + (y0 - y) * (y1 - y) > 1E-10 || (x2 - x) * (x3 - x) + (y2 - y) * (y3 - y) > 1E-10;
				if (outsideSegments)
				{
					return false;
				}
			}
			return true;
		}
    }
}
