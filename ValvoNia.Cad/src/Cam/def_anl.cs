/*
 * Holds a Niveau, doubles x, y, r and w1, and a char typ; the constructor sets AME, zeros and a
 * space.
 */
using System.Diagnostics.CodeAnalysis;
using ValvoNia.Cad.Cam.Blocs;


namespace ValvoNia.Cad.Cam
{
    internal class def_anl
    {
        public Niveau niv;
        public double x;
        public double y;
        public double r;
        public char typ;
        public double w1;

        public def_anl()
        {
            niv = Niveau.AME; x = 0; y = 0; r = 0; typ = ' '; w1 = 0;
        }
    }
}
