/*
 * Builds six numbered contours through un_entraxe: a trace of straight runs and radius-d/2 arcs on
 * level AME at height b above the bottom edge, an inclined line pair on AILE_SUP, the same trace
 * mirrored to height H − b below the top, and a line pair on AILE_INF. num_entr numbers the
 * current contour and is raised after each one. Each trace walks left from its start in steps of
 * e: first n full pitches, then pitches cut off at the stop x a1. The fields a1 and b1 carry
 * results between steps, and each flange pair reads the a1 left by the trace drawn just before it.
 */
#pragma warning disable 1591

namespace ValvoNia.Cad.Cam.VMacroC
{
	using global::System;
	using ValvoNia.Cad.Cam.Blocs;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Diagnostics;
	using global::System.Reflection;
	using global::System.Runtime.CompilerServices;
	using global::System.Resources;

	internal partial class CMacro 
	{

		// Methods
		internal void DrawGroup4SubType15(CCam Cam)
		{
			// head4 is the x of the first arc centre, m to the left of the lower trace start at
			// Length − a − e/2; e.g. Length 1000, a 100, e 40, m 15 gives start 880 and head4 865.
			double head4 = ((Cam.Shape.Length - this.macro.a) - (this.macro.e / 2d)) - this.macro.m;
			// Starting point of the lower trace on the bottom edge, y = 0; calls with zero radius
			// and angles give a point, while calls passing d/2 and two angles give an arc of that
			// radius about their x, y between those angles.
			this.un_entraxe(Niveau.AME, this.num_entr, (Cam.Shape.Length - this.macro.a) - (this.macro.e / 2d), 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			// A start at least one radius from the first centre does not cut the first circle, so
			// its full quarter arc from head4 + d/2 is drawn.
			if (this.macro.m >= (this.macro.d / 2d))
			{
				// With m > e − d/2 the start lies within a radius of the next centre to the right,
				// head4 + e, so the trace begins on that circle; the acos argument stays within
				// [-1, 1] only while m < e + d/2, and past that Math.Acos yields NaN.
				if (this.macro.m > (this.macro.e - (this.macro.d / 2d)))
				{
					// b1, in degrees, is where that circle meets the vertical through the start;
					// e.g. d 20, e 40, m 36 gives 4/10 = 0.4 and b1 ≈ 66.4°.
					this.b1 = (Math.Acos((Math.Abs(this.macro.m - this.macro.e) / (this.macro.d / 2d)))) * 180d / Math.PI;
					// The start is lifted onto that circle at height b − (d/2)·sin b1, b − 9.17 in
					// the example.
					this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.m, this.macro.b - ((this.macro.d / 2d) * Math.Sin(((this.b1 * Math.PI) / 180d))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.e, this.macro.b, this.macro.d / 2d, 180d - this.b1, 180d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, (head4 + this.macro.e) - (this.macro.d / 2d), this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				}
				else
				{
					this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.m, this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				}
				// Run at height b to head4 + d/2, where the quarter arc about head4 begins.
				this.un_entraxe(Niveau.AME, this.num_entr, head4 + (this.macro.d / 2d), this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4, this.macro.b, this.macro.d / 2d, 0d, 90d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			}
			else if (this.macro.m > 0d)
			{
				// For 0 < m < d/2 the start falls inside the first circle; e.g. d 20, m 6 gives b1
				// ≈ 53.13°, sin 0.8, so the point is (head4 + 6, b − 8), exactly 10 from the
				// centre. For m ≤ 0 neither branch runs.
				this.b1 = (Math.Acos(this.macro.m / (this.macro.d / 2d))) * 180d / Math.PI;
				this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.m, this.macro.b - ((this.macro.d / 2d) * Math.Sin(((this.b1 * Math.PI) / 180d))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4, this.macro.b, this.macro.d / 2d, this.b1, 90d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			}
			// All branches meet here, one radius below b over head4, before the repeating pitches.
			this.un_entraxe(Niveau.AME, this.num_entr, head4, this.macro.b - (this.macro.d / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			// Each full pitch draws two quarter arcs joined by a run at height b, ends one radius
			// below b over the next centre, and moves head4 left by e; n ≤ 0 skips the loop.
			for (int num2 = 0; num2 < this.macro.n; num2++)
			{
				this.un_entraxe(Niveau.AME, this.num_entr, head4, this.macro.b, this.macro.d / 2d, 90d, 180d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4 - (this.macro.d / 2d), this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, (head4 - this.macro.e) + (this.macro.d / 2d), this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, this.macro.b, this.macro.d / 2d, 0d, 90d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, this.macro.b - (this.macro.d / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				head4 -= this.macro.e;
			}
			// a1, the left stop of the lower trace, lies o beyond the centre reached after the n
			// pitches; it stays in the field for the upper flange lines, so it must be set before
			// them. With o ≤ 0 the while loop never runs.
			this.a1 = head4 - this.macro.o;
			// Repeats the pitch of the loop above but cuts it at x = a1; each cut case ends on a
			// point at a1 and leaves head4 − e below a1, so only a complete pitch lets the loop go
			// on.
			while (head4 > this.a1)
			{
				if ((head4 - (this.macro.d / 2d)) >= this.a1)
				{
					this.un_entraxe(Niveau.AME, this.num_entr, head4, this.macro.b, this.macro.d / 2d, 90d, 180d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, head4 - (this.macro.d / 2d), this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					// The run at height b is drawn only if it ends right of a1; otherwise the
					// trace stops at (a1, b).
					if ((head4 - this.macro.e) + (this.macro.d / 2d) > this.a1)
					{
						this.un_entraxe(Niveau.AME, this.num_entr, (head4 - this.macro.e) + (this.macro.d / 2d), this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
						if ((head4 - this.macro.e) >= this.a1)
						{
							this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, this.macro.b, this.macro.d / 2d, 0d, 90d, ContourChamfer.None, 0d, 0d, 0d, 0d);
							this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, this.macro.b - (this.macro.d / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
						}
						else
						{
							// The second arc's centre lies left of a1, so cos b1 is negative and
							// b1 exceeds 90°; e.g. radius 10 and centre 4 left of a1 give b1 ≈
							// 113.6°, end angle 66.4° and end height b − 9.17.
							this.b1 = (Math.Acos((((head4 - this.macro.e) - this.a1) / (this.macro.d / 2d)))) * 180d / Math.PI;
							this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, this.macro.b, this.macro.d / 2d, 0d, 180d - this.b1, ContourChamfer.None, 0d, 0d, 0d, 0d);
							this.un_entraxe(Niveau.AME, this.num_entr, this.a1, this.macro.b - ((this.macro.d / 2d) * Math.Sin(((this.b1 * Math.PI) / 180d))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
						}
					}
					else
					{
						this.un_entraxe(Niveau.AME, this.num_entr, this.a1, this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					}
				}
				else
				{
					// The first quarter arc already crosses a1; b1 from (head4 − a1)/(d/2) cuts it
					// there, and the square-root height below equals (d/2)·sin b1.
					this.b1 = (Math.Acos(((head4 - this.a1) / (this.macro.d / 2d)))) * 180d / Math.PI;
					this.un_entraxe(Niveau.AME, this.num_entr, head4, this.macro.b, this.macro.d / 2d, 90d, 180d - this.b1, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, this.a1, this.macro.b - Math.Sqrt(((this.macro.d / 2d) * (this.macro.d / 2d)) - (Math.Abs(head4 - this.a1) * Math.Abs(head4 - this.a1))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				}
				head4 -= this.macro.e;
			}
			// Drop from a1 to the bottom edge, y = 0, closing the lower trace.
			this.un_entraxe(Niveau.AME, this.num_entr, this.a1, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

			this.num_entr += 1;
			// The line spans the flange width from y = B/2 to −B/2 about the lower trace start x,
			// offset by (b/2)·tan|beta| to each side, so the sign of beta is ignored; e.g. b 100,
			// beta 30° gives offsets of ±28.87.
			this.un_entraxe(Niveau.AILE_SUP, this.num_entr, (Cam.Shape.Length - this.macro.a) - (this.macro.e / 2d) - ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.beta) * Math.PI) / 180d))), Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			this.un_entraxe(Niveau.AILE_SUP, this.num_entr, (Cam.Shape.Length - this.macro.a) - (this.macro.e / 2d) + ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.beta) * Math.PI) / 180d))), -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			this.num_entr += 1;
			// The matching line at a1, which is where the lower trace stopped,
			// inclined by the angle q.
			this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.a1 - ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.q) * Math.PI) / 180d))), Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			this.un_entraxe(Niveau.AILE_SUP, this.num_entr, this.a1 + ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.q) * Math.PI) / 180d))), -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			this.num_entr += 1;

