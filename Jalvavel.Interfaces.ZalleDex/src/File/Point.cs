namespace Jalvavel.Interfaces.ZalleDex.File
{
    // Classe
    //////////////////////////////////////////////////////////////////////////////
    // Summary:
    //     Représente une coordonnée (x, y) bidimentionnelle.
    public class Point
    {
        private double x;
        private double y;

        // Propriétés
        //////////////////////////////////////////////////////////////////////////
        // Summary:
        //     Obtenir ou définir la coordonnée x.
        public double X
        {
            // Plain backing field with no validation; Tooling.Read replaces the whole Point rather
            // than mutating a shared one, so earlier operations keep their own values.
            get { return x; }
            set { x = value; }
        }

        // Summary:
        //     Obtenir ou définir la coordonnée y.
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        // Constructeur
        //////////////////////////////////////////////////////////////////////////
        // Summary:
        //     Initialisation de la classe Point.
        public Point()
        {

        }

        // Summary:
        //     Initialisation de la classe Point.
        //
        // Parameters:
        //   x:
        //     La coordonnée x.
        //
        //   y:
        //     La coordonnée y.
        public Point(double x, double y)
        {
            // Both coordinates are stored as given; no range is enforced, so negative or
            // non-finite values pass through unchanged.
            this.x = x;
            this.y = y;
        }
    }
}
