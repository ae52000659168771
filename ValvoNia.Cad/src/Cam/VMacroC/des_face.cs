/*
 * Holds a plain record of paired Deb and Fin fields: an x range, two integer usi values and start
 * and end values for v0 to v3, with no behavior.
 */
namespace ValvoNia.Cad.Cam.VMacroC
{
    internal class des_face
    {
        internal double xd;
        internal double xf;
        internal int usiDeb;
        internal int usiFin;
        internal double v0Deb;
        internal double v0Fin;
        internal double v1Deb;
        internal double v1Fin;
        internal double v2Deb;
        internal double v2Fin;
        internal double v3Deb;
        internal double v3Fin;
    }
}
