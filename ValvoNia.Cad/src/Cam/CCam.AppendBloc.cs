using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using ValvoNia.Single;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {
        static void AppendBloc(CamBase bloc, ref string text)
        {
            string line = "";
            bloc.Printf(ref line);
            text += line;
        }
        static void AppendBloc(CamBase bloc, StringBuilder text)
        {
            string line = string.Empty;
            bloc.Printf(ref line);
            text.Append(line);
        }
        static void AppendBlocNiveau(CamBNiv bloc, ref string text)
        {
            int level = default;
            string line = string.Empty;
            if (GlobalVars.Instance.niv != bloc.niv)
            {
                GlobalVars.Instance.niv = bloc.niv;
                level = ((int)GlobalVars.Instance.niv) + 1;
                line = string.Format("(NIVEAU {0})", level);
                text += line;
            }

            bloc.Printf(ref line);
            text += line;
        }
        static void AppendBlocNiveau(CamBNiv bloc, StringBuilder text)
        {
            int level = default;
            string line = string.Empty;
            if (GlobalVars.Instance.niv != bloc.niv)
            {
                GlobalVars.Instance.niv = bloc.niv;
                level = ((int)GlobalVars.Instance.niv) + 1;
                text.Append(string.Format("(NIVEAU {0})", level));
            }

            bloc.Printf(ref line);
            text.Append(line);
        }

        /// <summary>
        /// Polygoniser les arcs
        /// </summary>
        /// <param name="pathList">Entité path</param>
        /// <param name="fleche">Epaisseur max d'une flèche (en mm)</param>
        public static void PolygonisePath(List<CamPath> pathList, double fleche = 0.02)
        {
            if (pathList == null)
            {
                throw new ArgumentNullException("PolygonisePath La liste des Paths est vide");
            }

            CamPath p = null;
            CamPath old = new CamPath();
            // on parcours la liste des Path
            for (int i = 0; i < pathList.Count; i++)
            {
                p = pathList[i];
                // A point closer than 0.1 on both X and Y to the previous one is dropped unless it
                // carries the End marker; i is stepped back so the element that slides into this
                // slot is still visited.
                if (!p.End && Math.Abs(p.X - old.X) < 0.1 && Math.Abs(p.Y - old.Y) < 0.1)
                {
                    pathList.RemoveAt(i);
                    i--;
                }
                // on tombe sur un arc de cercle
                else if (Math.Abs(p.Radius) > 0)
                {
                    double a = 0; // coefficient directeur de la droite
                    double b = 0; // ordonnée à l'origine

                    // The slope stays 0 when the chord is horizontal or vertical. This slope and
                    // the bisector intercept below are not used for the centre, which is found
                    // from the bisector given as two points.
                    if (p.X - old.X != 0 && p.Y - old.Y != 0)
                    {
                        a = (p.Y - old.Y) / (p.X - old.X); // coefficient directeur de la droite
                    }
                    b = p.Y - a * p.X; // ordonnée à l'origine de la droite AB

                    // coefficient directeur de la médiatrice de [AB]
                    a = -1 / a;

                    //on recherche les coordonnées du milieu de la ligne AB
                    double midX = 0, midY = 0;
                    midX = (p.X + old.X) / 2;
                    midY = (p.Y + old.Y) / 2;

                    // ordonnée à l'origine de la médiatrice de [AB]
                    b = midY - a * midX;

                    // le centre de l'arc est à l'intersection de la médiatrice de [AB]
                    // et du cercle de rayon R centré sur le point d'arrivée
                    double xD1 = 0; // coordonnée en X du centre de l'arc
                    double yD1 = 0; // coordonnée en Y du centre de l'arc
                    double xD2 = 0, yD2 = 0; // deuxième solution de IntersectionDroiteArc(...)

                    double r = p.Radius; // rayon de l'arc
                    double xC = p.X; // coordonée en X du point d'arrivée
                    double yC = p.Y; // coordonée en Y du point d'arrivée

                    int int1;
                    // The bisector is passed as two points, the chord midpoint and that midpoint
                    // moved along the chord's perpendicular, and the
                    // circle is centred on the arrival point; the centre found lies on the
                    // bisector at distance |Radius| from the arrival point, so it is also at that
                    // distance from the start.
                    int1 = IntersectionDroiteArc(ref xD1,
                                                 ref yD1,
                                                 ref xD2,
                                                 ref yD2,
                                                 midX,
                                                 midY,
                                                 midX - (p.Y - old.Y),
                                                 midY + (p.X - old.X),
                                                 xC,
                                                 yC,
                                                 p.Radius);
                    if (int1 == 2)
                    {
                        // on choisit la solution selon le sens de l'arc
                        double c1 = (xC - old.X) * (yD1 - old.Y) - (yC - old.Y) * (xD1 - old.X);
                        double c2 = (xC - old.X) * (yD2 - old.Y) - (yC - old.Y) * (xD2 - old.X);

                        // A positive Radius keeps the first solution only when it is on the left
                        // of the chord (c1 >= 0); a negative Radius keeps it only when it is not
                        // on the left (c1 <= 0).
                        if ((p.Radius > 0 && c1 < 0) || (p.Radius < 0 && c1 > 0))
                        {
                            xD1 = xD2;
                            yD1 = yD2;
                        }
                    }

                    //on calcule les angles de départ et d'arrivée
                    double angDep = GetAngle(old.X, old.Y, xD1, yD1);
                    double angArr = GetAngle(p.X, p.Y, xD1, yD1);

                    //on supprime le type POLYLINE de l'élément
                    p.Radius = 0;
                    pathList.RemoveAt(i);
                    pathList.Insert(i, p);

                    // With no intersection the arc stays in place as a plain straight move to its
                    // end point.
                    if (int1 > 0)
                    {
                        // on calcul le delta angulaire de l'arc
                        double delta = angArr - angDep;
                        double angle = delta;

                        //on calcul le nombre de morceaux en descendant jusqu'à obtenir une fleche acceptable.
                        for (; angle <= 0; angle += 360) //(on travail avec des angles de 360°)
                        {
                        }

                        // fleche = r * (1 - cos(angle/2 * pi/180));
                        for (; Math.Abs(r) * (1 - Math.Cos((angle / 2.0) * Math.PI / 180.0)) > fleche; angle /= 2.0)
                        {

                        }

                        // on calcul le nombre de segments de l'arc
                        for (; delta <= 0; delta += 360)
                        {
                        }
                        double numberSide = delta / angle;

                        // on polygonise en fonction du nombre de segments défini
                        double stepDir = 0;
                        if (r > 0) //sens anti-horaire
                        {
                            if (angArr < angDep)
                            {
                                angArr += 360;
                            }

                            // Counter-clockwise sweeps are forced to increase by adding 360 to the
                            // arrival angle, so the step is positive.
                            stepDir = (angArr - angDep) / numberSide;
                        }
                        else //sens horaire
                        {
                            // Clockwise sweeps are measured the other way round, and the step is
                            // made negative in every case so the points move clockwise.
                            if (angArr > angDep)
                            {
                                stepDir = (angDep + 360 - angArr) / numberSide;
                            }
                            else
                            {
                                stepDir = (angArr - angDep) / numberSide;
                            }

                            if (stepDir > 0)
                            {
                                stepDir *= -1;
                            }
                        }
                        CamPath newPath = null;
                        int j = 0;
                        for (j = 0; j < numberSide; j++)
                        {
                            newPath = new CamPath();
                            // Abs(r) is used because the sign of the radius only gives the
                            // direction, not the size.
                            newPath.Y = yD1 + Math.Abs(r) * Math.Sin((angDep + (j * stepDir)) * Math.PI / 180.0);
                            newPath.X = xD1 + Math.Abs(r) * Math.Cos((angDep + (j * stepDir)) * Math.PI / 180.0);

                            if (j == 0)
                            {    //le premier point remplace l'élément de départ
                                // The first generated point takes the slot of the original arc
                                // element; each later point goes after it, so the sequence runs
                                // from i to i+j-1.
                                pathList.RemoveAt(i);
                            }

                            pathList.Insert(i + j, newPath);
                        }

                        //on intègre le morceau d'arc de fin
                        p.Radius = 0;
                        // The original end point is appended after the generated points so the arc
                        // still ends exactly on its programmed end.
                        pathList.Insert(i + j, p);
                    }
                }
                // old becomes the current element even when it was removed, so the next comparison
                // is made against it.
                old = p;
            }
        }
        /// <summary>
        /// Calcules les intersections d'une droite définie par 2 points avec un cercle défini par son centre et sont rayon
        /// </summary>
        /// <param name="xI0">valeur de retour du resultat</param>
        /// <param name="yI0">valeur de retour du resultat</param>
        /// <param name="xI1">valeur de retour de la deuxième solution</param>
        /// <param name="yI1">valeur de retour de la deuxième solution</param>
        /// <param name="x0">Premier point de la droite</param>
        /// <param name="y0">Premier point de la droite</param>
        /// <param name="x1">Deuxième point de la droite</param>
        /// <param name="y1">Deuxième point de la droite</param>
        /// <param name="xc">Centre du cercle</param>
        /// <param name="yc">Centre du cercle</param>
        /// <param name="r">Rayon du cercle</param>
        /// <returns>Nombre de points d'intersection</returns>
        internal static int IntersectionDroiteArc(ref double xI0,
                                                  ref double yI0,
                                                  ref double xI1,
                                                  ref double yI1,
                                                  double x0,
                                                  double y0,
                                                  double x1,
                                                  double y1,
                                                  double xc,
                                                  double yc,
                                                  double r)
        {
            double pente = 0; // coefficient directeur de la droite donnée
            double ordonnee = 0; // ordonnée à l'origine de la droite donnée
            double radical = 0; // valeur sous le radical de l'équation pour determiner les coordonnées de l'intersection
            double xA = 0, yA = 0, xB = 0, yB = 0;

            // Calcul des coefficients a et b
            // par pente
            if (Math.Abs(x0 - x1) < 0.001) //droite parallèle à l'axe des ordonnées
            {
                // A vertical line is flagged with MaxValue as its slope, and its X is stored in
                // ordonnee instead of an intercept.
                pente = double.MaxValue;
                ordonnee = x0; // abscisse de la droite
            }
            else
            {
                pente = (y0 - y1) / (x0 - x1);

                // ordonnée à l'origine
                ordonnee = (x0 * y1 - x1 * y0) / (x0 - x1);
                // Slopes and intercepts below 0.001 are snapped to 0 so that near-horizontal lines
                // and lines through the origin are treated exactly.
                if (Math.Abs(pente) < 0.001)
                {
                    pente = 0;
                }

                if (Math.Abs(ordonnee) < 0.001)
                {
                    ordonnee = 0;
                }
            }

            if (pente == double.MaxValue)
            {
                // A vertical line meets the circle only when its X lies within [xc-r, xc+r].
                if (ordonnee < xc - Math.Abs(r) || ordonnee > xc + Math.Abs(r))
                {
                    return 0; // aucun point d'intersection
                }

                xA = xB = x0;
                // On a vertical line radical holds r^2 - (xc - x)^2, which is 0 only when the line
                // is tangent.
                radical = r * r - Math.Pow(xc - ordonnee, 2.0);
                yA = yc + Math.Sqrt(r * r - Math.Pow(xc - ordonnee, 2.0));
                yB = yc - Math.Sqrt(r * r - Math.Pow(xc - ordonnee, 2.0));
            }
            else
            {
                // This is the discriminant of the quadratic in x found by substituting y = pente*x
                // + ordonnee into (x-xc)^2 + (y-yc)^2 = r^2; values within 0.001 of zero are taken
                // as tangent.
                radical = Math.Pow(((2 * pente * ordonnee) - (2 * xc) - (2 * pente * yc)), 2.0) - (4 * (pente * pente + 1) * (xc * xc + ordonnee * ordonnee + yc * yc - 2 * yc * ordonnee - r * r));
                if (Math.Abs(radical) < 0.001)
                {
                    radical = 0;
                }

                if (radical < 0)
                {
                    return 0; // aucun point d'intersection
                }

                // Calcul du ou des x
                xA = ((2 * xc + 2 * pente * yc - 2 * pente * ordonnee - Math.Sqrt(radical)) / (2 * (pente * pente + 1)));
                yA = pente * xA + ordonnee;

                xB = ((2 * xc + 2 * pente * yc - 2 * pente * ordonnee + Math.Sqrt(radical)) / (2 * (pente * pente + 1)));
                yB = pente * xB + ordonnee;
            }

            // Résultat
            xI0 = xA;
            yI0 = yA;
            xI1 = xB;
            yI1 = yB;
            // When the count is 1, both outputs hold the same tangent point; otherwise the point
            // with the smaller X is returned first.
            if (radical == 0)
            {
                return 1; // une seule ou 2 soutions
            }

            return 2; // deux solutions possibles
        }

        /// <summary>
        /// Trier les contours, du plus haut au plus bas
        /// </summary>
        /// <param name="contourList">liste des contours</param>
        public static void SortContourLevel(List<CamContour> contourList)
        {
            if (contourList == null)
            {
                throw new ArgumentNullException("SortContourLevel La liste des Contours est vide");
            }

            // The SortedDictionary orders the faces by the natural order of Niveau, and each list
            // keeps the input order of its contours, so the sort is stable within a face.
            SortedDictionary<Niveau, List<CamContour>> tmpdic = new SortedDictionary<Niveau, List<CamContour>>();

            // on range les contours dans un dictionnaire
            foreach (CamContour obj in contourList)
            {

                List<CamContour> valuecontour = null;
                if (!tmpdic.ContainsKey(obj.niv))
                {
                    valuecontour = new List<CamContour>();
                    tmpdic.Add(obj.niv, valuecontour);
                }
                else
                {
                    valuecontour = tmpdic[obj.niv];
                }

                valuecontour.Add(obj);
            }

            //on vide la liste
            contourList.Clear();

            //on recupére les objets du dictionnaire triés
            foreach (KeyValuePair<Niveau, List<CamContour>> Line in tmpdic)
            {
                contourList.AddRange(Line.Value);
            }
        }

        /// <summary>
        /// Calcul la surface d'un contour
        /// </summary>
        /// <param name="cnt">Le contour</param>
        /// <param name="checkEnd">check End Marker</param>
        /// <returns>La surface en m2</returns>
        public static double GetSurface(ref List<CamContour> cnt, bool checkEnd = true)
        {
            //on polygonise
            Niveau maxniv = Niveau.AME;
            if (cnt.Count > 0)
            {
                maxniv = cnt[0].niv;
            }

            List<CamContour> Poly = Polygonise(ref cnt, 0.01);

            double d1 = 0, d2 = 0;
            // Shoelace formula over the closed polygon; the modulo joins the last point back to
            // the first. Example: a 1000 x 500 mm rectangle gives |S|/2 = 500000 mm2, returned as
            // 0.5.
            for (int i = 0; i < Poly.Count; i++)
            {
                // les contours de l'âme et de l'âme arrière sont calculés en X/Y, les autres en X/Z
                if (maxniv == Niveau.AME || maxniv == Niveau.AME_ARRIERE)
                {
                    CamContour z = Poly[i];
                    CamContour nextz = Poly[(i + 1) % Poly.Count];

                    d1 += z.X * nextz.Y;
                    d2 += z.Y * nextz.X;
                    continue;
                }
                else
                {
                    CamContour z = Poly[i];
                    CamContour nextz = Poly[(i + 1) % Poly.Count];

                    d1 += z.X * nextz.Z;
                    d2 += z.Z * nextz.X;
                }
            }
            double S = d1 - d2;

            Poly.Clear();
            return Math.Abs(S / 2/1000000); // (mm2 => m2)
        }

        // retourne la surface des trous de la pièce (en m2)
        public double GetSurface_Holes()
        {
            double surface = 0;

            foreach (CamHole h in m_Hole)
            {
                switch (h.Type)
                {
                    case CamHoleType.P_NORMAL:
                    case CamHoleType.P_PERCAGE:
                    case CamHoleType.P_POINCON:
                    case CamHoleType.P_FILETAGE:
                    case CamHoleType.P_FRAISAGE:
                        {
                            // Round hole types count as a full disc of diameter Dia.
                            surface += Math.PI * (h.Dia / 2) * (h.Dia / 2);
                        }
                        break;

                    // perçage rectangulaire (V0=longueur, V1=largeur)
                    case CamHoleType.P_RECT:
                        surface += h.V0 * h.V1;
                        break;

                    // perçage oblong (diametre pour les cotés droits, demi cercle pour les cotés ronds 
                    // (V0=longueur totale)
                    case CamHoleType.P_OBLONG:
                        // An oblong is two half discs, making one disc of diameter Dia, plus the
                        // straight part (V0 - Dia) long and Dia wide. Example: Dia 20, V0 60 gives
                        // 314.16 + 800 = 1114.16 mm2.
                        surface += Math.PI * (h.Dia / 2) * (h.Dia / 2) + ((h.V0 - h.Dia) * h.Dia);
                        break;

                    // éléments hors-usinage de forme
                    case CamHoleType.P_EVASE:
                    case CamHoleType.P_LAMAGE:
                        surface += Math.PI * (h.Dia / 2) * (h.Dia / 2);
                        break;

                    case CamHoleType.P_TRAPEZE:
                    case CamHoleType.P_BANANE_R:
                    case CamHoleType.P_BANANE_O:
                    case CamHoleType.P_MORTAISE:
                    case CamHoleType.P_EBAVURE:
                    case CamHoleType.P_POINTAGE:
                    case CamHoleType.P_NOTCH:
                    case CamHoleType.P_TRIANGLE:
                    case CamHoleType.P_SPECIAL:
                    // Shapes not listed above, and any unknown type, add no area.
                    default:
                        break;

                }
            }

            if (surface > 0)
            {
                return Math.Abs(surface / 1000000); // (mm2 => m2)
            }

            return 0;
        }

        public static string[] space_separation(string buffer, int nb, bool replaceDot = true)
        {
            List<string> v = null;
            int i;
            string[] b = null;
            string str = null;
            int pos;
            buffer = buffer.Trim();

            v = new List<string>();
            pos = 0;
            // Fields are split on spaces and repeated spaces are absorbed by the trims; once nb-1
            // fields are taken, everything left, spaces included, becomes the last field.
            while ((pos = buffer.IndexOf(' ')) != -1)
            {
                str = buffer.Substring(0, pos);
                buffer = buffer.Remove(0, pos);
                buffer = buffer.Trim();
                str = str.Trim();
                v.Add(str);
                if (v.Count == nb - 1)
                {
                    break;
                }
            }

            buffer = buffer.Trim();
            v.Add(buffer);

            // The result always has nb entries; any entry with no matching field stays null, and
            // ReplaceDot is only applied to entries that have one.
            b = new string[nb];

            for (i = 0; i < nb; i++)
            {
                if (i >= v.Count)
                {
                    b[i] = null;
                    continue;
                }

                b[i] = v[i];

                if (replaceDot) b[i] = ReplaceDot(b[i]);
            }

            return b;
        }
    }

}
