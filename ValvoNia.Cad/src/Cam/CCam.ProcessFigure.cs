/*
 * Derives machining data from one figure of a profile contour. ProcessFigure reads the figure's
 * vertices from anl through the index table ind, starting at position iv. It then either records a
 * cut angle in Break.cut or builds a CamGrugeage and adds it to the Grugeage collection. The
 * one-based figure number ifg + 1 decides which vertices are read and how the dimensions a, b, c,
 * e, r and t and the angles alpha and beta are derived, with Shape supplying Length, H, B and E.
 * Every angle ProcessFigure stores is folded into the range -90 to 90 degrees. SegmentAngle
 * separately returns the direction in degrees between two anl points, passed through CamReel.
 */
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using System;
using System.Data.Common;
using System.Linq;
using System.Windows;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {

        #region Méthodes Privées

        /// <summary>
        /// Handles figure ifg whose vertices are ind[iv], ind[iv + 1] and onward, for level niv,
        /// and returns nothing: its only effects are a write to Break.cut or an entry added to
        /// Grugeage. ind must hold every offset the matching case reads, which is up to iv + 6 for
        /// figures 77, 79, 85, 87, 93 and 95. The alpha search also reads up to iv + str.Length -
        /// 1.
        /// </summary>
        private void ProcessFigure(Niveau niv, int ifg, int iv)
        {
            // A is the integer value of niv. It is matched below only against 117, 111 and 118 to
            // set G.niv; any other value leaves G.niv as CamGrugeage initializes it.
            var A = Convert.ToInt32(niv);
            // Only the value 'I' is tested later, where it makes b a distance from mid-width. A
            // category not listed in the switch leaves v as a space, which is treated the same as
            // 'U' or 'L'.
            char v = ' ';
            switch (Shape.Category)
            {
                case Base.Enums.Profile_Category.A:
                case Base.Enums.Profile_Category.N:
                case Base.Enums.Profile_Category.T:
                    v = 'U';
                    break;
                case Base.Enums.Profile_Category.B:
                case Base.Enums.Profile_Category.C:
                case Base.Enums.Profile_Category.P:
                    v = 'I';
                    break;
                case Base.Enums.Profile_Category.D:
                case Base.Enums.Profile_Category.L:
                    v = 'L';
                    break;
            }

            // V is the one-based figure number. Numbers 143 to 146 and 151 to 154 only update
            // Break.cut and add no CamGrugeage. Every other number, including 147 to 150, goes to
            // the default branch.
            var V = ifg + 1;

            switch (V)
            {
                case int n when n >= 143 && n <= 146:
                    {
                        // Converting the bool gives column 1 when debfin is 'F' and column 0
                        // otherwise, so each row of Break.cut keeps one angle per debfin state.
                        var X = Convert.ToUInt32(tab_figure[ifg].debfin == 'F');
                        // Atan2 is given the x difference first and the y difference second, so
                        // the angle is measured from the y axis toward x. For example, dx = 1 and
                        // dy = 1 gives 45, while dx = 1 and dy = -1 gives 135, which the folding
                        // below turns into -45.
                        Break.cut[0, X] = Math.Atan2(anl[ind[iv + 1]].x - anl[ind[iv]].x, anl[ind[iv + 1]].y - anl[ind[iv]].y) * 180 / Math.PI;
                        // Shifting by 180 keeps the line's direction but drops its sense. Because
                        // Atan2 yields -180 to 180, one shift is enough to land in -90 to 90, and
                        // exactly 90 or -90 is kept as is.
                        if (Break.cut[0, X] > 90)
                            Break.cut[0, X] -= 180;
                        if (Break.cut[0, X] < -90)
                            Break.cut[0, X] += 180;
                        break;
                    }
                case int n when n >= 151 && n <= 154:
                    {
                        var X = Convert.ToUInt32(tab_figure[ifg].debfin == 'F');
                        // Same angle as for figures 143 to 146 but negated and stored in row 1, so
                        // dx = 1 and dy = 1 gives -45 here.
                        Break.cut[1, X] = -Math.Atan2(anl[ind[iv + 1]].x - anl[ind[iv]].x, anl[ind[iv + 1]].y - anl[ind[iv]].y) * 180 / Math.PI;

                        if (Break.cut[1, X] > 90)
                            Break.cut[1, X] -= 180;
                        if (Break.cut[1, X] < -90)
                            Break.cut[1, X] += 180;
                        break;
                    }
                default:
                    {
                        // A new CamGrugeage is built on every call. Fields that the matching case
                        // does not set keep their initial values, and those values still go
                        // through the angle folding and the Contains check below.
                        var G = new CamGrugeage();
                        switch (A)
                        {
                            case 117:
                                {
                                    G.niv = Niveau.AILE_SUP;
                                    break;
                                }
                            case 111:
                                {
                                    G.niv = Niveau.AILE_INF;
                                    break;
                                }
                            case 118:
                                {
                                    G.niv = Niveau.AME;
                                    break;
                                }
                        }

                        // These four attributes are copied from the figure entry whatever the
                        // figure number, so a figure with no matching case below still yields a
                        // CamGrugeage with only these and G.niv set.
                        G.sstyp = tab_figure[ifg].sstyp;
                        G.typ = tab_figure[ifg].typ;
                        G.debfin = tab_figure[ifg].debfin;
                        G.htbas = tab_figure[ifg].htbas;
                        // The inner switch uses the same one-based number to choose which vertices
                        // feed each dimension. Numbers with no case, such as anything above 174,
                        // leave the dimensions at their initial values.
                        V = ifg + 1;
                        switch (V)
                        {
                            case 1:
                            case 2:
                            case 3:
                            case 4:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 17:
                            case 18:
                            case 19:
                            case 20:
                                {
                                    // a and b are the unsigned x and y spans from the first to the
                                    // third vertex, and r is the radius of the middle one. For
                                    // example, vertices (10, 0) and (40, 25) give a = 30 and b =
                                    // 25.
                                    G.a = Math.Abs(anl[ind[iv + 2]].x - anl[ind[iv]].x);
                                    G.b = Math.Abs(anl[ind[iv + 2]].y - anl[ind[iv]].y);
                                    G.r = anl[ind[iv + 1]].r;
                                    break;
                                }
                            case 5:
                            case 13:
                            case 21:
                                {
                                    // a and b are the third vertex's own coordinates, measured
                                    // from the origin, and c is how far y drops from the first
                                    // vertex to the second.
                                    G.a = anl[ind[iv + 2]].x;
                                    G.b = anl[ind[iv + 2]].y;
                                    G.c = anl[ind[iv]].y - anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 2]].r;
                                    break;
                                }
                            case 6:
                            case 14:
                            case 22:
                                {
                                    G.a = anl[ind[iv + 1]].x;
                                    // b is measured down from the section height: with H = 300 and
                                    // y = 280, b = 20.
                                    G.b = Shape.H - anl[ind[iv + 1]].y;
                                    G.c = anl[ind[iv + 2]].y - anl[ind[iv + 3]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    break;
                                }
                            case 7:
                            case 15:
                            case 23:
                                {
                                    // a is measured back from the far end of the section: with
                                    // Length = 6000 and x = 5900, a = 100.
                                    G.a = Shape.Length - anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 1]].y;
                                    G.c = anl[ind[iv + 3]].y - anl[ind[iv + 2]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    break;
                                }
                            case 8:
                            case 16:
                            case 24:
                                {
                                    // Both a and b are measured from the far end and from the top,
                                    // the mirror image of figures 5, 13 and 21.
                                    G.a = Shape.Length - anl[ind[iv + 2]].x;
                                    G.b = Shape.H - anl[ind[iv + 2]].y;
                                    G.c = anl[ind[iv + 1]].y - anl[ind[iv]].y;
                                    G.r = anl[ind[iv + 2]].r;
                                    break;
                                }
                            case 25:
                            case 29:
                            case 41:
                            case 45:
                            case 57:
                            case 61:
                                {
                                    // a is a signed x difference with no Math.Abs. The
                                    // neighbouring groups 26 and 28 subtract in the reverse order,
                                    // and the choice of vertex for b and r also alternates between
                                    // the second and third vertex.
                                    G.a = anl[ind[iv + 2]].x - anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 2]].y;
                                    G.r = anl[ind[iv + 2]].r;
                                    // The loop finds the first character of str that is not below
                                    // 'a', and alpha takes w1 from the vertex at that same offset
                                    // from iv. For example, str "ABc" gives i = 2 and so
                                    // anl[ind[iv + 2]].w1. If no such character exists, alpha
                                    // keeps its initial value. The same search is repeated in each
                                    // group up to 96, with alpha negated in some of them.
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 26:
                            case 30:
                            case 42:
                            case 46:
                            case 58:
                            case 62:
                                {
                                    G.a = anl[ind[iv + 1]].x - anl[ind[iv + 2]].x;
                                    G.b = Shape.H - anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = anl[ind[iv + i]].w1;
                                    break;

                                }
                            case 27:
                            case 31:
                            case 43:
                            case 47:
                            case 59:
                            case 63:
                                {
                                    G.a = anl[ind[iv + 2]].x - anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = -anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 28:
                            case 32:
                            case 44:
                            case 48:
                            case 60:
                            case 64:
                                {
                                    G.a = anl[ind[iv + 1]].x - anl[ind[iv + 2]].x;
                                    G.b = Shape.H - anl[ind[iv + 2]].y;
                                    G.r = anl[ind[iv + 2]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = -anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 33:
                            case 37:
                            case 49:
                            case 53:
                            case 65:
                            case 69:
                                {
                                    // a spans from the second vertex to the fourth, b is the
                                    // fourth vertex's y, and c is the y drop from the second to
                                    // the third vertex.
                                    G.a = anl[ind[iv + 3]].x - anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 3]].y;
                                    G.c = anl[ind[iv + 1]].y - anl[ind[iv + 2]].y;
                                    G.r = anl[ind[iv + 3]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 34:
                            case 38:
                            case 50:
                            case 54:
                            case 66:
                            case 70:
                                {
                                    G.a = anl[ind[iv + 1]].x - anl[ind[iv + 3]].x;
                                    G.b = Shape.H - anl[ind[iv + 1]].y;
                                    G.c = anl[ind[iv + 2]].y - anl[ind[iv + 3]].y;
                                    // The radius is negated here, but the Math.Abs applied after
                                    // the switch removes any sign before G is stored.
                                    G.r = -anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 35:
                            case 39:
                            case 51:
                            case 55:
                            case 67:
                            case 71:
                                {
                                    G.a = anl[ind[iv + 3]].x - anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 1]].y;
                                    G.c = anl[ind[iv + 3]].y - anl[ind[iv + 2]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = -anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 36:
                            case 40:
                            case 52:
                            case 56:
                            case 68:
                            case 72:
                                {
                                    G.a = anl[ind[iv + 1]].x - anl[ind[iv + 3]].x;
                                    G.b = Shape.H - anl[ind[iv + 3]].y;
                                    G.c = anl[ind[iv + 2]].y - anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 3]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = -anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 73:
                            case 75:
                            case 81:
                            case 83:
                            case 89:
                            case 91:
                                {
                                    // a is the second vertex's absolute x, and b is taken from the
                                    // fifth vertex's y rather than from a difference.
                                    G.a = anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 4]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 74:
                            case 76:
                            case 82:
                            case 84:
                            case 90:
                            case 92:
                                {
                                    // a is signed as in figures 25 to 28, and alpha is the negated
                                    // w1 of the vertex found by the search.
                                    G.a = anl[ind[iv + 2]].x - anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = -anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 77:
                            case 79:
                            case 85:
                            case 87:
                            case 93:
                            case 95:
                                {
                                    G.a = anl[ind[iv + 1]].x;
                                    // These lines read vertices iv + 6 and iv + 5 through ind,
                                    // like the neighbouring reads.
                                    G.b = anl[ind[iv + 6]].y;
                                    // c is the y drop from the fifth vertex to the sixth, the same
                                    // pattern as c in figures 33 to 40 shifted three vertices
                                    // further.
                                    G.c = anl[ind[iv + 4]].y - anl[ind[iv + 5]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = anl[ind[iv + i]].w1;
                                    break;
                                }
                            case 78:
                            case 80:
                            case 86:
                            case 88:
                            case 94:
                            case 96:
                                {
                                    // Same reads as figures 35, 39, 51, 55, 67 and 71: the x span
                                    // from the second to the fourth vertex, and the y rise from
                                    // the third to the fourth.
                                    G.a = anl[ind[iv + 3]].x - anl[ind[iv + 1]].x;
                                    G.b = anl[ind[iv + 1]].y;
                                    G.c = anl[ind[iv + 3]].y - anl[ind[iv + 2]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    int i = 0;
                                    while (i < tab_figure[ifg].str.Length && tab_figure[ifg].str[i] < 'a')
                                        i++;
                                    if (i < tab_figure[ifg].str.Length)
                                        G.alpha = -anl[ind[iv + i]].w1;
                                    break;
                                }

                            case 97:
                            case 98:
                                {
                                    // a spans from the first to the fourth vertex and b from the
                                    // first to the second height. e is the mid x of the two middle
                                    // vertices: x values of 100 and 140 give e = 120.
                                    G.a = Math.Abs(anl[ind[iv + 3]].x - anl[ind[iv]].x);
                                    G.b = Math.Abs(anl[ind[iv + 1]].y - anl[ind[iv]].y);
                                    G.e = 0.5 * (anl[ind[iv + 1]].x + anl[ind[iv + 2]].x);
                                    break;
                                }
                            case 99:
                            case 100:
                            case 101:
                            case 102:
                                {
                                    // Only the unsigned x span from the first to the third vertex
                                    // is filled for these four figures.
                                    G.a = Math.Abs(anl[ind[iv + 2]].x - anl[ind[iv]].x);
                                    break;
                                }
                            case 103:
                            case 104:
                            case 105:
                            case 106:
                            case 111:
                            case 112:
                            case 113:
                            case 114:
                            case 119:
                            case 120:
                            case 121:
                            case 122:
                                {
                                    G.a = Math.Abs(anl[ind[iv + 2]].x - anl[ind[iv]].x);
                                    // For 'I' profiles b is the distance from half of Shape.B, so
                                    // B = 200 and y = 30 give b = 70. Other profiles use the raw y
                                    // of the second vertex.
                                    if (v == 'I')
                                        G.b = Math.Abs(0.5 * Shape.B - anl[ind[iv + 1]].y);
                                    else
                                        G.b = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    break;
                                }
                            case 107:
                            case 108:
                            case 109:
                            case 110:
                            case 115:
                            case 116:
                            case 117:
                            case 118:
                            case 123:
                            case 124:
                            case 125:
                            case 126:
                                {
                                    G.a = Math.Abs(anl[ind[iv + 3]].x - anl[ind[iv]].x);
                                    if (v == 'I')
                                        G.b = Math.Abs(0.5 * Shape.B - anl[ind[iv + 1]].y);
                                    else
                                        G.b = anl[ind[iv + 1]].y;
                                    // c takes the x step between the first two vertices unless
                                    // that step is exactly zero, in which case it uses the step
                                    // between the third and fourth vertices. The test is an exact
                                    // floating-point comparison with 0.
                                    if (anl[ind[iv]].x - anl[ind[iv + 1]].x == 0)
                                        G.c = Math.Abs(anl[ind[iv + 2]].x - anl[ind[iv + 3]].x);
                                    else
                                        G.c = Math.Abs(anl[ind[iv]].x - anl[ind[iv + 1]].x);
                                    // The radius comes from the second vertex unless that radius
                                    // is exactly zero, in which case the third vertex supplies it.
                                    if (anl[ind[iv + 1]].r == 0)
                                        G.r = anl[ind[iv + 2]].r;
                                    else
                                        G.r = anl[ind[iv + 1]].r;
                                    break;
                                }
                            case 127:
                            case 130:
                                {
                                    // a is the horizontal span reduced by the second vertex's
                                    // radius: a span of 80 with r = 10 gives a = 70.
                                    G.a = Math.Abs(anl[ind[iv + 2]].x - anl[ind[iv + 1]].x) - anl[ind[iv + 1]].r;
                                    if (v == 'I')
                                        G.b = Math.Abs(0.5 * Shape.B - anl[ind[iv + 1]].y);
                                    else
                                        G.b = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    // Because of Math.Abs the angle lies between 0 and 180 before
                                    // the folding below, so 120 ends up as -60 while 60 stays 60.
                                    G.alpha = Math.Abs(Math.Atan2(anl[ind[iv]].x - anl[ind[iv + 1]].x, anl[ind[iv + 1]].y - anl[ind[iv]].y)) * 180 / Math.PI;
                                    break;
                                }
                            case 128:
                            case 129:
                                {
                                    G.a = Math.Abs(anl[ind[iv + 1]].x - anl[ind[iv]].x) - anl[ind[iv + 1]].r;
                                    if (v == 'I')
                                        G.b = Math.Abs(0.5 * Shape.B - anl[ind[iv + 1]].y);
                                    else
                                        G.b = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    // Figures 128 and 129 take the angle from the segment leaving
                                    // the second vertex toward the third instead of the segment
                                    // arriving from the first.
                                    G.alpha = Math.Abs(Math.Atan2(anl[ind[iv + 2]].x - anl[ind[iv + 1]].x, anl[ind[iv + 2]].y - anl[ind[iv + 1]].y)) * 180 / Math.PI;
                                    break;
                                }
                            case 131:
                            case 134:
                                {
                                    // Same as figures 127 and 130 except that the span reaches the
                                    // fourth vertex.
                                    G.a = Math.Abs(anl[ind[iv + 3]].x - anl[ind[iv + 1]].x) - anl[ind[iv + 1]].r;
                                    if (v == 'I')
                                        G.b = Math.Abs(0.5 * Shape.B - anl[ind[iv + 1]].y);
                                    else
                                        G.b = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    G.alpha = Math.Abs(Math.Atan2(anl[ind[iv]].x - anl[ind[iv + 1]].x, anl[ind[iv + 1]].y - anl[ind[iv]].y)) * 180 / Math.PI;
                                    break;
                                }
                            case 132:
                            case 133:
                                {
                                    // Here the radius subtracted from the span and stored in r
                                    // belongs to the third vertex, and the angle uses the segment
                                    // from the third vertex to the fourth.
                                    G.a = Math.Abs(anl[ind[iv + 2]].x - anl[ind[iv]].x) - anl[ind[iv + 2]].r;
                                    if (v == 'I')
                                        G.b = Math.Abs(0.5 * Shape.B - anl[ind[iv + 1]].y);
                                    else
                                        G.b = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 2]].r;
                                    G.alpha = Math.Abs(Math.Atan2(anl[ind[iv + 3]].x - anl[ind[iv + 2]].x, anl[ind[iv + 3]].y - anl[ind[iv + 2]].y)) * 180 / Math.PI;
                                    break;
                                }
                            case 135:
                            case 136:
                            case 137:
                            case 138:
                                {
                                    // Plain unsigned x and y spans between the first two vertices.
                                    G.a = Math.Abs(anl[ind[iv + 1]].x - anl[ind[iv]].x);
                                    G.b = Math.Abs(anl[ind[iv + 1]].y - anl[ind[iv]].y);
                                    break;
                                }
                            case 139:
                            case 140:
                                {
                                    G.a = Math.Abs(anl[ind[iv + 3]].x - anl[ind[iv]].x);
                                    G.b = Math.Abs(anl[ind[iv + 1]].y - anl[ind[iv]].y);
                                    // Same reads as figures 97 and 98, including e as the mid x of
                                    // the middle two vertices.
                                    G.e = 0.5 * (anl[ind[iv + 1]].x + anl[ind[iv + 2]].x);
                                    break;
                                }
                            case 141:
                            case 142:
                                {
                                    G.a = Math.Abs(anl[ind[iv + 1]].x - anl[ind[iv]].x);
                                    // b here spans from the first to the fourth vertex's height,
                                    // unlike figures 135 to 138.
                                    G.b = Math.Abs(anl[ind[iv + 3]].y - anl[ind[iv]].y);
                                    break;
                                }

                            case 147:
                                {
                                    // c is Shape.E minus the first vertex's y. alpha pairs the
                                    // second vertex's absolute x with the first vertex's y,
                                    // negated, so the angle is taken from the origin and not from
                                    // a vertex difference.
                                    G.c = Shape.E - anl[ind[iv]].y;
                                    G.alpha = -Math.Atan2(anl[ind[iv + 1]].x, anl[ind[iv]].y) * 180 / Math.PI;
                                    break;
                                }
                            case 148:
                                {
                                    // Mirror of figure 147 measured from the top: both c and the
                                    // angle use H minus the second vertex's y.
                                    G.c = Shape.H - Shape.E - anl[ind[iv + 1]].y;
                                    G.alpha = -Math.Atan2(anl[ind[iv]].x, Shape.H - anl[ind[iv + 1]].y) * 180 / Math.PI;
                                    break;
                                }
                            case 149:
                                {
                                    G.c = Shape.E - anl[ind[iv + 1]].y;
                                    // Unlike figure 147, the angle uses the x difference between
                                    // the two vertices against the second vertex's absolute y.
                                    G.alpha = -Math.Atan2(anl[ind[iv + 1]].x - anl[ind[iv]].x, anl[ind[iv + 1]].y) * 180 / Math.PI;
                                    break;
                                }
                            case 150:
                                {
                                    G.c = Shape.H - Shape.E - anl[ind[iv]].y;
                                    // Top-measured counterpart of figure 149, using the first
                                    // vertex's height below H.
                                    G.alpha = -Math.Atan2(anl[ind[iv]].x - anl[ind[iv + 1]].x, Shape.H - anl[ind[iv]].y) * 180 / Math.PI;
                                    break;
                                }
                            case 155:
                            case 156:
                            case 157:
                            case 158:
                                {
                                    // alpha is the segment direction measured from the y axis, as
                                    // in the Break.cut figures. beta is the first vertex's w1 when
                                    // that is non-zero, otherwise the second vertex's w1, and it
                                    // is negated when debfin is 'F'.
                                    G.alpha = Math.Atan2(anl[ind[iv + 1]].x - anl[ind[iv]].x, anl[ind[iv + 1]].y - anl[ind[iv]].y) * 180 / Math.PI;
                                    if (anl[ind[iv]].w1 != 0)
                                        G.beta = anl[ind[iv]].w1;
                                    else
                                        G.beta = anl[ind[iv + 1]].w1;
                                    if (tab_figure[ifg].debfin == 'F')
                                        G.beta *= -1;
                                    break;
                                }
                            case 159:
                            case 160:
                            case 161:
                                {
                                    // a and b are the absolute x of the third and first vertices,
                                    // and c is the second vertex's y.
                                    G.a = anl[ind[iv + 2]].x;
                                    G.b = anl[ind[iv]].x;
                                    G.c = anl[ind[iv + 1]].y;
                                    break;
                                }
                            case 162:
                            case 163:
                            case 164:
                                {
                                    // a and b are signed x distances from the second vertex back
                                    // to the first and to the third, and c is the second vertex's
                                    // y.
                                    G.a = anl[ind[iv + 1]].x - anl[ind[iv]].x;
                                    G.b = anl[ind[iv + 1]].x - anl[ind[iv + 2]].x;
                                    G.c = anl[ind[iv + 1]].y;
                                    break;
                                }
                            case 165:
                            case 166:
                            case 167:
                            case 168:
                                {
                                    // a and c are the unsigned x and y spans between the first two
                                    // vertices; b is left unset.
                                    G.a = Math.Abs(anl[ind[iv]].x - anl[ind[iv + 1]].x);
                                    G.c = Math.Abs(anl[ind[iv]].y - anl[ind[iv + 1]].y);
                                    break;
                                }
                            case 169:
                            case 170:
                            case 171:
                            case 172:
                            case 173:
                            case 174:
                                {
                                    // t takes the second vertex's absolute y and r its radius,
                                    // after a as the unsigned x span.
                                    G.a = Math.Abs(anl[ind[iv]].x - anl[ind[iv + 1]].x);
                                    G.t = anl[ind[iv + 1]].y;
                                    G.r = anl[ind[iv + 1]].r;
                                    break;
                                }
                        }



                        // The radius is stored unsigned, whatever sign the case produced,
                        // including the negated value from figures 34, 38, 50, 54, 66 and 70.
                        G.r = Math.Abs(G.r);


                        // alpha and beta are folded into -90 to 90 in the same way as Break.cut. A
                        // value the case did not set is folded from its initial value.
                        if (G.alpha > 90)
                            G.alpha -= 180;
                        if (G.alpha < -90)
                            G.alpha += 180;

                        if (G.beta > 90)
                            G.beta -= 180;
                        if (G.beta < -90)
                            G.beta += 180;
                        // A figure that Grugeage.Contains already reports present is not added
                        // again. What counts as equal depends on CamGrugeage, and it covers every
                        // field set above.
                        if (Grugeage.Contains(G) == false)
                            Grugeage.Add(G);
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns the direction in degrees of the vector from anl[k] to anl[i], using raw anl
        /// indices rather than going through ind. It uses the usual Atan2(y, x) measured from the x
        /// axis, unlike ProcessFigure. Vertical vectors are handled separately, giving 90 when y
        /// &gt; 0 and 270 otherwise, including coincident points. Other results fall within -180 to
        /// 180, so (1, -1) gives -45 while straight down gives 270.
        /// </summary>
        private double SegmentAngle(int i, int k)
        {
            double x = (anl[i].x - anl[k].x);
            double y = (anl[i].y - anl[k].y);
            double angle;

            if (x != 0)
                angle = System.Math.Atan2(y, x) * 180 / Math.PI;
            else if (y > 0)
                angle = 90;
            else
                angle = 270;

            // The angle is formatted by CamReel and parsed back with StringToDouble, so the value
            // returned is whatever that text form parses to.
            return ConversionFunctions.StringToDouble(CamReel(angle));

        }

        #endregion

    }
}
