/*
 * Parses one milling line of a tool-path file into numeric parameters and draws the macro shape
 * those parameters describe onto a Graphics surface. The constructor zeroes every parameter and
 * then calls Decode, which reads the macro kind and number plus X, Y and DN from the whole line,
 * and the remaining parameters only from the text after the "M,124" marker. DessineMacro is then
 * called by a renderer; it uses TypeMacro and Macro to pick one drawing routine. Each routine
 * reads the decoded properties and scales every length by unit times zoomFactor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ElnoRa.ToolPath.File
{
    /// <summary>
    /// A milling line passes ToolPathTypeLine.Milling to the base type and keeps its own set of
    /// macro parameters.
    /// </summary>
    public class ToolPathMilling : ToolPathType
    {
	    /// <summary>
	    /// Constructeur de la classe.
	    /// </summary>
	    /// <param name="line">Ligne de caractéres.</param>
        public ToolPathMilling(string line)
            : base(ToolPathTypeLine.Milling)
        {
            // Every parameter is zeroed before Decode runs, so any value the line does not contain
            // stays 0 and TypeMacro stays Null. Ligne must be assigned first because Decode reads
            // it.
            this.TypeMacro = ToolPathTypeMacro.Null;
            Ligne = line; 
            DN = 0;
            A = 0;
            B = 0;
            C = 0;
            D = 0;
            E = 0;
            F = 0;
            G = 0;
            R = 0;
            ALFA = 0;
            BETA = 0;
            EC = 0;
            Decode();
        }
        private double dn;
        /// <summary>
        /// Propriété Diametre.
        /// </summary>
        public double DN
        {
            get { return dn; }
            set { dn = value; }
        }
        /// <summary>
        /// A is taken from the first 'A' followed by a digit after the marker, and DrawIntc10 may
        /// overwrite it with DN.
        /// </summary>
        private double a;
        public double A
        {
            get { return a; }
            set { a = value; }
        }
        private double b;
        public double B
        {
            get { return b; }
            set { b = value; }
        }
        private double c;
        public double C
        {
            get { return c; }
            set { c = value; }
        }
        private double d;
        public double D
        {
            get { return d; }
            set { d = value; }
        }
        private double e;
        public double E
        {
            get { return e; }
            set { e = value; }
        }
        private double f;
        public double F
        {
            get { return f; }
            set { f = value; }
        }
        private double g;
        public double G
        {
            get { return g; }
            set { g = value; }
        }
        private double r;
        public double R
        {
            get { return r; }
            set { r = value; }
        }
        /// <summary>
        /// Read from the first "R,X" after the marker and used in degrees as the rotation of most
        /// shapes.
        /// </summary>
        private double alfa;
        public double ALFA
        {
            get { return alfa; }
            set { alfa = value; }
        }
        /// <summary>
        /// Read from the first "R,Y" after the marker and used in degrees, converted to radians
        /// only where trigonometry needs it.
        /// </summary>
        private double beta;
        public double BETA
        {
            get { return beta; }
            set { beta = value; }
        }
        /// <summary>
        /// Read from the "R,I" label, and the Estc routines use only its absolute value.
        /// </summary>
        private double ec;
        public double EC
        {
            get { return ec; }
            set { ec = value; }
        }
        /// <summary>
        /// Holds the digits that follow ",M," or "EST,M,", stays 0 when none follow, and
        /// DessineMacro casts it to ToolPathMacros.
        /// </summary>
        private int _macro;
        public int Macro
        {
            get { return _macro; }
            set { _macro = value; }
        }
        private ToolPathTypeMacro _typeMacro;
        public ToolPathTypeMacro TypeMacro
        {
            get { return _typeMacro; }
            set { _typeMacro = value; }
        }

        /// <summary>
		/// Initialiser les données.
		/// </summary>
		private void Decode()
        {
            // Each parameter is read the same way: FindString gives the index just past a label,
            // and characters are gathered from there until one is not accepted. The gathered text
            // is converted only when it is not empty, so a bare label leaves the zero set by the
            // constructor.
            int place = 0;
            string str = "";
            //determine si type de parametre
            if (FindString(Ligne, ",M,") != -1 && FindString(Ligne, "EST,M,") == -1)
            {
                TypeMacro = ToolPathTypeMacro.Intc;
                place = FindString(Ligne, ",M,");
                // Only digits are gathered here. For "P,M,05,R" FindString returns 5, the index
                // after ",M,", the loop collects "05", and Macro becomes 5.
                while (place < Ligne.Length && char.IsDigit(Ligne[place]))
                {
                    str += Ligne[place];
                    place++;
                }
                if (str != "") Macro = Convert.ToInt32(str.Trim());
            }
            else if (FindString(Ligne, "EST,M,") != -1)
            {
                TypeMacro = ToolPathTypeMacro.Estc;
                place = FindString(Ligne, "EST,M,");
                while (place < Ligne.Length && char.IsDigit(Ligne[place]))
                {
                    str += Ligne[place];
                    place++;
                }
                if (str != "") Macro = Convert.ToInt32(str.Trim());
            }
            // X and Y belong to the base type and come from the first occurrence in the whole
            // line, which can lie before or after the marker.
            place = FindString(Ligne, "R,X");
            if (place != -1)
            {
                str = "";
                while (place < Ligne.Length && (char.IsDigit(Ligne[place]) || Ligne[place] == ',' || Ligne[place] == '-' || Ligne[place] == '.'))
                {
                    str += Ligne[place];
                    place++;
                }
                if (str != "") X = Convert.ToDouble(str.Trim());
            }
            place = FindString(Ligne, "R,Y");
            if (place != -1)
            {
                str = "";
                while (place < Ligne.Length && (char.IsDigit(Ligne[place]) || Ligne[place] == ',' || Ligne[place] == '-' || Ligne[place] == '.'))
                {
                    str += Ligne[place];
                    place++;
                }
                if (str != "") Y = Convert.ToDouble(str.Trim());
            }
            // DN comes from the whole line, like X and Y.
            place = FindString(Ligne, "R,DN");
            if (place != -1)
            {
                str = "";
                while (place < Ligne.Length && (char.IsDigit(Ligne[place]) || Ligne[place] == ',' || Ligne[place] == '-' || Ligne[place] == '.'))
                {
                    str += Ligne[place];
                    place++;
                }
                if (str != "") DN = Convert.ToDouble(str.Trim());
            }

            // sousligne receives everything after "M,124". For "...,M,124,R,X30" it is ",R,X30",
            // so ALFA below becomes 30.
            string sousligne = "";
            //la zone derriere le 124 n'est pus indexé de 0
            place = FindString(Ligne, "M,124");
            // When the marker is absent the start index equals the length, the copy loop does
            // nothing, and every search in the empty tail returns -1, so ALFA, BETA and A through
            // EC all stay 0.
            int i = place == -1 ? Ligne.Length : place;

            while (i < Ligne.Length)
            {
                sousligne += Ligne[i];
                ++i;
            }
            // The same "R,X" label that gave X in the whole line gives ALFA here, because only the
            // tail is searched.
            place = FindString(sousligne, "R,X");
            //premier parametre
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") ALFA = Convert.ToDouble(str.Trim());
            }

            //deuxieme parametre
            place = FindString(sousligne, "R,Y");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") BETA = Convert.ToDouble(str.Trim());
            }

            //trouve les parametres A
            place = 0;
                // The first 'A' that has a digit after it and no letter before it is taken, so an
                // 'A' inside a word is skipped. The break stops at that first match.
                for (place = 0; place < sousligne.Length - 1; ++place)
                    if (sousligne[place] == 'A' && char.IsDigit(sousligne[place + 1]) && !char.IsLetter(sousligne[place - 1]))
                    {
                        str = "";
                        // The index moves past the 'A' so that collection starts on the digit.
                        ++place;
                        while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                        {
                            str += sousligne[place];
                            place++;
                        }
                        if (str != "") A = Convert.ToDouble(str.Trim());
                        break;
                    }
            //trouve les parametres B
            place = FindString(sousligne, "R,B");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") B = Convert.ToDouble(str.Trim());
            }
            //trouve les parametres C
            place = FindString(sousligne, "R,C");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") C = Convert.ToDouble(str.Trim());
            }
            //trouve les parametres D
            place = FindString(sousligne, "R,D");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") D = Convert.ToDouble(str.Trim());
            }
            //trouve les parametres E
            place = FindString(sousligne, "R,E");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") E = Convert.ToDouble(str.Trim());
            }
            //trouve les parametres F
            place = FindString(sousligne, "R,F");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") F = Convert.ToDouble(str.Trim());
            }
            //trouve les parametres G
            place = FindString(sousligne, "R,G");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") G = Convert.ToDouble(str.Trim());
            }
            //trouve les parametres R
            place = FindString(sousligne, "R,R");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") R = Convert.ToDouble(str.Trim());
            }
            //trouve les parametres EC
            place = FindString(sousligne, "R,I");
            if (place != -1)
            {
                str = "";
                while (place < sousligne.Length && (char.IsDigit(sousligne[place]) || sousligne[place] == ',' || sousligne[place] == '-' || sousligne[place] == '.'))
                {
                    str += sousligne[place];
                    place++;
                }
                if (str != "") EC = Convert.ToDouble(str.Trim());
            }
        }

        /// <summary>
        /// Rechercher un string dans un autre
        /// </summary>
        /// <param name="a">Chaine de caractéres.</param>
        /// <param name="b">Chaine de caractéres à retrouver.</param>
        /// <returns></returns>
        private int FindString(string a, string b)
        {
            // Returns the index just after the first match, or -1 when there is none.
            // FindString("R,X12", "R,X") gives 0 + 3 = 3, the position of '1'.
            int pos = -1;
            pos = a.IndexOf(b);
            if (pos > -1)
                pos += b.Length;
            return pos;
        }
        #region DrawIntc05
        /// <summary>
        /// Draws a straight slot centred on the origin: two half circles of diameter DN whose
        /// centres are C apart, joined by two lines at y = ±DN/2. With C = 20, DN = 10 and a scale
        /// of 1, the left arc box starts at (-15, -5) with size 10 and sweeps 180° from 90°, and
        /// the lines run between x = ±10.
        /// </summary>
        private void DrawIntc05(Graphics g, Pen p, double unit, double zoomFactor)
        {
            // Every routine that rotates by -ALFA undoes it with +ALFA before returning, so the
            // caller's transform is left unchanged apart from float rounding. Convert.ToInt32
            // rounds each coordinate to the nearest integer, with ties going to even.
            g.RotateTransform((float)-ALFA);//angle d'inclinaison
            g.DrawArc(p, Convert.ToInt32((-C / 2 - DN / 2) * unit * zoomFactor), Convert.ToInt32((-DN / 2) * unit * zoomFactor), Convert.ToInt32(DN * unit * zoomFactor), Convert.ToInt32(DN * unit * zoomFactor), 90, 180);
            g.DrawArc(p, Convert.ToInt32((C / 2 - DN / 2) * unit * zoomFactor), Convert.ToInt32((-DN / 2) * unit * zoomFactor), Convert.ToInt32(DN * unit * zoomFactor), Convert.ToInt32(DN * unit * zoomFactor), 90, -180);
            g.DrawLine(p, Convert.ToInt32(C / 2 * unit * zoomFactor), Convert.ToInt32(-DN / 2 * unit * zoomFactor), Convert.ToInt32(-C / 2 * unit * zoomFactor), Convert.ToInt32(-DN / 2 * unit * zoomFactor));
            g.DrawLine(p, Convert.ToInt32(-C / 2 * unit * zoomFactor), Convert.ToInt32(DN / 2 * unit * zoomFactor), Convert.ToInt32(C / 2 * unit * zoomFactor), Convert.ToInt32(DN / 2 * unit * zoomFactor));
            g.RotateTransform((float)ALFA);
            //end angle
        }
        #endregion
        #region DrawIntc06
        /// <summary>
        /// The same slot as DrawIntc05, except that R is the half-width, so the lines sit at y = ±R
        /// and the end arcs have diameter 2R.
        /// </summary>
        private void DrawIntc06(Graphics g, Pen p, double unit, double zoomFactor)
        {
            g.RotateTransform((float)-ALFA);//angle d'inclinaison
            g.DrawLine(p, Convert.ToInt32(-C / 2 * unit * zoomFactor), Convert.ToInt32(R * unit * zoomFactor), Convert.ToInt32(C / 2 * unit * zoomFactor), Convert.ToInt32(R * unit * zoomFactor));
            g.DrawArc(p, Convert.ToInt32((C / 2 - R) * unit * zoomFactor), Convert.ToInt32(-R * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), 90, -180);
            g.DrawLine(p, Convert.ToInt32(C / 2 * unit * zoomFactor), Convert.ToInt32(-R * unit * zoomFactor), Convert.ToInt32(-C / 2 * unit * zoomFactor), Convert.ToInt32(-R * unit * zoomFactor));
            // This arc is drawn before the rotation is undone, so it uses the same rotated frame
            // as the rest of the slot.
            g.DrawArc(p, Convert.ToInt32((-C / 2 - R) * unit * zoomFactor), Convert.ToInt32(-R * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), 90, 180);
            g.RotateTransform((float)ALFA);
            //end angle
        }
        #endregion
        #region DrawIntc08
        /// <summary>
        /// INTC08 is drawn as the DrawIntc05 slot.
        /// </summary>
        private void DrawIntc08(Graphics g, Pen p, double unit, double zoomFactor)
        {
            DrawIntc05(g, p, unit, zoomFactor);
        }
        #endregion
        #region DrawIntc09
        /// <summary>
        /// INTC09 is drawn as the DrawIntc05 slot.
        /// </summary>
        private void DrawIntc09(Graphics g, Pen p, double unit, double zoomFactor)
        {
            DrawIntc05(g, p, unit, zoomFactor);
        }
        #endregion
        #region DrawIntc10
        /// <summary>
        /// Draws a curved slot of width A around a circle of radius R. The outer and inner arcs
        /// span BETA degrees centred on the -90° direction, and a half-circle cap is drawn at each
        /// end.
        /// </summary>
        private void DrawIntc10(Graphics g, Pen p, double unit, double zoomFactor)
        {
            double beta;
            double h;
            double v;
            g.RotateTransform((float)-ALFA);//angle d'inclinaison
            // A width below 0.01 falls back to DN, and the property itself is overwritten, so
            // later reads of A see DN.
            if (Math.Abs(A) < 0.01)
                A = DN;
            // The arcs take BETA in degrees, truncated to an integer by Convert.ToInt32, while
            // Math.Sin needs the radian form kept in beta.
            beta = BETA / 180 * Math.PI;
            //arc exterieur
            g.DrawArc(p, Convert.ToInt32(-(R + A / 2) * unit * zoomFactor), Convert.ToInt32(-A / 2 * unit * zoomFactor), Convert.ToInt32((R + A / 2) * 2 * unit * zoomFactor), Convert.ToInt32((R + A / 2) * 2 * unit * zoomFactor), Convert.ToInt32(-90 + BETA / 2), Convert.ToInt32(-BETA));
            //arc interieur
            g.DrawArc(p, Convert.ToInt32(-(R - A / 2) * unit * zoomFactor), Convert.ToInt32(A / 2 * unit * zoomFactor), Convert.ToInt32((R - A / 2) * 2 * unit * zoomFactor), Convert.ToInt32((R - A / 2) * 2 * unit * zoomFactor), Convert.ToInt32(-90 + BETA / 2), Convert.ToInt32(-BETA));
            //extremites
            h = R * Math.Sin(beta / 2);
            // h is the horizontal offset of an end at radius R, and v is a vertical correction
            // derived from h. With R = 10 and BETA = 90, h ≈ 7.07 and v ≈ 2.71.
            v = h * Math.Sin(beta / 4);
            // Each end cap is drawn in a frame turned by ±BETA/2, and each turn is undone right
            // after its arc. The caps are drawn in this order so that the final +ALFA restores the
            // caller's transform.
            g.RotateTransform((float)(BETA / 2));
            g.DrawArc(p, Convert.ToInt32((-A / 2 + h) * unit * zoomFactor), Convert.ToInt32((-A / 2 - v) * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), 90, -180);
            g.RotateTransform((float)(-BETA / 2));
            g.RotateTransform((float)(-BETA / 2));
            g.DrawArc(p, Convert.ToInt32((-A / 2 - h) * unit * zoomFactor), Convert.ToInt32((-A / 2 - v) * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), 90, 180);
            g.RotateTransform((float)(BETA / 2));
            g.RotateTransform((float)ALFA);
            //end angle
        }
        #endregion
        #region DrawIntc11
        /// <summary>
        /// INTC11 is drawn as the DrawIntc10 curved slot.
        /// </summary>
        private void DrawIntc11(Graphics g, Pen p, double unit, double zoomFactor)
        {
            DrawIntc10(g, p, unit, zoomFactor);
        }
        #endregion
        #region Case
        /// <summary>
        /// Draws an A by B rectangle with corners rounded to radius R, as four lines joined by four
        /// quarter arcs. With A = 40, B = 20 and R = 5, the top line runs from x = -15 to 15 at y =
        /// 10, and the right side runs from y = 5 to -5 at x = 20.
        /// </summary>
        private void Case(Graphics g, Pen p, double unit, double zoomFactor)
        {
            g.RotateTransform((float)-ALFA);
            g.DrawLine(p, Convert.ToInt32((-A / 2 + R) * unit * zoomFactor), Convert.ToInt32((B / 2) * unit * zoomFactor), Convert.ToInt32((A / 2 - R) * unit * zoomFactor), Convert.ToInt32((B / 2) * unit * zoomFactor));
            g.DrawArc(p, Convert.ToInt32((-A / 2) * unit * zoomFactor), Convert.ToInt32((-B / 2) * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), 270, -90);
            g.DrawLine(p, Convert.ToInt32((A / 2 - R) * unit * zoomFactor), Convert.ToInt32((-B / 2) * unit * zoomFactor), Convert.ToInt32((-A / 2 + R) * unit * zoomFactor), Convert.ToInt32((-B / 2) * unit * zoomFactor));
            g.DrawArc(p, Convert.ToInt32((A / 2 - 2 * R) * unit * zoomFactor), Convert.ToInt32((-B / 2) * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), 0, -90);
            g.DrawLine(p, Convert.ToInt32((A / 2) * unit * zoomFactor), Convert.ToInt32((B / 2 - R) * unit * zoomFactor), Convert.ToInt32((A / 2) * unit * zoomFactor), Convert.ToInt32((-B / 2 + R) * unit * zoomFactor));
            g.DrawArc(p, Convert.ToInt32((A / 2 - 2 * R) * unit * zoomFactor), Convert.ToInt32((B / 2 - 2 * R) * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), 90, -90);
            g.DrawLine(p, Convert.ToInt32((-A / 2) * unit * zoomFactor), Convert.ToInt32((-B / 2 + R) * unit * zoomFactor), Convert.ToInt32((-A / 2) * unit * zoomFactor), Convert.ToInt32((B / 2 - R) * unit * zoomFactor));
            g.DrawArc(p, Convert.ToInt32((-A / 2) * unit * zoomFactor), Convert.ToInt32((B / 2 - 2 * R) * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), Convert.ToInt32(R * 2 * unit * zoomFactor), 180, -90);
            g.RotateTransform((float)ALFA);
            //end angle
        }
        #endregion
        #region DrawIntc53
        /// <summary>
        /// Draws a full circle of diameter A, which needs no rotation. It is skipped when the
        /// scaled diameter rounds to zero or less.
        /// </summary>
        private void DrawIntc53(Graphics g, Pen p, double unit, double zoomFactor)
        {
            if (Convert.ToInt32(A * unit * zoomFactor) > 0)
                g.DrawArc(p, Convert.ToInt32(-A / 2 * unit * zoomFactor), Convert.ToInt32(-A / 2 * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), 0, 360);
        }
        #endregion
        #region DrawIntc54
        /// <summary>
        /// INTC54 is drawn as the DrawIntc53 circle.
        /// </summary>
        private void DrawIntc54(Graphics g, Pen p, double unit, double zoomFactor)
        {
            DrawIntc53(g, p, unit, zoomFactor);
        }
        #endregion
        #region DrawIntc55
        /// <summary>
        /// INTC55 is drawn as the DrawIntc53 circle.
        /// </summary>
        private void DrawIntc55(Graphics g, Pen p, double unit, double zoomFactor)
        {
            DrawIntc53(g, p, unit, zoomFactor);
        }
        #endregion
        #region DrawEstc01
        /// <summary>
        /// Draws one line of length A, running from y = 0 to y = -A, at a horizontal offset that
        /// depends on EC and BETA.
        /// </summary>
        private void DrawEstc01(Graphics g, Pen p, double unit, double zoomFactor)
        {
            double beta;
            // Returning before the rotation means no transform change is left to undo when A is 0.
            if (A == 0)
                return;
            beta = BETA * Math.PI / 180;

            g.RotateTransform((float)-ALFA);//angle d'inclinaison
            // With EC = -10 and BETA = 45, the offset is 10 × tan 45° ≈ 10, so the line runs from
            // (10, 0) to (10, -A).
            double h_new = Math.Abs(EC) * Math.Tan(beta);
            g.DrawLine(p, Convert.ToInt32(h_new * unit * zoomFactor), 0, Convert.ToInt32(h_new * unit * zoomFactor), Convert.ToInt32(-A * unit * zoomFactor));
            g.RotateTransform((float)ALFA);//angle d'inclinaison
        }
        #endregion
        #region DrawEstc03
        private void DrawEstc03(Graphics g, Pen p, double unit, double zoomFactor)
        {
            if (Convert.ToInt32(A * unit * zoomFactor) > 0)
                g.DrawArc(p, Convert.ToInt32(-A / 2 * unit * zoomFactor), Convert.ToInt32(-A / 2 * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), Convert.ToInt32(A * unit * zoomFactor), 0, 360);
        }
        #endregion
        #region DrawEstc04
        /// <summary>
        /// Like DrawEstc01, but the offset also depends on R: h1 = R·cos(beta), plus a part from EC
        /// that is added only once |EC| is beyond h.
        /// </summary>
        private void DrawEstc04(Graphics g, Pen p, double unit, double zoomFactor)
        {
            double beta;
            if (A == 0)
                return;
            beta = BETA * Math.PI / 180;
            // With R = 10 and BETA = 45, h ≈ 0 and h1 ≈ 7.07. EC = 5 then gives h2 ≈ 5 and an
            // offset of about 12.07. With BETA = 0 the offset is always R.
            double h = R * ((1 - Math.Tan(beta)));
            double h1 = R * Math.Cos(beta);
            double h2 = 0;
            if (Math.Abs(EC) > h) h2 = (Math.Abs(EC) - h) * Math.Tan(beta);
            double h_new = h1 + h2;

            g.RotateTransform((float)-ALFA);//angle d'inclinaison
            g.DrawLine(p, Convert.ToInt32(h_new * unit * zoomFactor), 0, Convert.ToInt32(h_new * unit * zoomFactor), Convert.ToInt32(-A * unit * zoomFactor));
            g.RotateTransform((float)ALFA);//angle d'inclinaison
        }
        #endregion

        #region "DESSIN DES MACROS INTC Ou AUTRES..."
        /// <summary>
        /// Picks the drawing routine from TypeMacro and Macro. A Null type, or a number with no
        /// matching case, draws nothing.
        /// </summary>
        public void DessineMacro(Graphics e, Pen p, double unit, double zoomFactor)
        {

            switch (TypeMacro)
            {
                case ToolPathTypeMacro.Intc:
                    // Casting an int to an enum does not check that the value is defined; an
                    // undefined number simply matches none of the cases.
                    switch ((ToolPathMacros)Macro)
                    {
                        case ToolPathMacros.INTC05:
                            DrawIntc05(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC06:
                            DrawIntc06(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC08:
                            DrawIntc08(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC09:
                            DrawIntc09(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC10:
                            DrawIntc10(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC11:
                            DrawIntc11(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC20:
                            Case(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC53:
                            DrawIntc53(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC54:
                            DrawIntc54(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.INTC55:
                            DrawIntc55(e, p, unit, zoomFactor);
                            break;
                    }
                    break;
                // Estc lines dispatch on the same Macro number but against the ESTC members, and
                // only three of them are drawn.
                case ToolPathTypeMacro.Estc:
                    switch ((ToolPathMacros)Macro)
                    {
                        case ToolPathMacros.ESTC01:
                            DrawEstc01(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.ESTC03:
                            DrawEstc03(e, p, unit, zoomFactor);
                            break;
                        case ToolPathMacros.ESTC04:
                            DrawEstc04(e, p, unit, zoomFactor);
                            break;
                    }
                    break;
            }
        }
        #endregion
    }
}
