/*
 * Tests whether the points of a contour that start at position p match the geometry of figure
 * number num. Each point is read as anl[ind[p + k]] and its X and Y are compared with the
 * dimensions of Cam.Shape (Length, H, A, B, E), with each other, and for some figures with entries
 * of Cam.Break.cut. The niv argument limits which figures can match: most need default(Niveau),
 * some need a non-default level other than AME_ARRIERE, and some need AILE_INF. Nothing is
 * written; the method only returns true or false.
 */
using System;

namespace ValvoNia.Cad.Cam.VMacroC
{
	internal partial class CAnalyse
	{
		/// <summary>
		/// The caller must pass a p for which ind has every offset the chosen case reads, up to p +
		/// 7 for cases 77 to 96. Because &amp;&amp; short-circuits, the niv test (or the cat test)
		/// runs first, so anl is not read when the level alone already rules the figure out.
		/// </summary>
		private bool verif_figure_grugeage(Niveau niv, int num, int p)
		{
            bool result = false;
            // The switch uses num + 1, so num is zero-based: num = 0 selects case 1 and num = 173
            // selects case 174. Any num outside 0..173 matches no case, and result keeps its
            // initial false.
            switch (num + 1)
			{
				case 1:
				case 9:
				case 17:
					// Cases 1 to 24 form three repeats of the same eight tests, so num 0, 8 and 16
					// check the same thing. This first test needs the first point at X = 0 and the
					// third point at Y = 0. The next three cases move these checks to the other
					// corners, using H for the top edge and Length for the far end.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p + 2]].Y == 0.0);
					break;
				case 2:
				case 10:
				case 18:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 2]].X == 0.0 && this.anl[this.ind[p]].Y == this.Cam.Shape.H);
					break;
				case 3:
				case 11:
				case 19:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 2]].X == this.Cam.Shape.Length && this.anl[this.ind[p]].Y == 0.0);
					break;
				case 4:
				case 12:
				case 20:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 2]].Y == this.Cam.Shape.H);
					break;
				case 5:
				case 13:
				case 21:
					// Cases 5 to 8 repeat cases 1 to 4 but read the fourth point (p + 3) instead
					// of the third. This fits figures that have one more vertex between the two
					// points being checked.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p + 3]].Y == 0.0);
					break;
				case 6:
				case 14:
				case 22:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 3]].X == 0.0 && this.anl[this.ind[p]].Y == this.Cam.Shape.H);
					break;
				case 7:
				case 15:
				case 23:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 3]].X == this.Cam.Shape.Length && this.anl[this.ind[p]].Y == 0.0);
					break;
				case 8:
				case 16:
				case 24:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 3]].Y == this.Cam.Shape.H);
					break;
				case 25:
				case 29:
				case 41:
				case 45:
				case 57:
				case 61:
					// The first point must lie on the top edge (Y = H) and the fourth on the
					// bottom edge (Y = 0). The first X must also be less than the third X. Case 26
					// below keeps the same edge tests but needs the first X to be greater, so the
					// two cases differ only in the X direction between the first and third points.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 3]].Y == 0.0 && this.anl[this.ind[p]].X < this.anl[this.ind[p + 2]].X);
					break;
				case 26:
				case 30:
				case 42:
				case 46:
				case 58:
				case 62:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 3]].Y == 0.0 && this.anl[this.ind[p]].X > this.anl[this.ind[p + 2]].X);
					break;
				case 27:
				case 31:
				case 43:
				case 47:
				case 59:
				case 63:
					// Same as the two cases above, with the edges swapped: the first point lies at
					// Y = 0 and the fourth at Y = H. The X comparison again splits this case from
					// the next one.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 3]].Y == this.Cam.Shape.H && this.anl[this.ind[p]].X < this.anl[this.ind[p + 2]].X);
					break;
				case 28:
				case 32:
				case 44:
				case 48:
				case 60:
				case 64:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 3]].Y == this.Cam.Shape.H && this.anl[this.ind[p]].X > this.anl[this.ind[p + 2]].X);
					break;
				case 33:
				case 37:
				case 49:
				case 53:
				case 65:
				case 69:
					// Cases 33 to 72 repeat the tests of cases 25 to 64 one vertex further on. The
					// far edge point is read at p + 4 and the X comparison uses p + 3.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 4]].Y == 0.0 && this.anl[this.ind[p]].X < this.anl[this.ind[p + 3]].X);
					break;
				case 34:
				case 38:
				case 50:
				case 54:
				case 66:
				case 70:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 4]].Y == 0.0 && this.anl[this.ind[p]].X > this.anl[this.ind[p + 3]].X);
					break;
				case 35:
				case 39:
				case 51:
				case 55:
				case 67:
				case 71:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 4]].Y == this.Cam.Shape.H && this.anl[this.ind[p]].X < this.anl[this.ind[p + 3]].X);
					break;
				case 36:
				case 40:
				case 52:
				case 56:
				case 68:
				case 72:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 4]].Y == this.Cam.Shape.H && this.anl[this.ind[p]].X > this.anl[this.ind[p + 3]].X);
					break;
				case 73:
				case 75:
				case 81:
				case 83:
				case 89:
				case 91:
					// Besides the edge tests, points p, p + 1, p + 4 and p + 5 must all share one
					// X value, and the third point must lie at a smaller X. For example, X values
					// of 50, 50, 40, ?, 50, 50 for p to p + 5, with Y = H at p and Y = 0 at p + 5,
					// pass this case.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 5]].Y == 0.0 && this.anl[this.ind[p]].X == this.anl[this.ind[p + 1]].X && this.anl[this.ind[p + 4]].X == this.anl[this.ind[p + 5]].X && this.anl[this.ind[p]].X == this.anl[this.ind[p + 5]].X && this.anl[this.ind[p]].X > this.anl[this.ind[p + 2]].X);
					break;
				case 74:
				case 76:
				case 82:
				case 84:
				case 90:
				case 92:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 5]].Y == this.Cam.Shape.H && this.anl[this.ind[p]].X == this.anl[this.ind[p + 1]].X && this.anl[this.ind[p + 4]].X == this.anl[this.ind[p + 5]].X && this.anl[this.ind[p]].X == this.anl[this.ind[p + 5]].X && this.anl[this.ind[p]].X < this.anl[this.ind[p + 2]].X);
					break;
				case 77:
				case 79:
				case 85:
				case 87:
				case 93:
				case 95:
					// This widens case 73 to eight points. Points p, p + 1, p + 6 and p + 7 must
					// share one X, and the comparison point moves to p + 3.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 7]].Y == 0.0 && this.anl[this.ind[p]].X == this.anl[this.ind[p + 1]].X && this.anl[this.ind[p + 6]].X == this.anl[this.ind[p + 7]].X && this.anl[this.ind[p]].X == this.anl[this.ind[p + 7]].X && this.anl[this.ind[p]].X > this.anl[this.ind[p + 3]].X);
					break;
				case 78:
				case 80:
				case 86:
				case 88:
				case 94:
				case 96:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 7]].Y == this.Cam.Shape.H && this.anl[this.ind[p]].X == this.anl[this.ind[p + 1]].X && this.anl[this.ind[p + 6]].X == this.anl[this.ind[p + 7]].X && this.anl[this.ind[p]].X == this.anl[this.ind[p + 7]].X && this.anl[this.ind[p]].X < this.anl[this.ind[p + 3]].X);
					break;
				case 97:
					// Cases 97 and 98 need only one point on an edge, plus an X order between the
					// second and third points. Case 97 uses the bottom edge with increasing X, and
					// case 98 uses the top edge with decreasing X.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 1]].X < this.anl[this.ind[p + 2]].X);
					break;
				case 98:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 1]].X > this.anl[this.ind[p + 2]].X);
					break;
				case 99:
					// The figures from here to case 140 also depend on cat equal to jm.fwd(64709)
					// or, in some cases, jm.fwd(64711). They also need a niv that is neither
					// default(Niveau) nor AME_ARRIERE. Worked values: with B = 200 and A = 10, (B
					// - A) / 2 is 95 and (B + A) / 2 is 105, so this case needs the first point
					// exactly at X = 0 and Y = 95.
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p]].Y == (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0);
					break;
				case 100:
					// There are two alternatives here. Under the first cat value, the third point
					// sits at Y = (B + A) / 2. Under the second cat value, it sits at Y = A
					// instead. Both need X = 0.
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 2]].X == 0.0 && this.anl[this.ind[p + 2]].Y == (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 2]].X == 0.0 && this.anl[this.ind[p + 2]].Y == this.Cam.Shape.A));
					break;
				case 101:
					// This case and the next test the far end with a tolerance of 0.001 on X, and
					// partly on Y. Other cases use exact equality, so a point at Length - 0.0005
					// passes here but would fail an exact X == Length test.
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p + 2]].X - this.Cam.Shape.Length) < 0.001 && Math.Abs(this.anl[this.ind[p + 2]].Y - (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0) < 0.001);
					break;
				case 102:
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && Math.Abs(this.anl[this.ind[p]].Y - (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) < 0.001) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y == this.Cam.Shape.A));
					break;
				case 103:
				case 111:
				case 119:
				case 127:
					// Cases 103 to 134 repeat groups of eight tests four times. Here the first
					// point is at X = 0 with Y strictly below (B - A) / 2, for example below 95
					// with B = 200 and A = 10.
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p]].Y < (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0);
					break;
				case 104:
				case 112:
				case 120:
				case 128:
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 2]].X == 0.0 && this.anl[this.ind[p + 2]].Y > (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 2]].X == 0.0 && this.anl[this.ind[p + 2]].Y > this.Cam.Shape.A));
					break;
				case 105:
				case 113:
				case 121:
				case 129:
					// Besides the far-end tolerance, this case needs the first point to lie at a
					// smaller X than the third. So the path between them must advance toward
					// Length.
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p + 2]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].X < this.anl[this.ind[p + 2]].X && this.anl[this.ind[p + 2]].Y < (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0);
					break;
				case 106:
				case 114:
				case 122:
				case 130:
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y > (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y > this.Cam.Shape.A));
					break;
				case 107:
				case 115:
				case 123:
				case 131:
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p]].Y < (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0));
					break;
				case 108:
				case 116:
				case 124:
				case 132:
					// The start-edge point is now read at p + 3, one vertex later than in case
					// 104. Under either cat value, its Y must lie strictly above the matching
					// threshold.
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 3]].X == 0.0 && this.anl[this.ind[p + 3]].Y > (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 3]].X == 0.0 && this.anl[this.ind[p + 3]].Y > this.Cam.Shape.A));
					break;
				case 109:
				case 117:
				case 125:
				case 133:
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p + 3]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p + 3]].Y < (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0);
					break;
				case 110:
				case 118:
				case 126:
				case 134:
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y > (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y > this.Cam.Shape.A));
					break;
				case 135:
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p]].Y < (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0);
					break;
				case 136:
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 1]].X == 0.0 && this.anl[this.ind[p + 1]].Y > (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 1]].X == 0.0 && this.anl[this.ind[p + 1]].Y > this.Cam.Shape.A));
					break;
				case 137:
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 1]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 1]].Y < (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0);
					break;
				case 138:
					// Only this case accepts a third cat value, jm.fwd(64523), alongside
					// jm.fwd(64711). Under those two values, it uses the Y > A test.
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.anl[this.ind[p]].Y > (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || ((cat == jm.fwd(64711) || cat == jm.fwd(64523)) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.anl[this.ind[p]].Y > this.Cam.Shape.A));
					break;
				case 139:
					// The X gap between the second and third points must be more than 1.0 and less
					// than half of Length. With Length = 1000, the gap must fall strictly between
					// 1 and 500. The first point must also lie past X = 0.
					result = (cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X > 0.0 && Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X) > 1.0 && Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X) < this.Cam.Shape.Length / 2.0 && this.anl[this.ind[p + 2]].Y < (this.Cam.Shape.B - this.Cam.Shape.A) / 2.0);
					break;
				case 140:
					// The second alternative adds one more check: the fourth point must lie at a
					// smaller X than the first.
					result = ((cat == jm.fwd(64709) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 3]].X > 0.0 && Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X) > 1.0 && Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X) < this.Cam.Shape.Length / 2.0 && this.anl[this.ind[p + 2]].Y > (this.Cam.Shape.B + this.Cam.Shape.A) / 2.0) || (cat == jm.fwd(64711) && niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p + 3]].X > 0.0 && Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X) > 1.0 && Math.Abs(this.anl[this.ind[p + 1]].X - this.anl[this.ind[p + 2]].X) < this.Cam.Shape.Length / 2.0 && this.anl[this.ind[p + 3]].X < this.anl[this.ind[p]].X && this.anl[this.ind[p + 2]].Y > this.Cam.Shape.A));
					break;
				case 141:
					// Cases 141 and 142 do not read cat. They put two points on the same end face
					// on opposite sides of B / 2. At X = 0, the first point is above B / 2 and the
					// fourth below it; at X = Length, the order is reversed.
					result = (niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p]].Y > this.Cam.Shape.B / 2.0 && this.anl[this.ind[p + 3]].X == 0.0 && this.anl[this.ind[p + 3]].Y < this.Cam.Shape.B / 2.0);
					break;
				case 142:
					result = (niv != default(Niveau) && niv != Niveau.AME_ARRIERE && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.anl[this.ind[p]].Y < this.Cam.Shape.B / 2.0 && this.anl[this.ind[p + 3]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 3]].Y > this.Cam.Shape.B / 2.0);
					break;
				case 143:
					// Besides the corner tests, this case needs Cam.Break.cut[0, 0] to be exactly
					// 0.0. Cases 145 and 146 check cut[0, 1] instead, and cases 151 to 154 check
					// cut[1, 0] and cut[1, 1] for level AILE_INF.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == 0.0 && Math.Abs(this.anl[this.ind[p]].Y - this.Cam.Shape.H) < 0.001 && this.anl[this.ind[p + 1]].Y == 0.0 && this.Cam.Break.cut[0, 0] == 0.0);
					break;
				case 144:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 1]].X == 0.0 && Math.Abs(this.anl[this.ind[p]].Y - this.Cam.Shape.H) < 0.001 && this.anl[this.ind[p + 1]].Y == 0.0 && this.Cam.Break.cut[0, 0] == 0.0);
					break;
				case 145:
					result = (niv == default(Niveau) && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y == 0.0 && Math.Abs(this.anl[this.ind[p + 1]].Y - this.Cam.Shape.H) < 0.001 && this.Cam.Break.cut[0, 1] == 0.0);
					break;
				case 146:
					result = (niv == default(Niveau) && Math.Abs(this.anl[this.ind[p + 1]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y == 0.0 && Math.Abs(this.anl[this.ind[p + 1]].Y - this.Cam.Shape.H) < 0.001 && this.Cam.Break.cut[0, 1] == 0.0);
					break;
				case 147:
					// Cases 147 to 150 accept an end-face point that lies within E of an edge. The
					// bottom edge is tested as Y < E, and the top edge as H - Y < E. For example,
					// with H = 300 and E = 12, a point at Y = 290 passes case 148 because 300 -
					// 290 = 10.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p]].Y < this.Cam.Shape.E);
					break;
				case 148:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 1]].X == 0.0 && this.Cam.Shape.H - this.anl[this.ind[p + 1]].Y < this.Cam.Shape.E);
					break;
				case 149:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 1]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 1]].Y < this.Cam.Shape.E);
					break;
				case 150:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.Cam.Shape.H - this.anl[this.ind[p]].Y < this.Cam.Shape.E);
					break;
				case 151:
					// These four cases match only when niv is AILE_INF. They use B, not H, as the
					// height of the far edge.
					result = (niv == Niveau.AILE_INF && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p]].Y == this.Cam.Shape.B && this.anl[this.ind[p + 1]].Y == 0.0 && this.Cam.Break.cut[1, 0] == 0.0);
					break;
				case 152:
					result = (niv == Niveau.AILE_INF && this.anl[this.ind[p + 1]].X == 0.0 && this.anl[this.ind[p]].Y == this.Cam.Shape.B && this.anl[this.ind[p + 1]].Y == 0.0 && this.Cam.Break.cut[1, 0] == 0.0);
					break;
				case 153:
					result = (niv == Niveau.AILE_INF && Math.Abs(this.anl[this.ind[p]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 1]].Y == this.Cam.Shape.B && this.Cam.Break.cut[1, 1] == 0.0);
					break;
				case 154:
					result = (niv == Niveau.AILE_INF && Math.Abs(this.anl[this.ind[p + 1]].X - this.Cam.Shape.Length) < 0.001 && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 1]].Y == this.Cam.Shape.B && this.Cam.Break.cut[1, 1] == 0.0);
					break;
				case 155:
				case 156:
					// Each of these two case pairs runs the same test, so num 154 and num 155 give
					// the same result. The first point is on the top edge and the second on the
					// bottom edge, with no X condition.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 1]].Y == 0.0);
					break;
				case 157:
				case 158:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 1]].Y == this.Cam.Shape.H);
					break;
				case 159:
				case 160:
				case 161:
					// The middle point must lie on the face at X = 0, strictly between the bottom
					// and top edges. The first point must be on the top edge and the third on the
					// bottom. Case group 162 to 164 mirrors this at X = Length, with the edges
					// swapped.
					result = (niv == default(Niveau) && this.anl[this.ind[p + 1]].X == 0.0 && this.anl[this.ind[p + 1]].Y != this.Cam.Shape.H && this.anl[this.ind[p + 1]].Y != 0.0 && this.anl[this.ind[p]].Y == this.Cam.Shape.H && this.anl[this.ind[p + 2]].Y == 0.0);
					break;
				case 162:
				case 163:
				case 164:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 1]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 1]].Y != this.Cam.Shape.H && this.anl[this.ind[p + 1]].Y != 0.0 && this.anl[this.ind[p]].Y == 0.0 && this.anl[this.ind[p + 2]].Y == this.Cam.Shape.H);
					break;
				case 165:
					// Cases 165 to 168 repeat the corner tests of cases 1 to 4. The second point
					// (p + 1) takes the place of the third.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p + 1]].Y == 0.0);
					break;
				case 166:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 1]].X == 0.0 && this.anl[this.ind[p]].Y == this.Cam.Shape.H);
					break;
				case 167:
					result = (niv == default(Niveau) && this.anl[this.ind[p + 1]].X == this.Cam.Shape.Length && this.anl[this.ind[p]].Y == 0.0);
					break;
				case 168:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 1]].Y == this.Cam.Shape.H);
					break;
				case 169:
				case 170:
				case 171:
					// The first and third points must both lie on the face at X = 0. Cases 172 to
					// 174 need the same at X = Length.
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == 0.0 && this.anl[this.ind[p + 2]].X == 0.0);
					break;
				case 172:
				case 173:
				case 174:
					result = (niv == default(Niveau) && this.anl[this.ind[p]].X == this.Cam.Shape.Length && this.anl[this.ind[p + 2]].X == this.Cam.Shape.Length);
					break;
			}
			// result is false when no case matched or when the matched case's test failed.
			return result;
		}
	}
}
