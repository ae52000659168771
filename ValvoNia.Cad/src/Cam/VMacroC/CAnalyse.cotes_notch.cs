/*
 * Fills the dimension fields of the shared `macro` object for one recognised notch macro, from
 * points already collected in `anl`. The integer code `num` picks a case. Each case reads a few
 * points through the index array `ind`, starting at position `p`, and stores distances between
 * their X or Y values, or distances to the shape's edges, into fields `a` through `i`, `r` and
 * `z`. Every case writes only its own subset of fields and returns at once, so fields it does not
 * touch keep whatever values they had before the call. The `fig` argument only appears in the
 * trace message.
 */
using System;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Macro;
using Jalvavel.Graphics.Text;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CAnalyse
	{
		/// <summary>
		/// Each point used is `anl[ind[p + k]]`, so `ind` maps a run of logical positions starting
		/// at `p` onto entries of `anl`. The offset `k` goes up to 4 in most cases and up to 15 for
		/// code 149. The caller must make sure `ind` holds that many entries after `p` for the
		/// chosen code. No result is returned; everything is written into `macro`.
		/// </summary>
		private void cotes_notch(int fig, int num, int p)
		{
			// Only this begin message is traced; `p` is not included, so the trace alone cannot
			// tell which points were read.
			VMacroTrace.Write(String.Format("begin VMacroC::CAnalyse::cotes_notch(fig={0} num={1})", fig, num));
			// Each case body ends with `return`, so no case falls through into the next. Several
			// labels stacked on one body share exactly the same formulas.
			switch (num)
			{
			// Width and height of the first segment, from point `p` to point `p + 1`. Because of
			// `Math.Abs`, the order of the two points does not matter. For example, points (10, 5)
			// and (40, 25) give `a = 30` and `b = 20`.
			case 1:
			case 2:
			case 5:
			case 45:
			case 46:
			case 49:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// Same width and height formulas as above, but for the second segment, from point `p +
			// 1` to point `p + 2`; the point at `p` is not read.
			case 4:
			case 48:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// Gives exactly the same `a` and `b` as codes 1, 2 and 5, computed from points `p` and
			// `p + 1`.
			case 6:
			case 7:
			case 10:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 9:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// Mixes two segments: `a` is the X span of the second segment, while `b` is the Y span
			// of the first segment.
			case 12:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// Reads four points: `a` is the X span from `p + 1` to `p + 2`, and `b` is the Y span
			// from `p + 2` to `p + 3`.
			case 14:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			// Same second-segment spans as code 4, but stored in `c` and `d`, leaving `a` and `b`
			// untouched.
			case 16:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// `a` and `b` are first-segment spans. `c` and `d`, however, are absolute coordinates
			// measured from zero, not differences: `c` is the X of the third point and `d` is the
			// Y of the second point.
			case 17:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y);
				return;
			case 19:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// Reads two segments: the spans from `p` to `p + 1` go into `c` and `d`, and the spans
			// from `p + 2` to `p + 3` go into `a` and `b`.
			case 20:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			// The first segment fills `a` and `b` and the second segment fills `c` and `d`. The
			// two segments share the point at `p + 1`.
			case 110:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// Same values as code 110 with each pair subtracted in reverse. `Math.Abs` makes the
			// results identical: the second segment goes to `a` and `b`, the first to `c` and `d`.
			case 113:
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 1]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				return;
			// The chained assignment stores the same first-segment Y span in both `b` and `d`. `c`
			// is the X span of the following segment.
			case 23:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y));
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				return;
			// `d` spans from the first point to the fourth, so it covers the whole Y extent of the
			// run rather than a single segment.
			case 24:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 25:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 27:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y));
				return;
			// Reads five points. `a` and `b` come from the last segment, `p + 3` to `p + 4`. `d`
			// is the Y distance from `p + 1` to `p + 4`, and `c` is the X span from `p + 1` to `p
			// + 2`.
			case 28:
				macro.a = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 4]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 4]].Y);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 4]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				return;
			case 29:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			// Writes only `g` and `h`, from the second segment.
			case 30:
				macro.g = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.h = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// First-segment spans go to `e` and `f`; spans from `p + 2` to `p + 3` go to `g` and
			// `h`.
			case 31:
				macro.e = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.f = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.g = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.h = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 32:
				macro.e = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.f = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 33:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y));
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				return;
			case 34:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 35:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 36:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y));
				return;
			case 37:
				macro.g = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.h = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 38:
				macro.g = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.h = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.e = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.f = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 39:
				macro.e = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.f = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			case 40:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y));
				return;
			case 41:
				macro.a = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 4]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 4]].Y);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 4]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				return;
			case 42:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 43:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// `a` is half the absolute value of the sum of the two X values, which is the
			// magnitude of their midpoint. For example, X values of 100 and 140 give `a = 120` and
			// `b = 40`. `c` is the Y span of the first segment.
			case 50:
			case 51:
				macro.a = Math.Abs(this.anl[this.ind[p]].X + this.anl[this.ind[p + 3]].X) / 2.0;
				macro.b = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 3]].X);
				macro.c = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 52:
			case 53:
			case 54:
			case 55:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// `b` is the shape height `H` minus the mean Y of points `p + 1` and `p + 2`. For
			// example, with `H = 200` and Y values of 60 and 80, `b = 200 - 70 = 130` and `c =
			// 20`.
			case 56:
			case 57:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = this.Cam.Shape.H - Math.Abs(this.anl[this.ind[p + 1]].Y + this.anl[this.ind[p + 2]].Y) / 2.0;
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			case 58:
			case 59:
				// Spans between the first and fifth points, skipping the three points in between.
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 4]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 4]].Y);
				return;
			// `c` is the distance from the point's X to the shape length. For example, with Length
			// 6000 and X 5800, `c = 200`. The same value results if X lies beyond the length.
			case 60:
			case 116:
				macro.c = Math.Abs(this.Cam.Shape.Length - this.anl[this.ind[p]].X);
				return;
			case 61:
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				return;
			case 62:
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// `c` is the absolute X coordinate of the point, which is its distance from X = 0.
			case 63:
			case 119:
				macro.c = Math.Abs(this.anl[this.ind[p]].X);
				return;
			// Writes only `d`, using the Y span of the second segment rather than the first as in
			// code 61.
			case 64:
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			case 65:
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// `d` comes from the first segment, while `a` and `b` come from the third segment, `p
			// + 2` to `p + 3`; the middle segment is not used.
			case 117:
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			case 120:
				macro.d = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 2]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// `g` is the distance from the first point's X to the shape length. `a` is the X span
			// of the next segment, and `b` and `d` both receive its Y span.
			case 66:
			case 104:
				macro.g = Math.Abs(this.Cam.Shape.Length - this.anl[this.ind[p]].X);
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y));
				return;
			case 67:
				macro.h = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				return;
			case 68:
				macro.f = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				macro.e = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.h = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// `g` is the absolute X of the third point. `a`, `b` and `d` are taken from the first
			// segment, with `b` equal to `d`.
			case 69:
			case 107:
				macro.g = Math.Abs(this.anl[this.ind[p + 2]].X);
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y));
				return;
			case 70:
				macro.h = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// `f` is the Y span of the second segment. `e` and `h` are the spans of the first
			// segment.
			case 71:
				macro.f = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				macro.e = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.h = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// `h` comes from the first segment, and `f` and `e` come from the segment from `p + 2`
			// to `p + 3`.
			case 105:
				macro.h = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.f = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				macro.e = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				return;
			case 108:
				macro.h = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				macro.f = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				macro.e = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p]].X);
				return;
			case 72:
			case 73:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				return;
			case 74:
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// In this case `a` holds a Y difference, not an X difference.
			case 75:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// Both fields hold Y differences: `b` from the first segment and `a` from the third.
			case 76:
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 77:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 78:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			case 79:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// Here `d` and `e`, not `a` and `b`, receive the first-segment X and Y spans.
			case 80:
			case 83:
				macro.d = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.e = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// `f` and `g` receive the spans of the second segment.
			case 81:
			case 84:
				macro.f = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 1]].X);
				macro.g = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 82:
			case 85:
				macro.d = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.e = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.f = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.g = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			// `e` is the raw X of the first point, with no `Math.Abs`, so it keeps the
			// coordinate's sign.
			case 86:
				macro.e = this.anl[this.ind[p]].X;
				macro.f = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// `c` is set to zero explicitly. `a` is the second-segment X span, `b` and `d` share
			// its Y span, and `g` is the raw, signed X of the first point.
			case 87:
				macro.c = 0.0;
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 1]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y));
				macro.g = this.anl[this.ind[p]].X;
				return;
			// Only points `p + 3` and `p + 4` are read: `e` is the distance from point `p + 3` to
			// the shape length, and `f` is the Y span of the last segment.
			case 88:
				macro.e = Math.Abs(this.Cam.Shape.Length - this.anl[this.ind[p + 3]].X);
				macro.f = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 4]].Y);
				return;
			// Like code 87, but built on the first segment, and `g` measures the first point's
			// distance to the shape length instead of its raw X.
			case 89:
				macro.c = 0.0;
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y));
				macro.g = Math.Abs(this.Cam.Shape.Length - this.anl[this.ind[p]].X);
				return;
			case 90:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y));
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				return;
			case 91:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 92:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 94:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.b = (macro.d = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y));
				return;
			case 95:
				macro.a = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 4]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 4]].Y);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 4]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				return;
			case 96:
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			// `a` moves from the first X halfway towards the fourth X, so it is their signed
			// midpoint. For example, X values of 100 and 60 give `b = 40`; since 100 is not below
			// 60, `a = 100 - 20 = 80`. This keeps the sign, unlike the `Math.Abs` of a sum used in
			// codes 50 and 51.
			case 98:
				macro.b = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 3]].X);
				macro.a = ((this.anl[this.ind[p]].X < this.anl[this.ind[p + 3]].X) ? (this.anl[this.ind[p]].X + macro.b / 2.0) : (this.anl[this.ind[p]].X - macro.b / 2.0));
				macro.c = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// Identical computation to code 98.
			case 99:
				macro.b = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 3]].X);
				macro.a = ((this.anl[this.ind[p]].X < this.anl[this.ind[p + 3]].X) ? (this.anl[this.ind[p]].X + macro.b / 2.0) : (this.anl[this.ind[p]].X - macro.b / 2.0));
				macro.c = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// First-segment spans go to `c` and `d`, and second-segment spans go to `a` and `b`.
			case 100:
			case 101:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			case 102:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 103:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 122:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// Like codes 63 and 119, `c` is the absolute X coordinate of the point.
			case 124:
				macro.c = Math.Abs(this.anl[this.ind[p]].X);
				return;
			case 125:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				return;
			// `c` is the distance from the first point's X to the shape length, and `d` is the
			// absolute Y of the second point.
			case 126:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length);
				macro.d = Math.Abs(this.anl[this.ind[p + 1]].Y);
				return;
			case 127:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length);
				return;
			// `a` subtracts half the absolute X span of the next segment from the X of point `p +
			// 1`, then takes the absolute value. For example, X1 = 100 and X2 = 140 give `a = |100
			// - 20| = 80`. `c` measures the Y of point `p + 1` from `Shape.B`.
			case 128:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - Math.Abs((this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 1]].X) / 2.0));
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].Y - this.Cam.Shape.B);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.e = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p]].X);
				return;
			case 129:
				macro.c = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			case 131:
				macro.c = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 2]].X);
				macro.d = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 2]].Y);
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// Writes only `h` and `g`, from the second segment.
			case 133:
				macro.h = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p + 2]].Y);
				macro.g = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				return;
			case 134:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			case 135:
				macro.h = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				macro.g = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p]].X);
				return;
			case 136:
				macro.a = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				return;
			// The first two segments give `a`, `c` and `b`. The segment from `p + 3` to `p + 4`
			// gives `f` and `g`; the segment from `p + 2` to `p + 3` is not used.
			case 137:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.f = Math.Abs(this.anl[this.ind[p + 3]].Y - this.anl[this.ind[p + 4]].Y);
				macro.g = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 4]].X);
				return;
			// Mirrors code 137 with the points read from the other end: the last segment gives `a`
			// and `b`, the one before it gives `c`, and the first segment gives `f` and `g`.
			case 138:
				macro.a = Math.Abs(this.anl[this.ind[p + 4]].X - this.anl[this.ind[p + 3]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 4]].Y - this.anl[this.ind[p + 3]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 3]].X - this.anl[this.ind[p + 2]].X);
				macro.f = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.g = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				return;
			// `d` is the raw, signed Y of point `p + 1`. `e` is the distance from the shape height
			// to point `p + 2`, and `f` is the distance from point `p + 4` to the shape length.
			case 139:
				macro.d = this.anl[this.ind[p + 1]].Y;
				macro.e = Math.Abs(this.Cam.Shape.H - this.anl[this.ind[p + 2]].Y);
				macro.f = Math.Abs(this.Cam.Shape.Length - this.anl[this.ind[p + 4]].X);
				return;
			// `a` and `b` are both Y distances measured from the first point, to the second and
			// the third points respectively. `c` is the X span from `p + 2` to `p + 3`.
			case 140:
			case 141:
				macro.a = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 2]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				return;
			// `a` is the plain average of the first and fourth X values, without `Math.Abs`, so it
			// stays signed. `c` is `H` minus the Y of point `p + 1`, also without `Math.Abs`, so
			// it turns negative if that Y is above `H`.
			case 142:
				macro.a = (this.anl[this.ind[p]].X + this.anl[this.ind[p + 3]].X) / 2.0;
				macro.b = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 1]].X);
				macro.c = this.Cam.Shape.H - this.anl[this.ind[p + 1]].Y;
				macro.d = Math.Abs(this.anl[this.ind[p + 2]].X - this.anl[this.ind[p + 3]].X);
				macro.e = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				return;
			// `c` spans X from the second point to the fifth. `d` spans Y from the first point to
			// the third. `g` is the raw X of the fifth point.
			case 143:
				macro.a = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.b = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				macro.c = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 4]].X);
				macro.d = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 2]].Y);
				macro.g = this.anl[this.ind[p + 4]].X;
				return;
			// `e` is the raw X of point `p + 3`. `f` is the Y span from `p + 2` to `p + 3`, and
			// `h` is the Y span of the first segment.
			case 144:
				macro.e = this.anl[this.ind[p + 3]].X;
				macro.f = Math.Abs(this.anl[this.ind[p + 2]].Y - this.anl[this.ind[p + 3]].Y);
				macro.h = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				return;
			case 146:
				macro.a = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p]].X);
				macro.b = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				return;
			case 147:
				macro.e = Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p]].X);
				macro.f = Math.Abs(this.anl[this.ind[p + 1]].Y - this.anl[this.ind[p]].Y);
				return;
			case 148:
				macro.e = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 1]].X);
				macro.f = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 1]].Y);
				return;
			// This is the only case that reads up to `p + 15`, and the only one that sets `r` and
			// `z`; every other case leaves `z` unchanged. Width comes from points `p` and `p + 6`,
			// depth from points `p` and `p + 3`. For example, X0 = 500 and X6 = 560 give a width
			// of 60 and `a = 470`; with X15 = 900, `d = 700` and `g = 930`. Y0 = 0 and Y3 = -40
			// give a depth of 40.
			case 149:
			{
				double notchWidth = Math.Abs(this.anl[this.ind[p]].X - this.anl[this.ind[p + 6]].X);
				double notchDepth = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 3]].Y);
				// The radius is taken from the point at `p + 2`, not from the first point.
				macro.r = this.anl[this.ind[p + 2]].Radius;
				macro.a = this.anl[this.ind[p]].X - notchWidth / 2.0;
				macro.b = notchWidth;
				macro.c = notchDepth;
				// `d` is the magnitude of the midpoint between the X of the first point and the X
				// of point `p + 15`.
				macro.d = Math.Abs(this.anl[this.ind[p + 15]].X + this.anl[this.ind[p]].X) / 2.0;
				macro.e = notchWidth;
				macro.f = Math.Abs(this.anl[this.ind[p]].Y - this.anl[this.ind[p + 7]].Y);
				// `g` is offset from point `p + 15` by half the notch width, since `b` was just
				// set to `notchWidth`.
				macro.g = this.anl[this.ind[p + 15]].X + macro.b / 2.0;
				macro.h = notchWidth;
				macro.i = notchDepth;
				macro.z = 1.0;
				return;
			}
			// An unrecognised code writes nothing, so `macro` keeps all of its previous values.
			default:
				return;
			}
		}
	}
}