			// The upper trace starts at Length − a with no e/2 shift, so its centres, and its stop
			// a1, sit e/2 right of the lower ones.
			head4 = (Cam.Shape.Length - this.macro.a) - this.macro.m;
			// Starts on the top edge, y = H; the trace mirrors the lower one about height H − b,
			// with each vertical offset negated and each angle θ turned into 360° − θ with start
			// and end swapped, e.g. 0°–90° becomes 270°–0°.
			this.un_entraxe(Niveau.AME, this.num_entr, Cam.Shape.Length - this.macro.a, Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			if (this.macro.m >= (this.macro.d / 2d))
			{
				if (this.macro.m > (this.macro.e - (this.macro.d / 2d)))
				{
					this.b1 = (Math.Acos((Math.Abs(this.macro.m - this.macro.e) / (this.macro.d / 2d)))) * 180d / Math.PI;
					this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.m, (Cam.Shape.H - this.macro.b) + ((this.macro.d / 2d) * Math.Sin(((this.b1 * Math.PI) / 180d))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.e, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 180d, 180d + this.b1, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, (head4 + this.macro.e) - (this.macro.d / 2d), Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				}
				else
				{
					this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.m, Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				}
				this.un_entraxe(Niveau.AME, this.num_entr, head4 + (this.macro.d / 2d), Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 270d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			}
			else if (this.macro.m > 0d)
			{
				this.b1 = (Math.Acos((this.macro.m / (this.macro.d / 2d)))) * 180d / Math.PI;
				this.un_entraxe(Niveau.AME, this.num_entr, head4 + this.macro.m, (Cam.Shape.H - this.macro.b) + ((this.macro.d / 2d) * Math.Sin(((this.b1 * Math.PI) / 180d))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 270d, 360d - this.b1, ContourChamfer.None, 0d, 0d, 0d, 0d);
			}
			this.un_entraxe(Niveau.AME, this.num_entr, head4, (Cam.Shape.H - this.macro.b) + (this.macro.d / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			for (int num8 = 0; num8 < this.macro.n; num8++)
			{
				this.un_entraxe(Niveau.AME, this.num_entr, head4, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 180d, 270d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4 - (this.macro.d / 2d), Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, (head4 - this.macro.e) + (this.macro.d / 2d), Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 270d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, (Cam.Shape.H - this.macro.b) + (this.macro.d / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				head4 -= this.macro.e;
			}
			// Overwrites the lower trace's a1 with the upper trace's stop; the AILE_INF pair at a1
			// reads this value.
			this.a1 = head4 - this.macro.o;
			while (head4 > this.a1)
			{
				if ((head4 - (this.macro.d / 2d)) >= this.a1)
				{
					this.un_entraxe(Niveau.AME, this.num_entr, head4, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 180d, 270d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, head4 - (this.macro.d / 2d), Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					if ((head4 - this.macro.e) + (this.macro.d / 2d) > this.a1)
					{
						this.un_entraxe(Niveau.AME, this.num_entr, (head4 - this.macro.e) + (this.macro.d / 2d), Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
						if ((head4 - this.macro.e) >= this.a1)
						{
							this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 270d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
							this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, (Cam.Shape.H - this.macro.b) + (this.macro.d / 2d), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
						}
						else
						{
							this.b1 = (Math.Acos((((head4 - this.macro.e) - this.a1) / (this.macro.d / 2d)))) * 180d / Math.PI;
							this.un_entraxe(Niveau.AME, this.num_entr, head4 - this.macro.e, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 180d + this.b1, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
							this.un_entraxe(Niveau.AME, this.num_entr, this.a1, (Cam.Shape.H - this.macro.b) + ((this.macro.d / 2d) * Math.Sin(((this.b1 * Math.PI) / 180d))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
						}
					}
					else
					{
						this.un_entraxe(Niveau.AME, this.num_entr, this.a1, Cam.Shape.H - this.macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					}
				}
				else
				{
					this.b1 = (Math.Acos(((head4 - this.a1) / (this.macro.d / 2d)))) * 180d / Math.PI;
					this.un_entraxe(Niveau.AME, this.num_entr, head4, Cam.Shape.H - this.macro.b, this.macro.d / 2d, 180d + this.b1, 270d, ContourChamfer.None, 0d, 0d, 0d, 0d);
					this.un_entraxe(Niveau.AME, this.num_entr, this.a1, (Cam.Shape.H - this.macro.b) + Math.Sqrt(((this.macro.d / 2d) * (this.macro.d / 2d)) - (Math.Abs(head4 - this.a1) * Math.Abs(head4 - this.a1))), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
				}
				head4 -= this.macro.e;
			}
			// Rise from a1 back to the top edge, y = H, closing the upper trace.
			this.un_entraxe(Niveau.AME, this.num_entr, this.a1, Cam.Shape.H, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

			this.num_entr += 1;
			// The lower flange lines take the axes of the upper trace, with no e/2 shift. The
			// second one lies at a1, where the upper trace stopped.
			this.un_entraxe(Niveau.AILE_INF, this.num_entr, (Cam.Shape.Length - this.macro.a) - ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.beta) * Math.PI) / 180d))), Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			this.un_entraxe(Niveau.AILE_INF, this.num_entr, (Cam.Shape.Length - this.macro.a) + ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.beta) * Math.PI) / 180d))), -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			this.num_entr += 1;
			this.un_entraxe(Niveau.AILE_INF, this.num_entr, this.a1 - ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.q) * Math.PI) / 180d))), Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			this.un_entraxe(Niveau.AILE_INF, this.num_entr, this.a1 + ((this.macro.b / 2d) * Math.Tan(((Math.Abs(this.macro.q) * Math.PI) / 180d))), -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
			// Leaves num_entr one past the last contour used here, so the next contour drawn gets
			// a new number.
			this.num_entr += 1;
		}
	}
}
