/*
 * Geometry helpers for building cutting paths on profile contours. GetTrigo flattens a contour's
 * flange points into one plane, turns it into points with CCam.Polygonise and reads its winding
 * from a signed area sum. GetSignedRadius rotates arc points into the same kind of plane and
 * checks the arc's stored angles against its endpoints. Intersection_Line_Line finds a corner that
 * GetArcFromIntersectingLines rounds with a fillet of a given radius, using Angle_2_Points and
 * distance. un_insert adds points to the insert_deb or insert_fin lists.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam.VMacroC
{
   internal partial class CMacro
    {

       // Permet de savoir dans quel sens tourner en coupant la cloche
       private bool GetTrigo(CCam Cam, List<CamContour> cnt)
       {
           double ret = 0;
           int i;
           // Cette fonction est dérivée de "PolyArea"
           CamContour p;
           List<CamContour> outPoints = new List<CamContour>();
           List<CamContour> cont = new List<CamContour>();

           for (i = 0; i < cnt.Count; i++)
           {
               p = (CamContour)cnt[i].Clone();
               // Décallage sur les Y
               if (p.niv == Niveau.AILE_SUP)
               {
                   double z = p.Y;
                   if (Cam.Shape.Category == Profile_Category.HEA || Cam.Shape.Category == Profile_Category.HEB
                    || Cam.Shape.Category == Profile_Category.TPRL || Cam.Shape.Category == Profile_Category.CUST)
                   {
                       p.Y = (p.Z + Cam.Shape.B / 2) * -1;
                   }
                   else
                   {
                       p.Y = (p.Z + Cam.Shape.B) * -1;
                   }
                   p.Z = z;

               }
               else
               {
                   if (p.niv == Niveau.AILE_INF)
                   {
                       double z = p.Y;
                       if (Cam.Shape.Category == Profile_Category.HEA || Cam.Shape.Category == Profile_Category.HEB
                        || Cam.Shape.Category == Profile_Category.TPRL || Cam.Shape.Category == Profile_Category.CUST)
                       {
                           p.Y = (p.Z - Cam.Shape.B / 2);
                       }
                       else
                       {
                           p.Y = (p.Z);
                       }
                       p.Z = z;
                   }
                   else
                   {
                       if (p.niv == Niveau.AME_ARRIERE)
                       {
                           p.Y = p.Y * -1;
                       }
                   }
               }
               cont.Add(p);
           }

           outPoints = CCam.Polygonise(ref cont, 1);

           // Trapezoid sum over consecutive points, equal to twice the signed area with the sign
           // flipped. For the square (0,0),(1,0),(1,1),(0,1) the terms are 0, -2 and 0, so a
           // counterclockwise path gives a negative sum and false, and a clockwise path gives
           // true. No term joins the last point back to the first.
           for (i = 1; i < outPoints.Count; i++)
           {
               ret = ret + (outPoints[i - 1].X + outPoints[i].X) * ((outPoints[i - 1].Y) - outPoints[i].Y);
           }
           outPoints.Clear();
           cont.Clear();
           return (ret > 0);
       }

       // Signe le rayon des cercles pour faire des GO1/GO2
       private double GetSignedRadius(CamContour pDeb, CamContour pCenter, CamContour pEnd)
       {
           double ret = 1;
           int sens = 1;
           if (pCenter.niv == Niveau.AILE_SUP || pCenter.niv == Niveau.AME_ARRIERE)
           {
               sens = -1;
           }
           CamContour testc, teste; // Pour tester si l'arc part de pDeb et finit en pEnd
           if (pCenter.niv == Niveau.AILE_SUP || pCenter.niv == Niveau.AILE_INF)
           {
               double z = pCenter.Z;
               pCenter.Z = pCenter.Y;
               pCenter.Y = z * sens;
               z = pDeb.Z;
               pDeb.Z = pDeb.Y;
               pDeb.Y = z * sens;
               z = pEnd.Z;
               pEnd.Z = pEnd.Y;
               pEnd.Y = z * sens;

           } //juste une permutation
           else
           {
               pCenter.Y = pCenter.Y * sens;
               pDeb.Y = pDeb.Y * sens;
               pEnd.Y = pEnd.Y * sens;
           }



           testc = new CamContour
           {
               X = pCenter.X + pCenter.Radius * Math.Cos((pCenter.StartAngle * Math.PI) / 180),
               Y = pCenter.Y + pCenter.Radius * Math.Sin((pCenter.StartAngle * Math.PI) / 180)
           };
           teste = new CamContour
           {
               X = pCenter.X + pCenter.Radius * Math.Cos((pCenter.EndAngle * Math.PI) / 180),
               Y = pCenter.Y + pCenter.Radius * Math.Sin((pCenter.EndAngle * Math.PI) / 180)
           };
           if (Math.Abs(testc.X - pDeb.X) < 0.1 && Math.Abs(testc.Y - pDeb.Y) < 0.1
              && Math.Abs(teste.X - pEnd.X) < 0.1 && Math.Abs(teste.Y - pEnd.Y) < 0.1)
           {
               ret = 1;
           }
           else
           {
               ret = -1;
           }
           return ret;
       }

       // Retourne vrai si le point est sur le segment ou proche d'une extrémité
       private bool TestSegment(double x1, double y1, double x2, double y2, double x, double y)
       {
           Vector2D P = new Vector2D { X = x2 - x1, Y = y2 - y1 };
           Vector2D A;
           Vector2D B;
           bool match=false;
           double PdotP;
           // Segment de longueur nulle
           if (Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2)) < 0.01 )
           {
               return false;
           }
           // Point trop proche d'une extrémité
           double distA = Math.Sqrt(Math.Pow(x1 - x, 2) + Math.Pow(y1 - y, 2));
           double distB = Math.Sqrt(Math.Pow(x2 - x, 2) + Math.Pow(y2 - y, 2));
           if (distA <= VMacro.leadcut_pre || distB <= VMacro.leadcut_pre)
           {
               return true;
           }
           else
           {
               // Le point est il aligné avec le segment ?
               if (!Vector2D.AreCoincident(P, A = new Vector2D { X = x - x1, Y = y - y1 }, 0.0001) &&
                  !Vector2D.AreCoincident(P, B = new Vector2D { X = x - x2, Y = y - y2 }, 0.0001)
                  )
               {
                   return match;
               }
               // The projection of the point onto the segment lies between its ends when 0 <= P·A
               // <= |P|². On (0,0)-(10,0), point (5,0) gives 50 against 100 and so true. Point
               // (12,0) gives 120 and so false, provided leadcut_pre is below 2.
               double dot = Vector2D.Dot(P, A);
               if (dot >= 0)
               {
                   PdotP = Vector2D.Dot(P, P);
                   if (dot <= PdotP)
                   {
                       return true;
                   }
               }

           }

           return false;
       }

       // Classe générale qui permet de gérer les usinages avec parceurs et les usinages TUBES/COQ
       private void un_insert(Niveau niveau, bool deb, double x, double y, double r = 0, double d = 0, double f = 0,
           ContourChamfer usi = ContourChamfer.None, double v0 = 0, double v1 = 0, double v2 = 0, double v3 = 0)
       {
           if (deb)
           {
               if (niveau == Niveau.AILE_INF) { y = y * -1; }
               insert_deb.Add(new CamContour(niveau, x, y, 0, r, d, f, false, usi, v0, v1, v2, v3));

           }
           else
           {
               if (niveau == Niveau.AILE_INF) { y = y * -1; }
               insert_fin.Add(new CamContour(niveau, x, y, 0, r, d, f, false, usi, v0, v1, v2, v3));
           }
       }
       // Renvoie l'angle formés par deux points
       private double Angle_2_Points(double x0, double y0, double x1, double y1)
       {
           double ret;
           if (x0 == x1)
           {
               if (y1 < y0)
               {
                   ret = 90;
               }
               else
               {
                   ret = 270;
               }
           }
           else
           {
               ret = (CCam.modulo360((Math.Atan2(y0 - y1, x0 - x1) * 180) / Math.PI));
           }
           return ret;
       }


       //******************************************************************
       //Intersections_LineLine (Ligne0, Ligne1 As Line)
       //******************************************************************
       //Vérifie si 2 segments de ligne coincident

       private bool Intersection_Line_Line(ref double x, ref double y,
           double x0, double y0, double x1, double y1, double x2, double y2, double x3, double y3,
           bool limite = false)
       {
           // Each line is kept as slope m and intercept b. A vertical line stores float.MaxValue
           // as its slope and its x value in b. The first line counts as vertical within 1e-7, but
           // the second only on exact equality of X.
           double m0, m1, b0, b1;
           //Vérifie si (x0, y0) coincide avec (x1, y1)
           if (Math.Abs(x0 - x1) < (0.0000001))
           {
               m0 = float.MaxValue;
               b0 = x0;  // VB design limit
           }
           else
           {
               m0 = (y0 - y1) / (x0 - x1);
               b0 = (x0 * y1 - x1 * y0) / (x0 - x1);
           }
           //Vérifie si (x2, y2) coincide avec (x3, y3)
           if (x2 == x3)
           {
               m1 = float.MaxValue;
               b1 = x2;  // VB design limit
           }
           else
           {
               m1 = (y2 - y3) / (x2 - x3);
               b1 = (x2 * y3 - x3 * y2) / (x2 - x3);
           }
           //Vérifie si les segments sont parallèles
           if (Math.Abs(m0 - m1) > (0.0000001))
           {
               //Vérifie si la ligne0 est verticale
               if (m0 == float.MaxValue)
               {
                   x = b0;
                   y = m1 * x + b1;
               }
               //Vérifie si la ligne1 est verticale
               if (m1 == float.MaxValue)
               {
                   x = b1;
                   y = m0 * x + b0;
               }
               //Vérifie si les lignes sont obliques
               if ((m0 != float.MaxValue) && (m1 != float.MaxValue))
               {
                   // For example, (0,0)-(2,2) and (0,2)-(2,0) give m0=1, b0=0, m1=-1 and b1=2, so
                   // x=(2-0)/2=1 and y=(2-0)/2=1.
                   x = (b1 - b0) / (m0 - m1);
                   y = (m0 * b1 - b0 * m1) / (m0 - m1);
               }
           }
           else
           {
               return false;
           }

           // Le point soit il soit dans le segment donné sinon la rallonge sera fausse a l'intersection (Sauf si
           // limite=false pour qu'il soit dans le point donné
           if (limite)
           {
               // A positive dot product of the vectors from the intersection to a segment's two
               // ends means both ends lie on one side of it, so the point is outside that segment.
               // In the example above it is -2, so the point is accepted.
               if ((x0 - x) * (x1 - x) + (y0 - y) * (y1 - y) > 0.0000000001
                   ||
                    (x2 - x) * (x3 - x) + (y2 - y) * (y3 - y) > 0.0000000001)
               {
                   return false;
               }
           }

           return true;
       }

       // Cette fonction a été créée pour remplacer GetArcFromIntersectingLines(), permettant mtn d'utiliser des coordonnées différentes que celles des entités extrudées

       private int GetArcFromIntersectingLines(CCam Cam, CMacroVar.INTERSECTIONLINES inStruct, out CMacroVar.ARCDATA outStruct)
       {
           double x1, x2, y1, y2, x3, x4, y3, y4;
           double X0, Y0;
           bool switched = false;
           bool inverted;
           double deltaAngle;

           outStruct = new CMacroVar.ARCDATA();

           x1 = inStruct.line1.point1.X; x2 = inStruct.line1.point2.X;
           y1 = inStruct.line1.point1.Y; y2 = inStruct.line1.point2.Y;
           x3 = inStruct.line2.point1.X; x4 = inStruct.line2.point2.X;
           y3 = inStruct.line2.point1.Y; y4 = inStruct.line2.point2.Y;
           X0 = Y0 = 0;
           // Parallel lines have no corner, and a non-zero code is returned. The corner may lie
           // outside either segment, and the arc is still computed from it.
           if (!Intersection_Line_Line(ref X0, ref Y0, x1, y1, x2, y2, x3, y3, x4, y4, false))
           {
               return -1;
           }


           // tangent points 1 and 2
           if (distance(x1, y1, X0, Y0) < distance(x2, y2, X0, Y0))
           { switched = true; }

           inverted = (distance(x3, y3, X0, Y0) < distance(x4, y4, X0, Y0));

           if (switched)
           {
               ad = Angle_2_Points(x2, y2, X0, Y0);
           }
           else
           {
               ad = Angle_2_Points(x1, y1, X0, Y0);
           }

           if (inverted)
           {
               aa = Angle_2_Points(x4, y4, X0, Y0);
           }
           else
           {
               aa = Angle_2_Points(x3, y3, X0, Y0);
           }
           ad = CCam.modulo360(ad);
           aa = CCam.modulo360(aa);
           // Folds the turn between the two directions into [-180,180] so that the bisector
           // aa+deltaAngle/2 points into the corner's inner angle.
           deltaAngle = ad - aa;
           if (Math.Abs(deltaAngle) > 180.0)
           {
               if (deltaAngle < 0.0)
               {
                   deltaAngle += 360.0;
               }
               else
               {
                   deltaAngle -= 360.0;
               }
           }
           double radius = inStruct.radius;
           // hypotenuse is |r/tan(Δ/2)|, the distance from the corner to each tangent point. The
           // center lies on the bisector at sqrt(r²+h²). For example, r=5 with ad=0 and aa=90
           // gives Δ=-90 and h=5. The center is then (5,5) from the corner, with tangent points
           // (5,0) and (0,5).
           double hypotenuse = Math.Sqrt(radius * radius / Math.Pow(Math.Tan(deltaAngle / 2.0 * Math.PI / 180.0), 2));
           outStruct.center.X = X0 + Math.Cos(((aa + deltaAngle / 2.0)) * Math.PI / 180.0)
               * Math.Sqrt(inStruct.radius * inStruct.radius + hypotenuse * hypotenuse);
           outStruct.center.Y = Y0 + Math.Sin(((aa + deltaAngle / 2.0)) * Math.PI / 180.0)
               * Math.Sqrt(inStruct.radius * inStruct.radius + hypotenuse * hypotenuse);
           outStruct.tangentPoint1.X = X0 + Math.Cos((ad) * Math.PI / 180.0) * hypotenuse;
           outStruct.tangentPoint1.Y = Y0 + Math.Sin((ad) * Math.PI / 180.0) * hypotenuse;
           outStruct.tangentPoint2.X = X0 + Math.Cos((aa) * Math.PI / 180.0) * hypotenuse;
           outStruct.tangentPoint2.Y = Y0 + Math.Sin((aa) * Math.PI / 180.0) * hypotenuse;
           outStruct.startingAngle = ad;
           outStruct.endingAngle = aa;
           return 0;

       }
       /// <summary>
       /// Builds two lines that share the middle point, (x1,y1)-(x2,y2) and (x2,y2)-(x3,y3), so the
       /// corner is always (x2,y2). It passes null for Cam.
       /// </summary>
       private int GetArcFromIntersectingLines(double x1, double y1, double x2, double y2, double x3, double y3,
           double radius, out CMacroVar.ARCDATA outStruct)
       {
           outStruct = new CMacroVar.ARCDATA();
           CMacroVar.INTERSECTIONLINES A = new CMacroVar.INTERSECTIONLINES(x1, y1, x2, y2, x2, y2, x3, y3, radius);
           return GetArcFromIntersectingLines(null, A, out outStruct);
       }
       //
       // CALC_DISTANCE
       //


       internal double distance(double x0, double y0, double x1, double y1)
       {
           double x = x0 - x1;
           double y = y0 - y1;
           return (Math.Sqrt(x * x + y * y));
       }

       internal void SPSwapVar(ref int v1, ref int v2) {int v;v=v1;v1=v2;v2=v;}
       internal void SPSwapVar(ref double v1, ref double v2) {double v;v=v1;v1=v2;v2=v;}

   }






}
