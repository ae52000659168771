/*
 * Declares two data holders with public fields and no behaviour: des_face keeps a pair of doubles
 * xd and xf, and des_cou keeps two points (x1, y1) and (x2, y2). Each parameterless constructor
 * sets every field to zero.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam.Blocs;
using System.Diagnostics.CodeAnalysis;
using ValvoNia.Cad.Macro;

namespace ValvoNia.Cad.Cam
{
    internal class des_face
    {
        public double xd;
        public double xf;

        public des_face()
        {
            xd = 0; xf = 0;
        }

        public des_face(double _xd, double _xf)
        {
            xd = _xd; xf = _xf;
        }
    }

    internal class des_cou
    {
        public double x1;
        public double y1;
        public double x2;
        public double y2;

        public des_cou()
        {
            x1 = 0;
            y1 = 0;
            x2 = 0;
            y2 = 0;
        }

        public des_cou(double _x1, double _y1, double _x2, double _y2)
        {
            x1 = _x1;
            y1 = _y1;
            x2 = _x2;
            y2 = _y2;
        }
    }
}
