/*
 * Turns three kinds of macro shape into contours by calling un_entraxe once per point. Each call
 * passes a level, a contour slot, X, Y, a radius and two angles; calls with radius 0 and angles 0
 * mark plain points, and the others carry an arc. Each method reads the shared fields macro, y,
 * sgn, niv, dim, categ and edge. Most calls use num_entr as the contour slot, and each method adds
 * one to num_entr after its points so the next shape starts a new contour. DrawGroup3SubType24
 * also overwrites sgn and y, so anything that runs after it sees those new values.
 */
using devDept.Geometry;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using System;

///-----------------------------------/ 
namespace ValvoNia.Cad.Cam.VMacroC
///-----------------------------------/ 
{
  partial class CMacro
  {
    /// <summary>
    /// Draws a regular hexagon as one closed contour at level niv. The hexagon's centre has offset
    /// (macro.a, dim - macro.b), and macro.c is the distance across its flats. The corners are
    /// visited one by one, and each is either rounded with radius macro.r or left sharp when
    /// macro.r is 0.
    /// </summary>
    internal void DrawGroup3SubType21(CCam Cam)
    {
      double angle1, angle2;

      CMacroVar.ARCDATA arc;

      // Every Y below is y plus sgn times a local offset, so the sign of sgn decides which side of
      // y the hexagon falls on.
      double piecenterx = y, piecentery = sgn;

      // HautStoc is always 0 here. It offsets every Y; the points go to the macro's level.
      double HautStoc = 0;
      //********* création des lignes pour calcul des tangentes
      ang = macro.alpha;

      //-----------------------
      double cote = macro.c / 2 / Math.Cos(30 * Math.PI / 180);

      // (a1, b1) is the corner at angle ang. The pairs built from a2, b2, xchanf and ychanf are
      // the other corners, 60° apart. For ang = 0 and c = 20: a1 = 11.547, b1 = 0, xchanf = 5.774,
      // a2 = 0, b2 = 10. So the corner xchanf + a2, ychanf - b2 is (5.774, -10), which also lies
      // 11.547 from the centre.
      a1 = cote * Math.Cos(ang * Math.PI / 180);
      b1 = cote * Math.Sin(ang * Math.PI / 180);

      a2 = macro.c / 2 * Math.Sin(ang * Math.PI / 180);
      b2 = macro.c / 2 * Math.Cos(ang * Math.PI / 180);

      a3 = macro.r * Math.Cos(ang * Math.PI / 180);
      b3 = macro.r * Math.Sin(ang * Math.PI / 180);

      // Half of cote projected on ang. Adding or subtracting the perpendicular half-width (a2, b2)
      // gives the corners at ang ± 60° and ang ± 120°.
      double xchanf = cote / 2 * Math.Cos(ang * Math.PI / 180);
      double ychanf = cote / 2 * Math.Sin(ang * Math.PI / 180);
      CMacroVar.INTERSECTIONLINES lines = new CMacroVar.INTERSECTIONLINES();

      // Corner at ang. line1 runs from the ang + 60° corner to it, and line2 runs from it to the
      // ang - 60° corner. The later blocks move on by -60° each time, and each one reuses the
      // previous line2 as its line1, so the six corners follow one another around the outline.
      if (macro.r != 0)
      {
        lines.line1.point1.X = macro.a + xchanf - a2;
        lines.line1.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf + b2);
        lines.line1.point2.X = macro.a + a1;
        lines.line1.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + b1);                           //*** Droite Maj Bas

        lines.line2.point1.X = macro.a + a1;
        lines.line2.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + b1);
        lines.line2.point2.X = macro.a + xchanf + a2;
        lines.line2.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf - b2);
        lines.radius = macro.r;

        // arc is filled with the two tangent points and the centre of the radius-macro.r fillet
        // between the two lines. Each fillet angle is 360 minus what Angle_2_Points returns for a
        // tangent point taken about the centre. The second tangent point's value is passed first.
        GetArcFromIntersectingLines(Cam, lines, out arc);
        angle2 = 360 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
        angle1 = 360 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);

        // The order of the three calls (tangent point 1, arc centre, tangent point 2) follows the
        // contour around the corner. Swapping them would break the path.
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y, 0, 0, 0);
        un_entraxe((Niveau)niv, num_entr, arc.center.X, arc.center.Y, macro.r, angle2, angle1);
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y, 0, 0, 0);
      }
      else
        un_entraxe((Niveau)niv, num_entr, macro.a + a1, piecenterx + piecentery * (HautStoc + dim - macro.b + b1), 0, 0, 0);

      //*************   FIN Maj Bas         
      if (macro.r != 0)
      {
        // Corner at ang - 60°. When r is 0, its vertex is the one emitted in the else branch.
        lines.line1.point1.X = macro.a + a1;
        lines.line1.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + b1);
        lines.line1.point2.X = macro.a + xchanf + a2;
        lines.line1.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf - b2);                  //*** Droite Maj Droit

        lines.line2.point1.X = macro.a + xchanf + a2;
        lines.line2.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf - b2);
        lines.line2.point2.X = macro.a - xchanf + a2;
        lines.line2.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf - b2);
        lines.radius = macro.r;
        GetArcFromIntersectingLines(Cam, lines, out arc);
        angle2 = 360 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
        angle1 = 360 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);

        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y, 0, 0, 0);
        un_entraxe((Niveau)niv, num_entr, arc.center.X, arc.center.Y, macro.r, angle2, angle1);
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y, 0, 0, 0);
        //*************   FIN Maj Droite  

      }
      else
      {
        un_entraxe((Niveau)niv, num_entr, macro.a + xchanf + a2, piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf - b2), 0, 0, 0);
      }

      // Corner at ang - 120°.
      if (macro.r != 0)
      {
        lines.line1.point1.X = macro.a + xchanf + a2;
        lines.line1.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf - b2);
        lines.line1.point2.X = macro.a - xchanf + a2;
        lines.line1.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf - b2);

        lines.line2.point1.X = macro.a - xchanf + a2;
        lines.line2.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf - b2);
        lines.line2.point2.X = macro.a - a1;
        lines.line2.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - b1);
        lines.radius = macro.r;
        GetArcFromIntersectingLines(Cam, lines, out arc);
        angle2 = 360 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
        angle1 = 360 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);

        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y, 0, 0, 0);
        un_entraxe((Niveau)niv, num_entr, arc.center.X, arc.center.Y, macro.r, angle2, angle1);
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y, 0, 0, 0);
      }
      else
      {
        un_entraxe((Niveau)niv, num_entr, macro.a - xchanf + a2, piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf - b2), 0, 0, 0);
      }

      // Corner at ang - 180°, which is the corner opposite the first one.
      if (macro.r != 0)
      {
        lines.line1.point1.X = macro.a - xchanf + a2;
        lines.line1.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf - b2);
        lines.line1.point2.X = macro.a - a1;
        lines.line1.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - b1);                           //*** Droite Maj Haut

        lines.line2.point1.X = macro.a - a1;
        lines.line2.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - b1);
        lines.line2.point2.X = macro.a - xchanf - a2;
        lines.line2.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf + b2);
        lines.radius = macro.r;
        GetArcFromIntersectingLines(Cam, lines, out arc);
        angle2 = 360 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
        angle1 = 360 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y, 0, 0, 0);
        un_entraxe((Niveau)niv, num_entr, arc.center.X, arc.center.Y, macro.r, angle2, angle1);
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y, 0, 0, 0);
        //*************   FIN Maj Haut                      
      }
      else
      {
        un_entraxe((Niveau)niv, num_entr, macro.a - a1, piecenterx + piecentery * (HautStoc + dim - macro.b - b1), 0, 0, 0);
      }
      // Corner at ang - 240°.
      if (macro.r != 0)
      {
        lines.line1.point1.X = macro.a - a1;
        lines.line1.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - b1);
        lines.line1.point2.X = macro.a - xchanf - a2;
        lines.line1.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf + b2);                 //*** Droite Haut Gauche

        lines.line2.point1.X = macro.a - xchanf - a2;
        lines.line2.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf + b2);
        lines.line2.point2.X = macro.a + xchanf - a2;
        lines.line2.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf + b2);
        lines.radius = macro.r;
        GetArcFromIntersectingLines(Cam, lines, out arc);
        angle2 = 360 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
        angle1 = 360 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);

        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y, 0, 0, 0);
        un_entraxe((Niveau)niv, num_entr, arc.center.X, arc.center.Y, macro.r, angle2, angle1);
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y, 0, 0, 0);
        //*************   FIN Maj Haut Gauche                            
      }
      else
      {
        un_entraxe((Niveau)niv, num_entr, macro.a - xchanf - a2, piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf + b2), 0, 0, 0);
      }
      // Corner at ang + 60°, the sixth corner. Its line2 ends back at the first corner, which
      // closes the outline.
      if (macro.r != 0)
      {
        lines.line1.point1.X = macro.a - xchanf - a2;
        lines.line1.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b - ychanf + b2);
        lines.line1.point2.X = macro.a + xchanf - a2;
        lines.line1.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf + b2);                  //*** Droite Bas Gauche

        lines.line2.point1.X = macro.a + xchanf - a2;
        lines.line2.point1.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf + b2);
        lines.line2.point2.X = macro.a + a1;
        lines.line2.point2.Y = piecenterx + piecentery * (HautStoc + dim - macro.b + b1);
        lines.radius = macro.r;
        GetArcFromIntersectingLines(Cam, lines, out arc);
        angle2 = 360 - Angle_2_Points(arc.tangentPoint2.X, arc.tangentPoint2.Y, arc.center.X, arc.center.Y);
        angle1 = 360 - Angle_2_Points(arc.tangentPoint1.X, arc.tangentPoint1.Y, arc.center.X, arc.center.Y);

        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint1.X, arc.tangentPoint1.Y, 0, 0, 0);
        un_entraxe((Niveau)niv, num_entr, arc.center.X, arc.center.Y, macro.r, angle2, angle1);
        un_entraxe((Niveau)niv, num_entr, arc.tangentPoint2.X, arc.tangentPoint2.Y, 0, 0, 0);
      }
      else
      {
        un_entraxe((Niveau)niv, num_entr, macro.a + xchanf - a2, piecenterx + piecentery * (HautStoc + dim - macro.b + ychanf + b2), 0, 0, 0);
      }
      // Only one increment is made, after all six corners, so they all share one contour number.
      num_entr++;
    }

    internal void DrawGroup3SubType22(CCam Cam)
    {
      // Other categories draw nothing and leave num_entr unchanged.
      if (categ == "Circle Faucet")
      {
        double modif = 0;
        // Decides whether the circle sits a quarter of Cam.Shape.H below or above the base line
        // (negative or positive modif), and then sgn scales that offset too.
        if (macro.nom.Equals("PartieLG"))
          modif = -0.25;
        else
          modif = 0.25;

        // The start and end points match the circle's rightmost point, (macro.a + macro.r/π, Y).
        // The radius is macro.r divided by π, so r = 31.416 gives 10.
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.r / Math.PI, sgn * Cam.Shape.H * modif, 0, 0, 0);

        // Full circle at level AME, swept from 0 to 360.
        un_entraxe(Niveau.AME, num_entr, macro.a, sgn * Cam.Shape.H * modif, macro.r / Math.PI, 0, 360);

        un_entraxe(Niveau.AME, num_entr, macro.a + macro.r / Math.PI, sgn * Cam.Shape.H * modif, 0, 0, 0);
        num_entr++;
      }
    }

    internal void DrawGroup3SubType23(CCam Cam)
    {
      if (categ == "Slider")
      {
        // A slider at the roughing level draws on y. Any other level draws at level AME, shifted
        // by sgn times the shape height.
        if (niv == (int)Niveau.EBAUCHE)
        {
          // The contour slot here gets 1 when edge is below 2 and 0 otherwise; num_entr is not
          // passed but is still incremented. The half circle runs from macro.a - r to macro.a + r,
          // with angles 180 to 0.
          un_entraxe(Niveau.EBAUCHE, (edge) < 2 ? 1 : 0, macro.a - macro.r, y + 0, 0, 0, 0);
          un_entraxe(Niveau.EBAUCHE, (edge) < 2 ? 1 : 0, macro.a, y + 0, macro.r, 180, 0);
          un_entraxe(Niveau.EBAUCHE, (edge) < 2 ? 1 : 0, macro.a + macro.r, y + 0, 0, 0, 0);
          num_entr++;
        }
        else
        {
          // This slot gets 1 only when edge is above 2, so edge = 2 gives 0 here and also in the
          // other branch. The arc angles are 0 to 180, the reverse of the roughing case.
          un_entraxe(Niveau.AME, ((int)edge) > 2 ? 1 : 0, macro.a - macro.r, y + sgn * Cam.Shape.H, 0, 0, 0);
          un_entraxe(Niveau.AME, ((int)edge) > 2 ? 1 : 0, macro.a, y + sgn * Cam.Shape.H, macro.r, 0, 180);
          un_entraxe(Niveau.AME, ((int)edge) > 2 ? 1 : 0, macro.a + macro.r, y + sgn * Cam.Shape.H, 0, 0, 0);
          num_entr++;
        }
      }
      else
      {
        // Any category other than Slider draws the same half circle at level FINITION on y, with
        // angles 0 to 180.
        un_entraxe(Niveau.FINITION, (edge) < 2 ? 1 : 0, macro.a - macro.r, y + 0, 0, 0, 0);
        un_entraxe(Niveau.FINITION, (edge) < 2 ? 1 : 0, macro.a, y + 0, macro.r, 0, 180);
        un_entraxe(Niveau.FINITION, (edge) < 2 ? 1 : 0, macro.a + macro.r, y + 0, 0, 0, 0);
        num_entr++;
      }
    }

    internal void DrawGroup3SubType24(CCam Cam)
    {
      if (categ == "Solid Fillet")
      {
        // This flips the shared field sgn, so it stays flipped after the method returns, and every
        // call flips it again.
        sgn *= -1;
        double distc = 0, xint = 0, yint = 0, xtang = 0, ytang = 0, xtang2 = 0, ytang2 = 0, faDC = 0, faTC = 0;

        // The shared y is reset to 0, so later methods that read y also start from 0.
        y = 0;
        // distc is chosen so that the points (a + distc, b ± r) lie exactly macro.d from (a, b).
        // For example, d = 5 and r = 3 give distc = 4. If d is smaller than r, Math.Sqrt returns
        // NaN.
        distc = Math.Sqrt(Math.Pow(macro.d, 2) - Math.Pow(macro.r, 2));

        // A half circle of radius r centred at (a + c, b), from angle 270 to 90, joining the
        // points r below and r above that centre.
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.c, y + sgn * (macro.b - macro.r), 0, 0, 0);
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.c, y + sgn * macro.b, macro.r, 270, 90);
        un_entraxe(Niveau.AME, num_entr, macro.a + macro.c, y + sgn * (macro.b + macro.r), 0, 0, 0);

        xtang = macro.a + distc;
        ytang = y + sgn * (macro.b + macro.r);

        xint = macro.a;
        yint = y + sgn * macro.b;

        xtang2 = macro.a + distc;
        ytang2 = y + sgn * (macro.b - macro.r);

        // Unlike DrawGroup3SubType21, the angles from Angle_2_Points are used as they are, not
        // subtracted from 360. Both tangent points are measured about (a, b).
        faDC = Angle_2_Points(xtang, ytang, xint, yint);
        faTC = Angle_2_Points(xtang2, ytang2, xint, yint);

        un_entraxe(Niveau.AME, num_entr, xtang, ytang, 0, 0, 0);
        // The large arc has radius macro.d and centre (macro.a, b), and runs between the two
        // tangent points.
        un_entraxe(Niveau.AME, num_entr, xint, yint, macro.d, faDC, faTC);
        un_entraxe(Niveau.AME, num_entr, xtang2, ytang2, 0, 0, 0);
        // The small arc and the large arc share one contour number.
        num_entr++;
      }
    }
  }
}
