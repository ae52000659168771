/*
 * Builds the analyser's starting state and turns one matched figure in the analysed outline into
 * machining data. The constructor creates the empty point list anl and the macro list TabMacro.
 * CoteGrugeage later reads points from anl through the index list ind, starting at position p. The
 * zero-based figure row num in Cam.tab_figure decides which points are read and which edge of
 * Cam.Shape each measure is taken from. Rows 143–146 and 151–154 only store a folded cut angle in
 * Cam.Break.cut. Every other row builds a CamGrugeage, normalises its radius and angles, and
 * appends it to Cam.Grugeage unless an equal entry is already there.
 */
using System.Reflection;
using ValvoNia.Cad.Cam.Blocs;
using System;
using System.Collections.Generic;


namespace ValvoNia.Cad.Cam.VMacroC
{
    [Obfuscation(Exclude = true, Feature = "controlflow")]
    partial class CAnalyse
    {
        /// <summary>
        /// Set to a new CamMacro when the object is built, so the field holds an object from
        /// construction until something reassigns it.
        /// </summary>
        CamMacro                  prevMacro = new CamMacro();

             

    /// <summary>
    /// Only the two lists are created here. cat keeps its default, and with a null cat the "VL"
    /// tests in CoteGrugeage take their else branch, because string == against null is false.
    /// </summary>
    public CAnalyse()
        {
            // anl holds the analysed points whose X, Y, Radius and W1 CoteGrugeage reads through
            // ind. It starts empty, so nothing can be indexed until points are added.
            anl = new List<def_anl1>();
            // TabMacro starts empty rather than null, so items can be added to it straight away.
            TabMacro = new List<CamMacro>();

        }
        /// <summary>
        /// Converts the points of one recognised notch or end cut into machining data. num is the
        /// zero-based row in Cam.tab_figure, and p is the position in ind of the first
        /// point of the match. Every branch reads anl[ind[p + i]], so ind must hold at least p + i
        /// + 1 entries for the largest offset the branch uses, up to p + 6. Cam and ind must be set
        /// before the call, because the constructor leaves both null.
        /// </summary>
        void CoteGrugeage(Niveau niv, int num, int p)
        {
            // k has two roles. In rows 143–154 it is the 0/1 column of Cam.Break.cut. In the
            // default branch it is the loop index that finds the point carrying the angle.
            int    k;

         

                // The cases are numbered from 1 while the table index is zero-based, so case 143
                // handles tab_figure[142]. If you add a case, use the 1-based number.
                switch (num + 1)
                {
                    // Rows 143 to 146 record only an angle in row 0 of Cam.Break.cut. They create
                    // no CamGrugeage, so nothing is added to Cam.Grugeage or traced for them.
                    case 143:
                    case 144:
                    case 145:
                    case 146:
                        // Column 1 is used when debfin is 'F' and column 0 for any other mark, so
                        // the two kinds of figure write separate slots.
                        k                               = Cam.tab_figure[num].debfin == 'F' ? 1 : 0;
                        // Atan2 gets the X difference first and the Y difference second, so the
                        // angle is measured from the +Y direction towards +X, not from the X axis.
                        // For example, (0,0)→(1,1) gives 45° and (0,0)→(1,0) gives 90°.
                        Cam.Break.cut[0, k]     = Math.Atan2(anl[ind[p + 1]].X - anl[ind[p]].X, anl[ind[p + 1]].Y - anl[ind[p]].Y) * 180.0 / Math.PI;
                        // These two tests fold the result into [-90, 90], which treats a line and
                        // its reverse as the same cut. A segment with ΔX = 1 and ΔY = −1 gives
                        // 135°, which becomes −45°. Atan2 never exceeds ±180°, so one shift is
                        // always enough.
                        if (Cam.Break.cut[0, k] > 90.0)  Cam.Break.cut[0, k] -= 180;
                        if (Cam.Break.cut[0, k] < -90.0) Cam.Break.cut[0, k] += 180;
                        break;

                    // Rows 151 to 154 repeat the same computation with the sign flipped and store
                    // it in row 1 of Cam.Break.cut. Because the negation comes before folding, a
                    // ΔX = 1, ΔY = −1 segment gives −135°, which folds to +45°.
                    case 151:
                    case 152:
                    case 153:
                    case 154:
                        k                               = Cam.tab_figure[num].debfin == 'F' ? 1 : 0;
                        Cam.Break.cut[1, k]     = -Math.Atan2(anl[ind[p + 1]].X - anl[ind[p]].X, anl[ind[p + 1]].Y - anl[ind[p]].Y) * 180.0 / Math.PI;
                        if (Cam.Break.cut[1, k] > 90.0)  Cam.Break.cut[1, k] -= 180;
                        if (Cam.Break.cut[1, k] < -90.0) Cam.Break.cut[1, k] += 180;
                        break;

                    default:
                        // Every other row, including any row number the inner switch does not
                        // list, creates a CamGrugeage. An unlisted row gets only the header fields
                        // copied below and default measurements.
                        CamGrugeage cgru = new CamGrugeage();
                        {
                            
                               // The header fields come straight from the figure row, so two
                               // matches of the same row differ only in niv and in the
                               // measurements the inner switch sets.
                               cgru.niv               = niv;
                            cgru.sstyp      = Cam.tab_figure[num].sstyp;
                               // typ passes through Convert.ToChar, which throws when the stored
                               // value cannot be converted to a char.
                               cgru.typ               = Convert.ToChar(Cam.tab_figure[num].typ);
                               cgru.debfin    = Cam.tab_figure[num].debfin;
                               cgru.htbas             = Cam.tab_figure[num].htbas;

                                // The inner switch picks, for each row, which matched points give
                                // the sizes a, b, c, e and t, the radius r and the angles alpha
                                // and beta. Rows grouped under one label share one formula, and
                                // every point offset a group uses must exist in ind.
                                switch (num + 1)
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
                                          // a and b are the unsigned horizontal and vertical spans
                                          // between the first and third points, and r is the
                                          // radius on the middle point. Points (10,0) and (40,25)
                                          // give a = 30 and b = 25, whichever way the outline
                                          // runs.
                                          cgru.a = Math.Abs(anl[ind[p + 2]].X - anl[ind[p]].X);
                                          cgru.b = Math.Abs(anl[ind[p + 2]].Y - anl[ind[p]].Y);
                                          cgru.r = anl[ind[p + 1]].Radius;
                                        break;
                                    case 5:
                                    case 13:
                                    case 21:
                                            // Unlike the previous group, a and b are the absolute
                                            // coordinates of the third point, and c is the signed
                                            // Y drop from the first to the second point. Its sign
                                            // follows point order: Y values 50 then 20 give c =
                                            // 30.
                                            cgru.a = anl[ind[p+2]].X;
                                          cgru.b = anl[ind[p + 2]].Y;
                                          cgru.c = anl[ind[p]].Y-anl[ind[p+1]].Y;
                                          cgru.r = anl[ind[p + 2]].Radius;
                                      break;
                                    case 6:
                                    case 14:
                                    case 22:
                                          cgru.a = anl[ind[p + 1]].X;
                                          // b is measured down from the top edge Cam.Shape.H, so H
                                          // = 200 and Y = 170 give b = 30. a, b and r are read
                                          // from the second point instead of the third.
                                          cgru.b = Cam.Shape.H-anl[ind[p + 1]].Y;
                                          cgru.c = anl[ind[p + 2]].Y - anl[ind[p + 3]].Y;
                                          cgru.r = anl[ind[p + 1]].Radius;
                                        break;
                                    case 7:
                                    case 15:
                                    case 23:

                                            // a is measured back from the far end Cam.Shape.Length
                                            // instead of from X = 0, so Length = 6000 and X = 5950
                                            // give a = 50.
                                            cgru.a = Cam.Shape.Length - anl[ind[p + 1]].X;
                                            cgru.b = anl[ind[p + 1]].Y;
                                          cgru.c = anl[ind[p + 3]].Y - anl[ind[p + 2]].Y;
                                          cgru.r = anl[ind[p + 1]].Radius;

                                        break;
                                    case 8:
                                    case 16:
                                    case 24:
                                         // a is measured from the far end and b from the top edge,
                                         // and both, like r, are taken at the third point.
                                         cgru.a = Cam.Shape.Length-anl[ind[p + 2]].X;
                                         cgru.b = Cam.Shape.H-anl[ind[p + 2]].Y;
                                         cgru.c = anl[ind[p + 1]].Y - anl[ind[p]].Y;
                                         cgru.r = anl[ind[p + 2]].Radius;
                                        break;
                                    case 25: 
                                    case 29:
                                    case 41:
                                    case 45:
                                    case 57:
                                    case 61:
                                        // a is the signed X distance from the second to the third
                                        // point and is not made absolute, so the point order in
                                        // the match decides its sign. b is the absolute Y of the
                                        // third point.
                                        cgru.a = anl[ind[p + 2]].X-anl[ind[p + 1]].X;
                                        cgru.b = anl[ind[p + 2]].Y;
                                        cgru.r = anl[ind[p + 2]].Radius;
                                        // Finds the first character in the row's str whose code is
                                        // 'a' or higher and takes W1 of the point at that same
                                        // offset as alpha. With str "ABcD" the angle comes from
                                        // anl[ind[p + 2]]. If no character qualifies, alpha keeps
                                        // its default. ind must reach p + k for the character
                                        // found.
                                        for(k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 26:
                                    case 30:
                                    case 42:
                                    case 46:
                                    case 58:
                                    case 62:
                                        // Top-edge mirror of the previous group: b is H minus the
                                        // second point's Y, and a takes the X difference the other
                                        // way round, second minus third.
                                        cgru.a =  anl[ind[p + 1]].X-anl[ind[p + 2]].X;
                                        cgru.b = Cam.Shape.H - anl[ind[p + 1]].Y;
                                        cgru.r = anl[ind[p + 1]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                        if (Cam.tab_figure[num].str[k] >= 'a') 
                                        {
                                                cgru.alpha = anl[ind[p + k]].W1;
                                                break;
                                        }
                                        break;
                                    case 27:
                                    case 31:
                                    case 43:
                                    case 47:
                                    case 59:
                                    case 63:
                                        // Same a as rows 25 and 29, but b and r come from the
                                        // second point and the W1 angle is negated before it is
                                        // stored.
                                        cgru.a = anl[ind[p + 2]].X-anl[ind[p + 1]].X;
                                        cgru.b = anl[ind[p + 1]].Y;
                                        cgru.r = anl[ind[p + 1]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = -anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 28:
                                    case 32:
                                    case 44:
                                    case 48:
                                    case 60:
                                    case 64:
                                        // Top-edge form of the previous group: b is H minus the
                                        // third point's Y, r comes from the third point, and the
                                        // angle is again negated.
                                        cgru.a = anl[ind[p + 1]].X-anl[ind[p + 2]].X;
                                        cgru.b = Cam.Shape.H-anl[ind[p + 2]].Y;
                                        cgru.r = anl[ind[p + 2]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = -anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 33:
                                    case 37:
                                    case 49:
                                    case 53:
                                    case 65:
                                    case 69:
                                         // a spans from the second to the fourth point, and c is
                                         // the signed Y step from the second to the third point.
                                         // This group therefore needs four points from ind.
                                         cgru.a = anl[ind[p + 3]].X-anl[ind[p + 1]].X;
                                          cgru.b = anl[ind[p + 3]].Y;
                                          cgru.c = anl[ind[p + 1]].Y-anl[ind[p + 2]].Y;
                                          cgru.r = anl[ind[p + 3]].Radius;
                                          for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 34:
                                    case 38:
                                    case 50:
                                    case 54:
                                    case 66:
                                    case 70:
                                          // Top-edge mirror of the previous group. r is negated
                                          // here, but the Math.Abs after the switch makes it
                                          // positive again, so the stored radius is the same.
                                          cgru.a = anl[ind[p + 1]].X-anl[ind[p + 3]].X;
                                          cgru.b = Cam.Shape.H-anl[ind[p + 1]].Y;
                                          cgru.c = anl[ind[p + 2]].Y - anl[ind[p + 3]].Y;
                                          cgru.r = -anl[ind[p + 1]].Radius;
                                          for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 35:
                                    case 39:
                                    case 51:
                                    case 55:
                                    case 67:
                                    case 71:
                                         // Like rows 33 and 37, but b and r come from the second
                                         // point, c is the fourth point's Y minus the third's, and
                                         // the angle is negated.
                                         cgru.a = anl[ind[p + 3]].X-anl[ind[p + 1]].X;
                                          cgru.b = anl[ind[p + 1]].Y;
                                          cgru.c = anl[ind[p + 3]].Y - anl[ind[p + 2]].Y;
                                          cgru.r = anl[ind[p + 1]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = -anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 36:
                                    case 40:
                                    case 52:
                                    case 56:
                                    case 68:
                                    case 72:
                                         // Top-edge form of the previous group: b is H minus the
                                         // fourth point's Y, r comes from the fourth point, and c
                                         // is the third point's Y minus the second's.
                                         cgru.a = anl[ind[p + 1]].X-anl[ind[p + 3]].X;
                                          cgru.b = Cam.Shape.H-anl[ind[p + 3]].Y;
                                          cgru.c = anl[ind[p + 2]].Y-anl[ind[p + 1]].Y;
                                          cgru.r = anl[ind[p + 3]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = -anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 73:
                                    case 75:
                                    case 81:
                                    case 83:
                                    case 89:
                                    case 91:
                                          // a is the absolute X of the second point and b the Y of
                                          // the fifth, so ind must hold at least p + 5 entries.
                                          cgru.a = anl[ind[p + 1]].X;
                                          cgru.b = anl[ind[p + 4]].Y;
                                          cgru.r = anl[ind[p + 1]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 74:
                                    case 76:
                                    case 82:
                                    case 84:
                                    case 90:
                                    case 92:
                                          // a is the X step from the second to the third point, b
                                          // and r come from the second point, and the angle is
                                          // negated.
                                          cgru.a = anl[ind[p + 2]].X-anl[ind[p + 1]].X;
                                        cgru.b= anl[ind[p + 1]].Y;
                                        cgru.r = anl[ind[p + 1]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = -anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 77:
                                    case 79:
                                    case 85:
                                    case 87:
                                    case 93:
                                    case 95:
                                        // This is the longest match: b reads the seventh point at
                                        // offset p + 6, so ind must hold at least p + 7 entries. c
                                        // is the signed Y step from the fifth to the sixth point.
                                        cgru.a = anl[ind[p + 1]].X;
                                        cgru.b = anl[ind[p + 6]].Y;
                                        cgru.c = anl[ind[p + 4]].Y - anl[ind[p + 5]].Y;
                                        cgru.r = anl[ind[p + 1]].Radius;
                                        for (k=0; k<Cam.tab_figure[num].str.Length;k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 78:
                                    case 80:
                                    case 86:
                                    case 88:
                                    case 94:
                                    case 96:
                                          // a spans from the second to the fourth point, c is the
                                          // fourth point's Y minus the third's, and the W1 angle
                                          // is negated.
                                          cgru.a = anl[ind[p + 3]].X-anl[ind[p + 1]].X;
                                          cgru.b = anl[ind[p + 1]].Y;
                                          cgru.c = anl[ind[p + 3]].Y-anl[ind[p +2]].Y;
                                          cgru.r = anl[ind[p + 1]].Radius;
                                        for (k = 0; k < Cam.tab_figure[num].str.Length; k++)
                                         if (Cam.tab_figure[num].str[k] >= 'a') 
                                         {
                                                  cgru.alpha = -anl[ind[p + k]].W1;
                                                  break;
                                         }
                                        break;
                                    case 97:
                                    case 98:
                                          // a and b are unsigned spans, and e is the X midpoint of
                                          // the second and third points, kept as a position rather
                                          // than a distance. X values 20 and 30 give e = 25.
                                          cgru.a = Math.Abs(anl[ind[p + 3]].X-anl[ind[p]].X);
                                          cgru.b = Math.Abs(anl[ind[p + 1]].Y-anl[ind[p]].Y);
                                          cgru.e = (anl[ind[p + 1]].X+anl[ind[p + 2]].X)/2.0;
                                      break;
                                    case 99:
                                    case 100:
                                    case 101:
                                    case 102:
                                          // Only a is set, and every other measurement keeps its
                                          // CamGrugeage default.
                                          cgru.a = Math.Abs(anl[ind[p + 2]].X-anl[ind[p]].X);
                                      break;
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
                                          // a is the unsigned X span from the first to the third
                                          // point.
                                          cgru.a = Math.Abs(anl[ind[p + 2]].X-anl[ind[p]].X);
                                          // When cat is "VL", b is the unsigned distance of the
                                          // second point from half of Cam.Shape.B, so B = 100 and
                                          // Y = 30 give b = 20. For any other cat, b is the raw Y.
                                          // The == comparison is case-sensitive.
                                          if (cat == "VL") 
                                              cgru.b = Math.Abs(Cam.Shape.B/2.0-anl[ind[p + 1]].Y);
                                          else
                                              cgru.b = anl[ind[p + 1]].Y;
                                        cgru.r = anl[ind[p + 1]].Radius;
                                        break;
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
                                        // a is the unsigned X span from the first to the fourth
                                        // point.
                                        cgru.a = Math.Abs(anl[ind[p + 3]].X-anl[ind[p]].X);
                                        if (cat == "VL") 
                                              cgru.b = Math.Abs(Cam.Shape.B/2.0-anl[ind[p + 1]].Y);
                                        else
                                              cgru.b = anl[ind[p + 1]].Y;
                                          // c is the horizontal length of the first or the last
                                          // segment. If the first two points share an X exactly,
                                          // that segment has zero width, so the span of the third
                                          // and fourth points is used instead. The test is exact,
                                          // so any tiny X difference selects the first segment.
                                          if (anl[ind[p]].X-anl[ind[p + 1]].X == 0.0)
                                              cgru.c = Math.Abs(anl[ind[p + 2]].X-anl[ind[p + 3]].X);
                                          else
                                              cgru.c = Math.Abs(anl[ind[p]].X-anl[ind[p + 1]].X);
                                          // r falls back to the third point's radius only when the
                                          // second point's radius is exactly zero.
                                          if (anl[ind[p + 1]].Radius == 0.0) 
                                              cgru.r = anl[ind[p + 2]].Radius;
                                          else
                                              cgru.r = anl[ind[p + 1]].Radius;
                                          break;
                                    case 127:
                                    case 130:
                                        // a is the X span from the second to the third point minus
                                        // the radius on the second point, so a span of 40 with
                                        // radius 5 gives a = 35.
                                        cgru.a     = Math.Abs(anl[ind[p + 2]].X - anl[ind[p + 1]].X) - anl[ind[p + 1]].Radius;
                                          if (cat == "VL") 
                                              cgru.b = Math.Abs(Cam.Shape.B/2.0-anl[ind[p + 1]].Y);
                                          else
                                              cgru.b = anl[ind[p + 1]].Y;
                                          cgru.r     = anl[ind[p + 1]].Radius;
                                          // alpha is the unsigned angle of the first segment
                                          // measured from +Y. The X difference is reversed (first
                                          // minus second), but Math.Abs removes that sign. For
                                          // (0,0) then (10,10), Atan2(−10, 10) is −45°, stored as
                                          // 45°.
                                          cgru.alpha = Math.Abs(Math.Atan2(anl[ind[p    ]].X - anl[ind[p + 1]].X, anl[ind[p + 1]].Y - anl[ind[p]].Y) * 180.0 / Math.PI);
                                        break;
                                    case 128:
                                    case 129:
                                        // a runs from the first to the second point, still minus
                                        // the second point's radius, and alpha comes from the
                                        // segment from the second to the third point.
                                        cgru.a     = Math.Abs(anl[ind[p + 1]].X - anl[ind[p    ]].X) - anl[ind[p + 1]].Radius;
                                          if (cat == "VL") 
                                              cgru.b = Math.Abs(Cam.Shape.B/2.0-anl[ind[p + 1]].Y);
                                          else
                                              cgru.b = anl[ind[p + 1]].Y;
                                          cgru.r     = anl[ind[p + 1]].Radius;
                                          cgru.alpha = Math.Abs(Math.Atan2(anl[ind[p + 2]].X - anl[ind[p + 1]].X, anl[ind[p + 2]].Y - anl[ind[p + 1]].Y) * 180.0 / Math.PI);
                                        break;
                                    case 131:
                                    case 134:
                                        // a runs from the second to the fourth point, minus the
                                        // second point's radius, and alpha again comes from the
                                        // first segment.
                                        cgru.a     = Math.Abs(anl[ind[p + 3]].X - anl[ind[p + 1]].X) - anl[ind[p + 1]].Radius;
                                          if (cat == "VL") 
                                              cgru.b = Math.Abs(Cam.Shape.B/2.0-anl[ind[p + 1]].Y);
                                          else
                                              cgru.b = anl[ind[p + 1]].Y;
                                          cgru.r     = anl[ind[p + 1]].Radius;
                                          cgru.alpha = Math.Abs(Math.Atan2(anl[ind[p    ]].X - anl[ind[p + 1]].X, anl[ind[p + 1]].Y - anl[ind[p]].Y) * 180.0 / Math.PI);
                                        break;
                                    case 132:
                                    case 133:
                                          // Radius and angle move to the third point: a is the
                                          // span from the first to the third point minus that
                                          // point's radius, and alpha is the direction from the
                                          // third to the fourth point. b still comes from the
                                          // second point.
                                          cgru.a     = Math.Abs(anl[ind[p + 2]].X - anl[ind[p    ]].X) - anl[ind[p + 2]].Radius;
                                          if (cat == "VL") 
                                              cgru.b = Math.Abs(Cam.Shape.B/2.0-anl[ind[p + 1]].Y);
                                          else
                                              cgru.b = anl[ind[p + 1]].Y;
                                          cgru.r     = anl[ind[p + 2]].Radius;
                                          cgru.alpha = Math.Abs(Math.Atan2(anl[ind[p + 3]].X - anl[ind[p + 2]].X, anl[ind[p + 3]].Y - anl[ind[p + 2]].Y) * 180.0 / Math.PI);
                                        break;
                                    case 135:
                                    case 136:
                                    case 137:
                                    case 138:
                                          // Only the unsigned X and Y spans between the first two
                                          // points are stored.
                                          cgru.a = Math.Abs(anl[ind[p + 1]].X-anl[ind[p]].X);
                                          cgru.b = Math.Abs(anl[ind[p + 1]].Y-anl[ind[p]].Y);
                                      break;
                                    case 139:
                                    case 140:
                                          // Same formulas as rows 97 and 98, including the
                                          // midpoint X in e.
                                          cgru.a = Math.Abs(anl[ind[p + 3]].X-anl[ind[p]].X);
                                          cgru.b = Math.Abs(anl[ind[p + 1]].Y-anl[ind[p]].Y);
                                          cgru.e = (anl[ind[p + 1]].X+anl[ind[p + 2]].X)/2.0;
                                        break;
                                    case 141:
                                    case 142:
                                          // a spans the first two points in X, while b spans the
                                          // first and fourth points in Y.
                                          cgru.a = Math.Abs(anl[ind[p + 1]].X-anl[ind[p]].X);
                                          cgru.b = Math.Abs(anl[ind[p + 3]].Y-anl[ind[p]].Y);
                                      break;
                                    case 147:
                                          // c is the unsigned distance of the first point's Y from
                                          // Cam.Shape.E. alpha uses the second point's absolute X
                                          // against the first point's absolute Y rather than
                                          // differences, so X = 10 and Y = 10 give −45°.
                                          cgru.c     = Math.Abs(Cam.Shape.E - anl[ind[p]].Y);
                                        cgru.alpha = -Math.Atan2(anl[ind[p + 1]].X, anl[ind[p]].Y) * 180.0 / Math.PI;
                                        break;
                                    case 148:
                                        // Top-edge version: c is measured from H − E, and the Y
                                        // used for the angle is the second point's distance below
                                        // Cam.Shape.H, paired with the first point's X.
                                        cgru.c     = Math.Abs(Cam.Shape.H - Cam.Shape.E - anl[ind[p + 1]].Y);
                                        cgru.alpha = -Math.Atan2(anl[ind[p]].X, Cam.Shape.H - anl[ind[p + 1]].Y) * 180.0 / Math.PI;
                                        break;

                                    case 149:
                                        // Like row 147, but c is taken at the second point and the
                                        // angle uses the X difference between the two points
                                        // against the second point's Y.
                                        cgru.c     = Math.Abs(Cam.Shape.E - anl[ind[p + 1]].Y);
                                        cgru.alpha = -Math.Atan2(anl[ind[p + 1]].X - anl[ind[p]].X, anl[ind[p + 1]].Y) * 180.0 / Math.PI;
                                        break;
                                    case 150:
                                        // Top-edge form of row 149: c and the angle's Y are taken
                                        // at the first point, and the X difference is reversed.
                                        cgru.c     = Math.Abs(Cam.Shape.H - Cam.Shape.E - anl[ind[p]].Y);
                                        cgru.alpha = -Math.Atan2(anl[ind[p]].X - anl[ind[p + 1]].X, Cam.Shape.H - anl[ind[p]].Y) * 180.0 / Math.PI;
                                        break;

                                    case 155:
                                    case 156:
                                    case 157:
                                    case 158:
                                        // alpha is the signed direction of the first segment,
                                        // measured from +Y as in rows 143–146, and is folded after
                                        // the switch.
                                        cgru.alpha = Math.Atan2(anl[ind[p + 1]].X-anl[ind[p]].X, anl[ind[p + 1]].Y-anl[ind[p]].Y)*180.0/Math.PI;
                                          // beta comes from the first point's W1, or from the
                                          // second point's when the first is exactly zero. A row
                                          // whose debfin is 'F' gets the sign reversed. If both
                                          // values are zero, beta is zero.
                                          if (anl[ind[p]].W1 != 0.0) 
                                              cgru.beta = anl[ind[p]].W1;
                                          else
                                              cgru.beta = anl[ind[p + 1]].W1;
                                          if (Cam.tab_figure[num].debfin == 'F')
                                              cgru.beta *= -1.0;
                                        break;
                                    case 159:
                                    case 160:
                                    case 161:
                                          // All three values are raw coordinates rather than
                                          // spans: the X of the third and first points and the Y
                                          // of the second point.
                                          cgru.a = anl[ind[p + 2]].X;
                                          cgru.b = anl[ind[p]].X;
                                          cgru.c = anl[ind[p + 1]].Y;
                                        break;
                                    case 162:
                                    case 163:
                                    case 164:
                                          // a is the second point's X minus the first's, and b is
                                          // the second's X minus the third's, both signed. c is
                                          // the second point's raw Y.
                                          cgru.a = anl[ind[p + 1]].X-anl[ind[p]].X;
                                          cgru.b = anl[ind[p + 1]].X-anl[ind[p + 2]].X;
                                          cgru.c = anl[ind[p + 1]].Y;
                                      break;
                                    case 165:
                                    case 166:
                                    case 167:
                                    case 168:
                                          // Only a and c are set, as the unsigned X and Y spans of
                                          // the first segment, and b keeps its default.
                                          cgru.a = Math.Abs(anl[ind[p]].X-anl[ind[p + 1]].X);
                                          cgru.c = Math.Abs(anl[ind[p]].Y-anl[ind[p + 1]].Y);
                                          break;
                                    case 169:
                                    case 170:
                                    case 171:
                                    case 172:
                                    case 173:
                                    case 174:
                                          // a is the unsigned X span of the first segment, while t
                                          // keeps the second point's raw Y and r its radius.
                                          cgru.a = Math.Abs(anl[ind[p]].X-anl[ind[p + 1]].X);
                                          cgru.t = anl[ind[p + 1]].Y;
                                          cgru.r = anl[ind[p + 1]].Radius;
                                        break;
                                }
                        
                            // Makes the stored radius non-negative whatever a case assigned, so a
                            // negated or negative Radius ends up as its magnitude.
                            cgru.r = Math.Abs(cgru.r);
                            // Folds alpha and beta into [-90, 90] with one shift of 180°. Angles
                            // built from Atan2 (within ±180°) always land in range, but a W1 value
                            // beyond ±270° is still out of range after one shift.
                            if (cgru.alpha > 90.0)  cgru.alpha -= 180.0;
                            if (cgru.alpha < -90.0) cgru.alpha += 180.0;
                            if (cgru.beta > 90.0)   cgru.beta -= 180.0;
                            if (cgru.beta < -90.0)  cgru.beta += 180.0;

                            // An entry for which Cam.Grugeage.Contains returns true is neither
                            // added again nor traced, so whether a repeated match counts as a
                            // duplicate depends on how CamGrugeage compares.
                            if (!Cam.Grugeage.Contains(cgru))
                            {
                                Cam.Grugeage.Add(cgru);
                                // The trace line is built from a resource format string. num is
                                // printed zero-based, and d and g are printed although this method
                                // never assigns them.
                                VMacroTrace.Write(string.Format(Res.com.cam.macro.cambat.CAnalyse._101, cgru.typ, cgru.sstyp, num, cgru.a, cgru.b, cgru.c, cgru.d, cgru.e, cgru.t, cgru.g, cgru.r));
                            }
                        }
                        // This break ends only the default section. No code follows the outer
                        // switch, so both the cut rows and the default path simply return.
                        break;
                }

        }
    }
}
