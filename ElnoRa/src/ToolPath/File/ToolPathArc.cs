/*
 * Models a circular arc from a previous point (XPrec, YPrec) to an end point (X, Y) and fills in
 * its missing geometry when it is built. One constructor takes a signed radius and computes the
 * centre with CalculPointCentre, and the other takes the centre and computes the radius with
 * CalculRayon. Both then call CalculAngles, which needs the centre, Rayon and Sens to be set
 * already. GetDistance works the angles out again from the points and centre instead of reading
 * Deb and Fin.
 */
using System;
using System.Collections.Generic;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathArc : ToolPathType
    {
        double x;
        public override double X { get => x; set => x = value; }
        double y;
        public override double Y { get => y; set => y = value; }
        double xPrec;
        public double XPrec { get => xPrec; set => xPrec = value; }
        double yPrec;
        public double YPrec { get => yPrec; set => yPrec = value; }

        double xCentre;
        public double XCentre { get => xCentre; set => xCentre = value; }
        double yCentre;
        public double YCentre { get => yCentre; set => yCentre = value; }
        /// <summary>
        /// Rayon keeps the sign it was given, and a negative value puts the centre on the other
        /// side of the chord; CalculRayon always stores a non-negative value.
        /// </summary>
        double rayon;
        public double Rayon { get => rayon; set => rayon = value; }
        bool sensTrigo;
        public bool SensTrigo { get => sensTrigo; set => sensTrigo = value; }
        /// <summary>
        /// After CalculAngles, Deb is the start angle in degrees (-180 to 180) and Fin is the
        /// signed sweep from it, not the end angle.
        /// </summary>
        double deb;
        public double Deb { get => deb; set => deb = value; }
        double fin;
        public double Fin { get => fin; set => fin = value; }
        bool centreRelatif;
        public bool CentreRelatif { get => centreRelatif; set => centreRelatif = value; }
        ToolPathTechnology typeArc;
        public ToolPathTechnology TypeArc { get => typeArc; set => typeArc = value; }
        ToolPathSensArc sens;
        public ToolPathSensArc Sens { get => sens; set => sens = value; }

        /// <summary>
        /// When nbTorche is positive, every entry of gaps goes to SetGapTorch, even past nbTorche
        /// entries; Sens is set before CalculAngles reads it.
        /// </summary>
        public ToolPathArc(double x, double y, double xprec, double yprec, double rayon, ToolPathTechnology typeArc, ToolPathSensArc sens, int nbTorche = 0, List<double> gaps = null) : base(ToolPathTypeLine.Arc)
        {
            X = x;
            NbTorch = nbTorche;
            Y = y;
            XPrec = xprec;
            YPrec = yprec;
            Rayon = rayon;
            TypeArc = typeArc;
            for (int i = 0; nbTorche > 0 && gaps != null && i < gaps.Count; i++)
            {
                SetGapTorch(i, gaps[i]);
            }
            Sens = sens;
            CalculPointCentre();
            CalculAngles();
        }

        public ToolPathArc(double x, double y, double xprec, double yprec, double xCentre, double yCentre, ToolPathTechnology typeArc, ToolPathSensArc sens, int nbTorche = 0, List<double> gaps = null) : base(ToolPathTypeLine.Arc)
        {
            X = x;
            NbTorch = nbTorche;
            Y = y;
            XPrec = xprec;
            YPrec = yprec;
            XCentre = xCentre;
            YCentre = yCentre;
            TypeArc = typeArc;
            for (int i = 0; nbTorche > 0 && gaps != null && i < gaps.Count; i++)
            {
                SetGapTorch(i, gaps[i]);
            }
            Sens = sens;
            CalculRayon();
            CalculAngles();
        }

        public void CalculPointCentre()
        {
            // a is half the chord and dist is the distance from the chord's midpoint to the
            // centre; Math.Abs keeps Sqrt from giving NaN when Rayon is shorter than a.
            double a = Math.Sqrt(Math.Pow((XPrec - X), 2) + Math.Pow((YPrec - Y), 2)) / 2;
            double distOMil2 = Math.Abs(Math.Pow(Rayon, 2) - Math.Pow(a, 2));
            double dist = Math.Sqrt(distOMil2);
            double pente = RadiansToDegrees(Math.Atan2((YPrec - Y), (XPrec - X)));
            pente %= 360;
            // For ends (0,0) and (2,0), Rayon 2 gives centre (1, -1.73), and Rayon -2 flips a and
            // the chord direction to give (1, 1.73).
            if (Rayon < 0)
            {
                a *= -1;
                pente += 180;
            }
            double cosLambda = Math.Cos(DegreesToRadians(pente));
            double sinLambda = Math.Sin(DegreesToRadians(pente));

            XCentre = X + a * cosLambda + dist * sinLambda;
            YCentre = Y + a * sinLambda - dist * cosLambda;
        }

        public void CalculAngles()
        {
            Deb = (Math.Atan2(YPrec - YCentre, XPrec - XCentre)) * (180 / Math.PI);
            Fin = (Math.Atan2(Y - YCentre, X - XCentre)) * (180 / Math.PI);

            // This is the tolerance in degrees for start and end angles being equal, and it
            // tightens as the radius grows: 0.1 up to 10000, 0.01 above that, and 0.001 above
            // 100000.
            double erreur;
            if (Math.Abs(Rayon) > 100000)
            {
                erreur = 0.001;
            }
            else if (Math.Abs(Rayon) > 10000)
            {
                erreur = 0.01;
            }
            else
            {
                erreur = 0.1;
            }
            // This is tested before Fin becomes the sweep. Clockwise then makes the sweep zero or
            // less and Trigo makes it zero or more, so start 170 and end -170 give -340 and 20;
            // any other Sens zeroes both angles.
            bool finNulle = Math.Abs(Fin - Deb) < erreur;
            Fin = Fin - Deb;
            if (Sens == ToolPathSensArc.Clockwise)
            {
                if (Fin > 0)
                {
                    Fin = Fin - 360;
                }
            }
            else if (Sens == ToolPathSensArc.Trigo)
            {
                if (Fin < 0)
                {
                    Fin = Fin + 360;
                }
            }
            else
            {
                Deb = 0;
                Fin = 0;
            }
            // Matching angles become a full 360 turn only when Deb and the sweep are both within
            // 0.1 of zero, as they always are after the zeroing branch.
            if (finNulle && Math.Abs(Deb) <= 0.1 && Math.Abs(Fin) < 0.1)
            {
                Fin = 360;
            }
        }

        public void CalculRayon()
        {
            // The radius is measured to the previous point, so a centre that is not equidistant
            // from both ends gives the radius at the arc's start.
            Rayon = Math.Sqrt(Math.Pow((XCentre - XPrec), 2) + Math.Pow((YCentre - YPrec), 2));
        }

        /// <summary>
        /// Uses the sweep taken in the arc's direction, so start 170 and end -170 gives 20 in Trigo
        /// and 340 in Clockwise; equal angles count as a full circle (2π·|Rayon|).
        /// </summary>
        public override double GetDistance()
        {
            double longueur = 0;
            double angle = Math.Atan2(YPrec - YCentre, XPrec - XCentre) * (180 / Math.PI);
            double angleFin = Math.Atan2(Y - YCentre, X - XCentre) * (180 / Math.PI);
            double diffAngle = angleFin - angle;
            if (Sens == ToolPathSensArc.Clockwise && diffAngle > 0)
            {
                diffAngle -= 360;
            }
            else if (Sens == ToolPathSensArc.Trigo && diffAngle < 0)
            {
                diffAngle += 360;
            }
            diffAngle = Math.Abs(diffAngle);
            // The full-circle test uses the raw angle difference with a fixed 0.1 degree
            // tolerance, whatever Sens is and whatever the radius.
            if (Math.Abs((angleFin - angle)) < 0.1)
            {
                longueur = 2 * Math.PI * Math.Abs(Rayon);
            }
            else
            {
                // For example, a 20 degree sweep with Rayon 10 gives 20 × 2π × 10 / 360, about
                // 3.49.
                longueur = diffAngle * 2 * Math.PI * Math.Abs(Rayon) / 360;
            }
            return longueur;
        }

        public static double DegreesToRadians(double degrees)
        {
            return (Math.PI * (degrees) / 180.0);
        }

        public static double RadiansToDegrees(double radians)
        {
            return radians * (180 / Math.PI);
        }
    }
}
