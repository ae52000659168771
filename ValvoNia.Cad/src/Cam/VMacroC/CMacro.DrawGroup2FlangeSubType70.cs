/*
 * Builds four contour variants as ordered point lists and passes each point to un_point. Each
 * point carries a level, an edge, coordinates, an optional arc radius with start and end angles
 * (ad, aa), and optional chamfer data. The methods share instance state set outside them: the
 * macro parameters, niv, edge (0 to 3), the origin y and the sign sgn that flips vertical offsets,
 * and they overwrite ad and aa for each arc they emit. Points go out in drawing order, so an arc
 * entry sits between the two straight points it joins. Both web methods also set the bInteraction
 * flag for the current edge and add points on level 1 for edges 0 and 1, or level 2 for edges 2
 * and 3.
 */
using SX;
using System;

using ValvoNia.Cad;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;


namespace ValvoNia.Cad.Cam.VMacroC
{
  internal partial class CMacro
  {
    internal void DrawGroup2FlangeSubType70(CCam Cam)
    {
      // Angles are in degrees. a1 and b1 are the horizontal and vertical legs of radius r at angle
      // alpha, and a2 is the horizontal run of a line inclined by alpha over the height dim - b.
      // b3 works out to r(1 - sin alpha), so b1 + b3 equals r. With alpha 0: a1 = r, a2 = 0, b1 =
      // 0, b3 = r and a3 = 0.
      a1 = macro.r * Math.Cos(macro.alpha * Math.PI / 180d);
      a2 = (dim - macro.b) * Math.Tan(macro.alpha * Math.PI / 180d);
      b1 = macro.r * Math.Sin(macro.alpha * Math.PI / 180d);
      b2 = dim - macro.b - macro.r;
      a3 = (b1 + b2) * Math.Tan(macro.alpha * Math.PI / 180d);
      b3 = dim - macro.b - b1 - b2;

      // The inclined side starts at x = a + a2 on the origin line; later points step back from
      // here by a3 and a1.
      un_point((Niveau)niv, edge, macro.a + a2, y, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.a + a2 - a3, -sgn * (macro.b + b3), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      // a1 is zero when r is zero, and the check also keeps b1 / a1 from dividing by zero.
      if (a1 != 0d)
      {
        // For r > 0 and alpha within ±90, atan(b1 / a1) returns alpha, so the arc covers alpha
        // degrees from a quadrant axis. For example, alpha 30 on edge 0 gives 270 to 330. An edge
        // outside 0 to 3 leaves ad and aa as they were.
        switch (edge)
        {
          case 0: ad = 270d; aa = 360d - Math.Atan(b1 / a1) * 180d / Math.PI; break;

          case 1: ad = Math.Atan(b1 / a1) * 180d / Math.PI + 180d; aa = 270d; break;

          case 2: ad = 90d; aa = 180d - Math.Atan(b1 / a1) * 180d / Math.PI; break;

          case 3: ad = Math.Atan(b1 / a1) * 180d / Math.PI; aa = 90d; break;
        }

        // Because b1 + b3 equals r, this arc entry lies r beyond the b offset, just as the r
        // fillet in DrawGroup2FlangeSubType73 does.
        un_point((Niveau)niv, edge, macro.a + a2 - a3 - a1, -sgn * (macro.b + b1 + b3), macro.r, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      // Back on the b offset, either where the arc ends or, with no arc, directly below the
      // inclined line.
      un_point((Niveau)niv, edge, macro.a + a2 - a3 - a1, -sgn * macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.a - macro.d, -sgn * macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.a - macro.d, -sgn * (macro.c + macro.s), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      // The s fillet is a fixed quarter arc whose quadrant depends on the edge, and it is emitted
      // only for a positive s.
      if (macro.s > 0d)
      {
        switch (edge)
        {
          case 0: ad = 270d; aa = 360d; break;

          case 1: ad = 180d; aa = 270d; break;

          case 2: ad = 90d; aa = 180d; break;

          case 3: ad = 0d; aa = 90d; break;
        }

        un_point((Niveau)niv, edge, macro.a - macro.d - macro.s, -sgn * (macro.c + macro.s), macro.s, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      un_point((Niveau)niv, edge, macro.a - macro.d - macro.s, -sgn * macro.c, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      // The contour ends at x = 0 on the c offset.
      un_point((Niveau)niv, edge, 0d, -sgn * macro.c, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
    }

    internal void DrawGroup2FlangeSubType73(CCam Cam)
    {
      // Starts at (a, y). The two following segments are offset from y by half of Cam.Shape.B less
      // b, and a fillet of radius r is inserted only when r is positive.
      un_point((Niveau)niv, edge, macro.a, y, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      if (macro.r > 0d)
      {
        switch (edge)
        {
          case 0: ad = 270d; aa = 360d; break;

          case 1: ad = 180d; aa = 270d; break;

          case 2: ad = 90d; aa = 180d; break;

          case 3: ad = 0d; aa = 90d; break;
        }

        // For example, with B = 200, b = 30 and r = 10, the straight leg ends 60 from y and the r
        // arc brings it to 70 at x = a - r.
        un_point((Niveau)niv, edge, macro.a, y + sgn * (Cam.Shape.B / 2d - macro.b - macro.r), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

        un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * (Cam.Shape.B / 2d - macro.b - macro.r), macro.r, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      un_point((Niveau)niv, edge, macro.a - macro.r, y + sgn * (Cam.Shape.B / 2d - macro.b), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      // With s positive, a reversed quarter arc of radius s is centred at x = s. On edge 2 it runs
      // 270 to 0, crossing zero.
      if (macro.s > 0d)
      {
        switch (edge)
        {
          case 0: ad = 90d; aa = 180d; break;

          case 1: ad = 0d; aa = 90d; break;

          case 2: ad = 270d; aa = 0d; break;

          case 3: ad = 180d; aa = 270d; break;
        }

        un_point((Niveau)niv, edge, macro.s, y + sgn * (Cam.Shape.B / 2d - macro.b), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

        un_point((Niveau)niv, edge, macro.s, y + sgn * (Cam.Shape.B / 2d - macro.b + macro.s), macro.s, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      // The contour ends on x = 0 at s beyond the B/2 - b offset. With s = 0 this is the same
      // offset without an arc.
      un_point((Niveau)niv, edge, 0d, y + sgn * (Cam.Shape.B / 2d - macro.b + macro.s), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
    }

    internal void DrawGroup2WebSubType60(CCam Cam)
    {
      double dxAlpha, dxBeta;
      int cb;
      // straight is the part of thickness E left after the h and i zones. For example, E = 20, h =
      // 5, i = 5 and alpha 45 give straight = 10 and dxAlpha = 10.
      double straight = Cam.Shape.E - (macro.h + macro.i);

      dxAlpha = straight * Math.Tan(macro.alpha * Math.PI / 180d);

      // The inclined alpha face starts dxAlpha out from a and meets x = a after the straight
      // depth.
      un_point((Niveau)niv, edge, macro.a + dxAlpha, y, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.a, y + sgn * straight, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.a, y + sgn * (straight + macro.h), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      // dxBeta is the horizontal run of the beta bevel over depth i, ending on the full thickness
      // E.
      dxBeta = macro.i * Math.Tan(macro.beta * Math.PI / 180d);

      un_point((Niveau)niv, edge, macro.a + dxBeta, y + sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.a, y + sgn * Cam.Shape.E, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.a, y + sgn * macro.b, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.c, y + sgn * macro.d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, macro.e, y + sgn * macro.f, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, 0d, y + sgn * (macro.f + macro.g), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      // Sets the interaction flag for the current edge, so the edge is marked once this contour
      // has been emitted.
      switch (edge)
      {
        case 0: bInteraction0 = true; break;

        case 1: bInteraction1 = true; break;

        case 2: bInteraction2 = true; break;

        case 3: bInteraction3 = true; break;
      }

      // cb is the chamfer code passed to un_point as a ContourChamfer together with alpha, beta, h
      // and i.
      cb = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, macro.i, macro.h, Cam.Shape.E);
      // Edges 0 and 1 put the chamfer on this first point on the -B/2 side. Edges 2 and 3 put it
      // on the last point, which is on the mirrored edge. Each point is shifted by dxAlpha like
      // the contour start.
      if (edge < 2)
      {
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.l + dxAlpha, -Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)cb, macro.alpha, macro.beta, macro.h, macro.i);
      }

      else
      {
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.l + dxAlpha, -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      // The intermediate point m above -B/2 is added only when both k and m are positive.
      if (macro.m > 0d && macro.k > 0d)
      {
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.k + dxAlpha, -Cam.Shape.B / 2d + macro.m, 0d, 0d, 0d, (ContourChamfer)cb, macro.alpha, macro.beta, macro.h, macro.i);
      }

      if (edge > 1)
      {
        // 3 - edge pairs the edges 0 with 3 and 1 with 2, so the closing point at +B/2 is recorded
        // on the opposite edge.
        un_point((Niveau)(edge < 2 ? 1 : 2), 3 - edge, macro.j + dxAlpha, Cam.Shape.B / 2d, 0d, 0d, 0d, (ContourChamfer)cb, macro.alpha, macro.beta, macro.h, macro.i);
        return;
      }

      un_point((Niveau)(edge < 2 ? 1 : 2), 3 - edge, macro.j + dxAlpha, Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
    }

    internal void DrawGroup2WebSubType61(CCam Cam)
    {
      double xCross = 0d,
        yCross = 0d,
        x1,
        y1,
        x2,
        y2,
        x3,
        y3,
        x4,
        y4;
      bool firstCloser,
        thirdCloser;
      double sweep,
        tangentLength,
        swap,
        slope,
        halfAngle,
        tangentOffset,
        offsetX,
        offsetY;
      double xStart,
        yStart,
        xEnd,
        yEnd,
        xCenter,
        yCenter;
      int chamferType;
      double chamferAngle,
        startAngle,
        endAngle;

      if (Cam == null)
        return;

      // The first line runs from (a, 0) to (b, c), and the second from (b, c) to (0, d). The
      // fillet of radius r goes where the two lines cross.
      x1 = macro.a;
      y1 = 0d;
      x2 = macro.b;
      y2 = macro.c;
      x3 = macro.b;
      y3 = macro.c;
      x4 = 0d;
      y4 = macro.d;

      Intersection_Line_Line(ref xCross, ref yCross, x1, y1, x2, y2, x3, y3, x4, y4, true);

      // For each line, the endpoint farther from the crossing gives the direction that ad and aa
      // use below as outward bearings from the crossing.
      firstCloser = distance(x1, y1, xCross, yCross) < distance(x2, y2, xCross, yCross);
      thirdCloser = distance(x3, y3, xCross, yCross) < distance(x4, y4, xCross, yCross);

      if (firstCloser)
        ad = Angle_2_Points(x2, y2, xCross, yCross);
      else
        ad = Angle_2_Points(x1, y1, xCross, yCross);

      if (thirdCloser)
        aa = Angle_2_Points(x4, y4, xCross, yCross);
      else
        aa = Angle_2_Points(x3, y3, xCross, yCross);

      ad = CCam.modulo360(ad);
      aa = CCam.modulo360(aa);
      // sweep is brought into the range -180 to 180, so ad 350 and aa 10 give -20 rather than 340.
      sweep = ad - aa;
      if (Math.Abs(sweep) > 180d)
      {
        if (sweep < 0d)
          sweep += 360d;
        else
          sweep -= 360d;
      }

      tangentLength = macro.r;
      // Squaring and taking the root makes the tangent distance r / |tan(sweep / 2)|. With r = 10
      // and sweep 90 the tangent points lie 10 from the crossing, and the centre lies √200 ≈ 14.14
      // out along the bisector.
      tangentLength = Math.Sqrt(tangentLength * tangentLength / Math.Pow(Math.Tan(sweep / 2d * Math.PI / 180d), 2d));

      xStart = xCross + Math.Cos(ad * Math.PI / 180d) * tangentLength;
      yStart = yCross + Math.Sin(ad * Math.PI / 180d) * tangentLength;
      xEnd = xCross + Math.Cos(aa * Math.PI / 180d) * tangentLength;
      yEnd = yCross + Math.Sin(aa * Math.PI / 180d) * tangentLength;
      xCenter = xCross + Math.Cos((aa + sweep / 2d) * Math.PI / 180d) * Math.Sqrt(macro.r * macro.r + tangentLength * tangentLength);
      yCenter = yCross + Math.Sin((aa + sweep / 2d) * Math.PI / 180d) * Math.Sqrt(macro.r * macro.r + tangentLength * tangentLength);

      // The arc angles are taken around the centre and ordered by the sign of sweep, so the start
      // angle comes before the end angle.
      if (sweep > 0d)
      {
        ad = Angle_2_Points(xStart, yStart, xCenter, yCenter);
        aa = Angle_2_Points(xEnd, yEnd, xCenter, yCenter);
      }
      else
      {
        ad = Angle_2_Points(xEnd, yEnd, xCenter, yCenter);
        aa = Angle_2_Points(xStart, yStart, xCenter, yCenter);
      }

      // Edge 3 keeps the angles. Edge 1 rotates them by 180, and edges 0 and 2 mirror them (360 -
      // x, 180 - x). The swap is needed because mirroring reverses direction, and it keeps start
      // before end.
      switch (edge)
      {
        case 0:
          swap = aa;
          aa = 360d - ad;
          ad = 360d - swap;
          break;

        case 1:
          aa -= 180d;
          ad -= 180d;
          break;

        case 2:
          swap = ad;
          ad = 180d - aa;
          aa = 180d - swap;
          break;

        case 3:
          break;
      }

      un_point((Niveau)niv, edge, macro.a, y, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, xStart, y + sgn * yStart, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, xCenter, y + sgn * yCenter, macro.r, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, xEnd, y + sgn * yEnd, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      slope = 0d;
      // slope is the inclination of the line from (b, c) to (0, d). When b is zero it stays 0,
      // which avoids dividing by zero.
      if (macro.b != 0d)
        slope = Math.Atan((macro.d - macro.c) / macro.b);

      // This fillet of radius s joins that line to x = 0. With slope 0 and s = 5, tangentOffset is
      // 5, so the points are (5, d), then the centre (5, d + 5), then (0, d + 5). xCenter works
      // out to s.
      halfAngle = (Math.PI / 2d - slope) / 2d;
      tangentOffset = macro.s * Math.Tan(halfAngle);
      offsetX = tangentOffset * Math.Cos(slope);
      offsetY = tangentOffset * Math.Sin(slope);

      un_point((Niveau)niv, edge, offsetX, y + sgn * (macro.d - offsetY), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      yCenter = macro.d + tangentOffset;
      xCenter = tangentOffset / Math.Tan(halfAngle);

      switch (edge)
      {
        case 0: ad = 90d + slope * 180d / Math.PI; aa = 180d; break;

        case 1: ad = 0d; aa = 90d - slope * 180d / Math.PI; break;

        case 2: ad = 270d + slope * 180d / Math.PI; aa = 0d; break;

        case 3: ad = 180d; aa = 270d - slope * 180d / Math.PI; break;
      }

      un_point((Niveau)niv, edge, xCenter, y + sgn * yCenter, macro.s, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);

      un_point((Niveau)niv, edge, 0d, y + sgn * (macro.d + tangentOffset), 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      switch (edge)
      {
        case 0: bInteraction0 = true; break;

        case 1: bInteraction1 = true; break;

        case 2: bInteraction2 = true; break;

        case 3: bInteraction3 = true; break;
      }

      chamferType = 0;
      chamferAngle = 0d;
      // A chamfer is set up only when a and b differ by more than 0.1. g is written back as 0.01
      // when it was zero, so the notch block further down then runs with a 0.01 step.
      if (Math.Abs(macro.a - macro.b) > 0.1)
      {
        if (macro.g == 0d)
          macro.g = 0.01;

        if (macro.g <= 0.01)
        {
          // The type is 1 when a > b and 2 otherwise, and edges 2 and 3 swap the two. For example,
          // a = 20, b = 10 and c = 10 give atan(1) = 45 degrees.
          chamferType = macro.a > macro.b ? 1 : 2;

          if (macro.a > macro.b)
            chamferAngle = Utility.RadiansToDegrees(Math.Atan((macro.a - macro.b) / macro.c));
          else
            chamferAngle = Utility.RadiansToDegrees(Math.Atan((macro.b - macro.a) / macro.c));

          if (edge > 1)
            chamferType = chamferType == 1 ? 2 : 1;
        }
      }

      // In this category only two points are added, at x = a on -B and 0. The chamfer sits on the
      // current edge for edges 0 and 1, and on the mirrored edge for edges 2 and 3.
      if (categ == jm.fwd(88253))
      {
        if (edge == 0 || edge == 1)
        {
          un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, -Cam.Shape.B, 0d, 0d, 0d, (ContourChamfer)chamferType, chamferAngle, chamferAngle, 0d, 0d);
          un_point((Niveau)(edge < 2 ? 1 : 2), 3 - edge, macro.a, 0d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
          return;
        }

        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, -Cam.Shape.B, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
        un_point((Niveau)(edge < 2 ? 1 : 2), 3 - edge, macro.a, 0d, 0d, 0d, 0d, (ContourChamfer)chamferType, chamferAngle, chamferAngle, 0d, 0d);
        return;
      }

      endAngle = 0d;
      startAngle = 0d;
      // ad/aa are the quadrant angles for the f arc at the -B/2 end, and startAngle/endAngle are
      // those for the f arc at the +B/2 end.
      switch (edge)
      {
        case 0: ad = 90d; aa = 180d; startAngle = 180d; endAngle = 270d; break;

        case 1: ad = 0d; aa = 90d; startAngle = 270d; endAngle = 0d; break;

        case 2: ad = 270d; aa = 0d; startAngle = 0d; endAngle = 90d; break;

        case 3: ad = 180d; aa = 270d; startAngle = 90d; endAngle = 180d; break;
      }

      un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.f, -Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);

      // With f zero, both corner arcs are skipped and the side runs straight along x = a.
      if (macro.f != 0d)
      {
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.f, -Cam.Shape.B / 2d + macro.f, macro.f, ad, aa, ContourChamfer.None, 0d, 0d, 0d, 0d);
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, -Cam.Shape.B / 2d + macro.f, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      // A notch of depth g spans ±A/2, and its inner corner carries the chamfer computed above.
      if (macro.g != 0d)
      {
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, -Cam.Shape.A / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a - macro.g, -Cam.Shape.A / 2d, 0d, 0d, 0d, (ContourChamfer)chamferType, chamferAngle, chamferAngle, 0d, 0d);
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a - macro.g, Cam.Shape.A / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, Cam.Shape.A / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      if (macro.f != 0d)
      {
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a, Cam.Shape.B / 2d - macro.f, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
        un_point((Niveau)(edge < 2 ? 1 : 2), edge, macro.a + macro.f, Cam.Shape.B / 2d - macro.f, macro.f, startAngle, endAngle, ContourChamfer.None, 0d, 0d, 0d, 0d);
      }

      // The side closes at +B/2 on the mirrored edge, f beyond x = a, which matches the start at
      // -B/2.
      un_point((Niveau)(edge < 2 ? 1 : 2), 3 - edge, macro.a + macro.f, Cam.Shape.B / 2d, 0d, 0d, 0d, ContourChamfer.None, 0d, 0d, 0d, 0d);
    }
  }
}
