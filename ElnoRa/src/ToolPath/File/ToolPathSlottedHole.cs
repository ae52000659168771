/*
 * Holds a slotted hole (oblong) entry: a centre, a second point XPrec/YPrec, a straight length, a
 * diameter, an angle and a technology, plus optional per-torch gaps kept by the base class. The
 * multi-torch constructor sets NbTorch before copying gaps so the base gap array gets its size.
 * DessineOblong draws the outline with GDI+ around the Graphics' current origin, rotating by the
 * angle and back. GetDistance returns -1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ElnoRa.ToolPath.File
{
    public class ToolPathSlottedHole : ToolPathType
    {
        /// <summary>
        /// X and Y are overridden onto these fields, so the base class's own coordinate fields are
        /// never written for a slotted hole.
        /// </summary>
        private double _X;
        private double _Y;
        private double _XPrec;
        private double _YPrec;
        private double _Longueur;
        private double _Diametre;
        private double _Angle;
        private ToolPathTechnology _Technologie;

        public override double X
        {
            get
            {
                return _X;
            }
            set
            {
                _X = value;
            }
        }

        public override double Y
        {
            get
            {
                return _Y;
            }
            set
            {
                _Y = value;
            }
        }

        public double XPrec
        {
            get
            {
                return _XPrec;
            }
            set
            {
                _XPrec = value;
            }
        }

        public double YPrec
        {
            get
            {
                return _YPrec;
            }
            set
            {
                _YPrec = value;
            }
        }

        public double Longueur
        {
            get
            {
                return _Longueur;
            }
            set
            {
                _Longueur = value;
            }
        }

        public double Diametre
        {
            get
            {
                return _Diametre;
            }
            set
            {
                _Diametre = value;
            }
        }

        public double Angle
        {
            get
            {
                return _Angle;
            }
            set
            {
                _Angle = value;
            }
        }

        public ToolPathTechnology Technologie
        {
            get
            {
                return _Technologie;
            }
            set
            {
                _Technologie = value;
            }
        }

        /// <summary>
        /// Note the parameter order: diametre comes before longueur. NbTorch is set to 0, so any
        /// later GetGapTorch or SetGapTorch call on this entry throws.
        /// </summary>
        public ToolPathSlottedHole(double x, double y, double xprec, double yprec, double diametre, double longueur, double angle, ToolPathTechnology techno) : base(ToolPathTypeLine.SlottedHole)
        {
            X = x;
            Y = y;
            XPrec = xprec;
            YPrec = yprec;
            Longueur = longueur;
            Diametre = diametre;
            Angle = angle;
            Technologie = techno;
            NbTorch = 0;
        }

        /// <summary>
        /// NbTorch must be assigned before the gap loop, because the first SetGapTorch call sizes
        /// the gap array from NbTorch. gaps may hold at most nbTorche values: with nbTorche 2 and
        /// three gaps the third write overruns the array, and with nbTorche 0 any non-empty list
        /// throws.
        /// </summary>
        public ToolPathSlottedHole(double x, double y, double xprec, double yprec, double diametre, double longueur, double angle, ToolPathTechnology techno, int nbTorche, List<double> gaps = null) : base(ToolPathTypeLine.SlottedHole)
        {
            X = x;
            Y = y;
            XPrec = xprec;
            YPrec = yprec;
            Longueur = longueur;
            Diametre = diametre;
            Angle = angle;
            Technologie = techno;
            NbTorch = nbTorche;
            if (gaps != null)
            {
                for (int i = 0; i < gaps.Count; i++)
                    SetGapTorch(i, gaps[i]);
            }
        }

        public override double GetDistance()
        {
            return -1;
        }

        /// <summary>
        /// Draws the slot centred on the Graphics' current origin, so the caller must translate to
        /// the hole position first; X and Y are not read here. Angle goes to RotateTransform, hence
        /// in degrees, and is negated before drawing then reapplied, leaving the transform as it
        /// was.
        /// </summary>
        public void DessineOblong(Graphics e, Pen p, double unit, double zoomFactor, double YBis = 0)
        {
            // d is the diameter in device units: with Diametre 10, unit 2 and zoomFactor 1.5 it is
            // 30, and if it rounds to 0 nothing is drawn.
            int d = Convert.ToInt32(Diametre * unit * zoomFactor);
            // The outline spans Longueur + Diametre overall: with Longueur 20, Diametre 10 and a
            // scale of 1, the end arcs have bounding boxes from x -15 to -5 and 5 to 15, and the
            // straight lines run from x -10 to 10 at y -5 and 5.
            if (d > 0)
            {
                // On tourne le gfx de l'angle de l'outil
                e.RotateTransform((float)(-Angle));

                // On trace l'oblong à l'origine du gfx
                // On decrit le premier demi cercle
                e.DrawArc(p, Convert.ToInt32((-Longueur / 2.0 - Diametre / 2.0) * unit * zoomFactor), Convert.ToInt32(-Diametre / 2.0 * unit * zoomFactor), Convert.ToInt32(Diametre * unit * zoomFactor), Convert.ToInt32(Diametre * unit * zoomFactor), 90, 180);
                // On decrit le trait du bas
                e.DrawLine(p, Convert.ToInt32(Longueur / 2.0 * unit * zoomFactor), Convert.ToInt32(-Diametre / 2.0 * unit * zoomFactor), Convert.ToInt32(-Longueur / 2.0 * unit * zoomFactor), Convert.ToInt32(-Diametre / 2.0 * unit * zoomFactor));
                // On decrit le second demi cercle
                e.DrawArc(p, Convert.ToInt32((Longueur / 2.0 - Diametre / 2.0) * unit * zoomFactor), Convert.ToInt32(-Diametre / 2.0 * unit * zoomFactor), Convert.ToInt32(Diametre * unit * zoomFactor), Convert.ToInt32(Diametre * unit * zoomFactor), 90, -180);
                // On decrit le trait du haut
                e.DrawLine(p, Convert.ToInt32(-Longueur / 2.0 * unit * zoomFactor), Convert.ToInt32(Diametre / 2.0 * unit * zoomFactor), Convert.ToInt32(Longueur / 2.0 * unit * zoomFactor), Convert.ToInt32(Diametre / 2.0 * unit * zoomFactor));
                // On ramène le gfx dans la position standard
                e.RotateTransform((float)Angle);
            }
        }
    }
}
