/*
 * Decides whether a run of outline points, reached through the index list ind starting at position
 * u, fits one numbered figure pattern on a given level. The figure number dp is shifted by one and
 * sent through a single switch. Each case tests the level n and compares chosen point coordinates
 * with zero, Shape.Length or Shape dimensions. Some cases also depend on the profile family
 * derived from Shape.Category, and some on entries of Break.cut. The method only reads anl, ind,
 * Shape and Break, and returns a boolean without changing any state.
 */
#region using 

using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

#endregion

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        /// <summary>
        /// Points are always read as anl[ind[u + k]], so k is an offset along the index list and
        /// not a position in anl. The deepest offset used is u + 7, in cases 77 to 96, so ind must
        /// hold entries that far past u for those figures.
        /// </summary>
        private bool MatchesFigure(Niveau n, int dp, int u)
        {
            bool c = false; char t = ' ';
            // Reduces the category to one letter: A, N and T give 'U'; B, C and P give 'I'; D and
            // L give 'L'. Any other category keeps the blank, so every case below that requires
            // 'I' or 'U' evaluates false for it.
            switch (Shape.Category)
            {
                case Profile_Category.A:
                case Profile_Category.N:
                case Profile_Category.T:
                    t = 'U';
                    break;
                case Profile_Category.B:
                case Profile_Category.C:
                case Profile_Category.P:
                    t = 'I';
                    break;
                case Profile_Category.D:
                case Profile_Category.L:
                    t = 'L';
                    break;
            }
            // Figure numbers come in families that share one condition; for example dp 0, 8 and 16
            // become cases 1, 9 and 17. Cases 1 to 98 and 143 to 174 require level AME, except 151
            // to 154. Cases 99 to 142 require any level other than AME.
            switch (dp + 1)
            {
                // Example: dp = 8 gives case 9, which holds on level AME when point u has x 0 and
                // point u + 2 has y 0.
                case 1: case 9: case 17:
                    c = n == Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u + 2]].y == 0;
                    break;
                case 2: case 10: case 18:
                    c = n == Niveau.AME && anl[ind[u + 2]].x == 0 && anl[ind[u]].y == Shape.H;
                    break;
                case 3: case 11: case 19:
                    c = n == Niveau.AME && anl[ind[u + 2]].x == Shape.Length && anl[ind[u]].y == 0;
                    break;
                case 4: case 12: case 20:
                    c = n == Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u + 2]].y == Shape.H;
                    break;
                // Cases 5 to 8 mirror cases 1 to 4 but take the second test from offset 3 instead
                // of 2, so the pattern spans one more point.
                case 5: case 13: case 21:
                    c = n == Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u + 3]].y == 0;
                    break;
                case 6: case 14: case 22:
                    c = n == Niveau.AME && anl[ind[u + 3]].x == 0 && anl[ind[u]].y == Shape.H;
                    break;
                case 7: case 15: case 23:
                    c = n == Niveau.AME && anl[ind[u + 3]].x == Shape.Length && anl[ind[u]].y == 0;
                    break;
                case 8: case 16: case 24:
                    c = n == Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u + 3]].y == Shape.H;
                    break;
                // Here point u and a later point are tested against y Shape.H and y 0, and the
                // sign of an x difference picks between paired cases. Case 25 needs point u at y
                // Shape.H, u + 3 at y 0, and u's x below the x of u + 2; case 26 needs that x
                // above instead.
                case 25: case 29: case 41: case 45: case 57: case 61:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 3]].y == 0 && anl[ind[u]].x < anl[ind[u + 2]].x;
                    break;
                case 26: case 30: case 42: case 46: case 58: case 62:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 3]].y == 0 && anl[ind[u]].x > anl[ind[u + 2]].x;
                    break;
                case 27: case 31: case 43: case 47: case 59: case 63:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 3]].y == Shape.H && anl[ind[u]].x < anl[ind[u + 2]].x;
                    break;
                case 28: case 32: case 44: case 48: case 60: case 64:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 3]].y == Shape.H && anl[ind[u]].x > anl[ind[u + 2]].x;
                    break;
                // Same scheme as cases 25 to 32 with every offset moved one further out: the
                // opposite edge point is u + 4 and the x comparison uses u + 3.
                case 33: case 37: case 49: case 53: case 65: case 69:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 4]].y == 0 && anl[ind[u]].x < anl[ind[u + 3]].x;
                    break;
                case 34: case 38: case 50: case 54: case 66: case 70:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 4]].y == 0 && anl[ind[u]].x > anl[ind[u + 3]].x;
                    break;
                case 35: case 39: case 51: case 55: case 67: case 71:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 4]].y == Shape.H && anl[ind[u]].x < anl[ind[u + 3]].x;
                    break;
                case 36: case 40: case 52: case 56: case 68: case 72:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 4]].y == Shape.H && anl[ind[u]].x > anl[ind[u + 3]].x;
                    break;
                // The chained equalities put points u, u + 1, u + 4 and u + 5 on one x, with u at
                // y Shape.H and u + 5 at y 0. Point u + 2 must then lie at smaller x.
                case 73: case 75: case 81: case 83: case 89: case 91:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 5]].y == 0 && anl[ind[u]].x == anl[ind[u + 1]].x && anl[ind[u + 4]].x == anl[ind[u + 5]].x && anl[ind[u]].x == anl[ind[u + 5]].x && anl[ind[u]].x > anl[ind[u + 2]].x;
                    break;
                case 74: case 76: case 82: case 84: case 90: case 92:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 5]].y == Shape.H && anl[ind[u]].x == anl[ind[u + 1]].x && anl[ind[u + 4]].x == anl[ind[u + 5]].x && anl[ind[u]].x == anl[ind[u + 5]].x && anl[ind[u]].x < anl[ind[u + 2]].x;
                    break;
                // Wider variant of cases 73 to 76: the shared x is formed by u, u + 1, u + 6 and u
                // + 7, and the x comparison uses u + 3.
                case 77: case 79: case 85: case 87: case 93: case 95:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 7]].y == 0 && anl[ind[u]].x == anl[ind[u + 1]].x && anl[ind[u + 6]].x == anl[ind[u + 7]].x && anl[ind[u]].x == anl[ind[u + 7]].x && anl[ind[u]].x > anl[ind[u + 3]].x;
                    break;
                case 78: case 80: case 86: case 88: case 94: case 96:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 7]].y == Shape.H && anl[ind[u]].x == anl[ind[u + 1]].x && anl[ind[u + 6]].x == anl[ind[u + 7]].x && anl[ind[u]].x == anl[ind[u + 7]].x && anl[ind[u]].x < anl[ind[u + 3]].x;
                    break;
                // Cases 97 and 98 fix only the y of point u and the x order of the next two
                // points.
                case 97:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 1]].x < anl[ind[u + 2]].x;
                    break;
                case 98:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 1]].x > anl[ind[u + 2]].x;
                    break;
                // Worked numbers: with Shape.B 10 and Shape.A 4, (B - A) / 2 is 3 and (B + A) / 2
                // is 7. Case 99 therefore matches an 'I' family point at x 0 and y 3.
                case 99:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u]].y == (Shape.B - Shape.A) / 2;
                    break;
                case 100:
                    // Because && binds tighter than ||, this line is two complete alternatives.
                    // The 'I' family tests against (B + A) / 2 and the 'U' family against Shape.A
                    // itself, so a blank category satisfies neither.
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 2]].x == 0 && anl[ind[u + 2]].y == (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u + 2]].x == 0 && anl[ind[u + 2]].y == Shape.A;
                    break;
                case 101:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 2]].x == Shape.Length && anl[ind[u + 2]].y == (Shape.B - Shape.A) / 2;
                    break;
                case 102:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y == (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y == Shape.A;
                    break;
                // Unlike cases 99 to 102, these use strict inequalities. A point lying exactly on
                // the bound does not match: 3 or 7 in the example above, or Shape.A for the 'U'
                // family.
                case 103: case 111: case 119: case 127:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u]].y < (Shape.B - Shape.A) / 2;
                    break;
                case 104: case 112: case 120: case 128:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 2]].x == 0 && anl[ind[u + 2]].y > (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u + 2]].x == 0 && anl[ind[u + 2]].y > Shape.A;
                    break;
                case 105: case 113: case 121: case 129:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 2]].x == Shape.Length && anl[ind[u + 2]].y < (Shape.B - Shape.A) / 2;
                    break;
                case 106: case 114: case 122: case 130:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y > (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y > Shape.A;
                    break;
                // The x 0 end reads point u and the Shape.Length end reads u + 3, where cases 103
                // to 106 used u and u + 2.
                case 107: case 115: case 123: case 131:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u]].y < (Shape.B - Shape.A) / 2;
                    break;
                case 108: case 116: case 124: case 132:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 3]].x == 0 && anl[ind[u + 3]].y > (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u + 3]].x == 0 && anl[ind[u + 3]].y > Shape.A;
                    break;
                case 109: case 117: case 125: case 133:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 3]].x == Shape.Length && anl[ind[u + 3]].y < (Shape.B - Shape.A) / 2;
                    break;
                case 110: case 118: case 126: case 134:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y > (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y > Shape.A;
                    break;
                // Single-number cases 135 to 138 keep the same bounds but reach only one point
                // past u.
                case 135:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u]].y < (Shape.B - Shape.A) / 2;
                    break;
                case 136:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 1]].x == 0 && anl[ind[u + 1]].y > (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u + 1]].x == 0 && anl[ind[u + 1]].y > Shape.A;
                    break;
                case 137:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 1]].x == Shape.Length && anl[ind[u + 1]].y < (Shape.B - Shape.A) / 2;
                    break;
                case 138:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y > (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y > Shape.A;
                    break;
                // Cases 139 and 140 accept any x above 0 rather than an exact end. They also take
                // x and y from different points, for example x from u + 3 and y from u + 2 in case
                // 140.
                case 139:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u]].x > 0 && anl[ind[u + 2]].y < (Shape.B - Shape.A) / 2;
                    break;
                case 140:
                    c = t == 'I' && n != Niveau.AME && anl[ind[u + 3]].x > 0 && anl[ind[u + 2]].y > (Shape.B + Shape.A) / 2 || t == 'U' && n != Niveau.AME && anl[ind[u + 3]].x > 0 && anl[ind[u + 2]].y > Shape.A;
                    break;
                // Cases 141 and 142 ignore the category and split at Shape.B / 2. At x 0, point u
                // must be above that value and u + 3 below it; at x Shape.Length the order is
                // reversed.
                case 141:
                    c = n != Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u]].y > Shape.B / 2 && anl[ind[u + 3]].x == 0 && anl[ind[u + 3]].y < Shape.B / 2;
                    break;
                case 142:
                    c = n != Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y < Shape.B / 2 && anl[ind[u + 3]].x == Shape.Length && anl[ind[u + 3]].y > Shape.B / 2;
                    break;
                // Cases 143 to 146 also require the matching Break.cut entry to be 0. Row 0,
                // column 0 serves the x 0 end and row 0, column 1 serves the Shape.Length end.
                case 143:
                    c = n == Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u]].y == Shape.H && anl[ind[u + 1]].y == 0 && Break.cut[0, 0] == 0;
                    break;
                case 144:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == 0 && anl[ind[u]].y == Shape.H && anl[ind[u + 1]].y == 0 && Break.cut[0, 0] == 0;
                    break;
                case 145:
                    c = n == Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u]].y == 0 && anl[ind[u + 1]].y == Shape.H && Break.cut[0, 1] == 0;
                    break;
                case 146:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == Shape.Length && anl[ind[u]].y == 0 && anl[ind[u + 1]].y == Shape.H && Break.cut[0, 1] == 0;
                    break;
                // Cases 147 to 150 measure closeness to an edge. With Shape.H 200 and Shape.E 10,
                // case 148 holds at x 0 for y above 190, since 200 - y must stay below 10.
                case 147:
                    c = n == Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u]].y < Shape.E;
                    break;
                case 148:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == 0 && Shape.H - anl[ind[u + 1]].y < Shape.E;
                    break;
                case 149:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == Shape.Length && anl[ind[u + 1]].y < Shape.E;
                    break;
                case 150:
                    c = n == Niveau.AME && anl[ind[u]].x == Shape.Length && Shape.H - anl[ind[u]].y < Shape.E;
                    break;
                // The same four patterns as cases 143 to 146, but on level AILE_INF, compared
                // against Shape.B instead of Shape.H, and checking row 1 of Break.cut.
                case 151:
                    c = n == Niveau.AILE_INF && anl[ind[u]].x == 0 && anl[ind[u]].y == Shape.B && anl[ind[u + 1]].y == 0 && Break.cut[1, 0] == 0;
                    break;
                case 152:
                    c = n == Niveau.AILE_INF && anl[ind[u + 1]].x == 0 && anl[ind[u]].y == Shape.B && anl[ind[u + 1]].y == 0 && Break.cut[1, 0] == 0;
                    break;
                case 153:
                    c = n == Niveau.AILE_INF && anl[ind[u]].x == Shape.Length && anl[ind[u]].y == 0 && anl[ind[u + 1]].y == Shape.B && Break.cut[1, 1] == 0;
                    break;
                case 154:
                    c = n == Niveau.AILE_INF && anl[ind[u + 1]].x == Shape.Length && anl[ind[u]].y == 0 && anl[ind[u + 1]].y == Shape.B && Break.cut[1, 1] == 0;
                    break;
                // Cases 155 to 158 check only the y order of two neighbouring points, with no x
                // condition.
                case 155: case 156:
                    c = n == Niveau.AME && anl[ind[u]].y == Shape.H && anl[ind[u + 1]].y == 0;
                    break;
                case 157: case 158:
                    c = n == Niveau.AME && anl[ind[u]].y == 0 && anl[ind[u + 1]].y == Shape.H;
                    break;
                // The middle point u + 1 must sit at x 0 strictly between y 0 and y Shape.H. Its
                // neighbours u and u + 2 must touch y Shape.H and y 0.
                case 159: case 160: case 161:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == 0 && anl[ind[u + 1]].y != Shape.H && anl[ind[u + 1]].y != 0 && anl[ind[u]].y == Shape.H && anl[ind[u + 2]].y == 0;
                    break;
                case 162: case 163: case 164:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == Shape.Length && anl[ind[u + 1]].y != Shape.H && anl[ind[u + 1]].y != 0 && anl[ind[u]].y == 0 && anl[ind[u + 2]].y == Shape.H;
                    break;
                // Cases 165 to 168 are two-point versions of cases 1 to 4, using offsets 0 and 1.
                case 165:
                    c = n == Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u + 1]].y == 0;
                    break;
                case 166:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == 0 && anl[ind[u]].y == Shape.H;
                    break;
                case 167:
                    c = n == Niveau.AME && anl[ind[u + 1]].x == Shape.Length && anl[ind[u]].y == 0;
                    break;
                case 168:
                    c = n == Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u + 1]].y == Shape.H;
                    break;
                // Cases 169 to 174 only require points u and u + 2 to lie at the same end, either
                // both at x 0 or both at x Shape.Length.
                case 169: case 170: case 171:
                    c = n == Niveau.AME && anl[ind[u]].x == 0 && anl[ind[u + 2]].x == 0;
                    break;
                case 172: case 173: case 174:
                    c = n == Niveau.AME && anl[ind[u]].x == Shape.Length && anl[ind[u + 2]].x == Shape.Length;
                    break;
            }
            // c keeps its false start value when dp + 1 falls outside 1 to 174, so an unknown
            // figure number never matches.
            return c;
        }
    }
}
