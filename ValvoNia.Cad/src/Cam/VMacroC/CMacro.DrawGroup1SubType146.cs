/*
 * Emits the points of one macro contour through repeated un_point calls at level niv, choosing one
 * of two mirrored paths by type. Every second coordinate is measured from y and multiplied by sgn.
 * Each path optionally adds a c step and either an r corner or a square corner, and its last
 * contour point passes edge index 3 - edge. When macro.e reaches half of Shape.B, three more
 * points go on AILE_SUP or AILE_INF and one bInteraction flag is set. ad and aa are overwritten as
 * scratch fields, so afterward they hold whatever the last branch taken wrote.
 */
#pragma warning disable

using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CMacro
	{
		/// <summary>
		/// Does nothing when Cam is null; type 0 selects the first path and any other value,
		/// negative included, selects the second.
		/// </summary>
		private void DrawGroup1SubType146(ValvoNia.Cad.Cam.CCam Cam, int type)
		{
			double depth;
			double angle;
			if (Cam == null)
			{
				return;
			}
			if (type == 0)
			{
				// First path runs from a + b on y, by Shape.E, along d, back to a, across at
				// Shape.H - Shape.E and ends at Shape.H with first coordinate 0.
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + 0.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// With c zero or negative the two inset points are skipped and the contour goes
				// straight from y to Shape.E at a + b.
				if (this.macro.c > 0.0)
				{
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.c, this.y + 0.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.c, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (this.macro.r > 0.0)
				{
					// num4 is 1 only for edge 0, so the test below is true for edge 0 or 3; edges
					// 1 and 2 take the second pair of values.
					int num4;
					if (this.edge != 0)
					{
						num4 = 0;
					}
					else
					{
						num4 = 1;
					}
					if (num4 != 0 || this.edge == 3)
					{
						this.ad = 270.0;
						this.aa = 0.0;
					}
					else
					{
						this.ad = 180.0;
						this.aa = 270.0;
					}
					// The r corner is three points: the run ends r short of d, a point carries
					// radius r with ad and aa, and the next run starts r back from a + b. With a =
					// 10, b = 20, d = 15, r = 5 the points are (30, 10), (25, 10) with radius 5,
					// then (25, 15), before y and sgn are applied.
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + (double)this.sgn * (this.macro.d - this.macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.r, this.y + (double)this.sgn * (this.macro.d - this.macro.r), this.macro.r, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.r, this.y + (double)this.sgn * this.macro.d, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					// Without r the corner is a single point at (a + b, d).
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + (double)this.sgn * this.macro.d, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * this.macro.d, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// Passes 3 - edge, which maps edge 0 to 3, 1 to 2 and back.
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, 3 - this.edge, 0.0, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// Skipped when e is below B / 2, which keeps the square-root argument
				// non-negative.
				if (this.macro.e >= Cam.Shape.B / 2.0)
				{
					// depth is the sagitta of a circle of radius e over chord B: with e = 50 and B
					// = 60, sqrt(2500 - 900) = 40 so depth = 10; at e = B / 2 depth equals e.
					depth = this.macro.e - Math.Sqrt(Math.Pow(this.macro.e, 2.0) - Math.Pow(Cam.Shape.B / 2.0, 2.0));
					// angle is the half-angle in degrees over that chord: acos(40 / 50) ≈ 36.87,
					// or 90 when e = B / 2.
					angle = Math.Acos((this.macro.e - depth) / this.macro.e) * 180.0 / 3.1415926535897931;
					// Edges 0 and 3 get ±angle around 0, edges 1 and 2 the same span around 180,
					// e.g. 143.13 to 216.87; any other edge leaves ad and aa as last set.
					switch (this.edge)
					{
					case 0:
					case 3:
						this.ad = -angle;
						this.aa = angle;
						break;
					case 1:
					case 2:
						this.ad = 180.0 - angle;
						this.aa = 180.0 + angle;
						break;
					}
					// Three AILE_SUP points: the start at -depth and -B / 2, a point at first
					// coordinate -e carrying radius e, and the end at +B / 2 under 3 - edge.
					this.un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, this.edge, -depth, this.y + (double)this.sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, this.edge, -this.macro.e, 0.0, this.macro.e, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(ValvoNia.Cad.Cam.Niveau.AILE_SUP, 3 - this.edge, -depth, this.y + (double)this.sgn * Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					int num4;
					if (this.edge != 0)
					{
						num4 = 0;
					}
					else
					{
						num4 = 1;
					}
					// Same edge 0 or 3 test chooses the flag; neither flag is cleared here.
					if (num4 != 0 || this.edge == 3)
					{
						this.bInteraction3 = true;
					}
					else
					{
						this.bInteraction2 = true;
					}
				}
			}
			else
			{
				// Second path mirrors the first: from 0 on y, by Shape.E, along a to Shape.H - d,
				// then toward a + b, ending at Shape.H.
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, 0.0, this.y + 0.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, 0.0, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * Cam.Shape.E, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				if (this.macro.r > 0.0)
				{
					int num4;
					if (this.edge != 0)
					{
						num4 = 0;
					}
					else
					{
						num4 = 1;
					}
					// Edge 0 or 3 uses 0 to 90, other edges 90 to 180.
					if (num4 != 0 || this.edge == 3)
					{
						this.ad = 0.0;
						this.aa = 90.0;
					}
					else
					{
						this.ad = 90.0;
						this.aa = 180.0;
					}
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.r, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					// The radius point sits r past Shape.H - d: with H = 100, d = 20, r = 5 the
					// points are at 80, then 85 with radius 5, then 85 at a + b.
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.r, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.d + this.macro.r), this.macro.r, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.d + this.macro.r), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				else
				{
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + (double)this.sgn * (Cam.Shape.H - this.macro.d), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// As in the first path, the inset is emitted only for positive c, here between H -
				// E and H.
				if (this.macro.c > 0.0)
				{
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.c, this.y + (double)this.sgn * (Cam.Shape.H - Cam.Shape.E), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, this.edge, this.macro.a + this.macro.b - this.macro.c, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				}
				this.un_point((ValvoNia.Cad.Cam.Niveau)this.niv, 3 - this.edge, this.macro.a + this.macro.b, this.y + (double)this.sgn * Cam.Shape.H, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
				// Same depth and angle as the first path, but on AILE_INF with the B / 2 signs
				// swapped: the start is at +B / 2 and the end at -B / 2.
				if (this.macro.e >= Cam.Shape.B / 2.0)
				{
					depth = this.macro.e - Math.Sqrt(Math.Pow(this.macro.e, 2.0) - Math.Pow(Cam.Shape.B / 2.0, 2.0));
					angle = Math.Acos((this.macro.e - depth) / this.macro.e) * 180.0 / 3.1415926535897931;
					switch (this.edge)
					{
					case 0:
					case 3:
						this.ad = -angle;
						this.aa = angle;
						break;
					case 1:
					case 2:
						this.ad = 180.0 - angle;
						this.aa = 180.0 + angle;
						break;
					}
					this.un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, this.edge, -depth, this.y + (double)this.sgn * Cam.Shape.B / 2.0, 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, this.edge, -this.macro.e, 0.0, this.macro.e, this.ad, this.aa, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					this.un_point(ValvoNia.Cad.Cam.Niveau.AILE_INF, 3 - this.edge, -depth, this.y + (double)this.sgn * (-Cam.Shape.B / 2.0), 0.0, 0.0, 0.0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0.0, 0.0, 0.0, 0.0);
					int num4;
					if (this.edge != 0)
					{
						num4 = 0;
					}
					else
					{
						num4 = 1;
					}
					// Edge 0 or 3 raises bInteraction0, other edges bInteraction1, where the first
					// path raises 3 and 2.
					if (num4 != 0 || this.edge == 3)
					{
						this.bInteraction0 = true;
					}
					else
					{
						this.bInteraction1 = true;
					}
				}
			}
		}
	}
}
