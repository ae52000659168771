namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Section d'une pièce
    /// </summary>
    /// Size1=H;B;t;r1;r2;d     L'épaisseur r1 (Lip) des plats d'entretoises est égale à zéro par défaut.
    /// Size2=H;B;t;T
    /// Size3=H;B;t;T;A     (T=Tf)
    /// Size4=H;B;t;r1;r2;d     (Taper Flange Section) r2(FilletRadius) = d(Tape element)
    /// Size5=D;t;a
    /// Size6=H;B;t;T1;T2
    /// Taille des éléments CAO2
    /// D         Diamètre extérieur du tube
    /// H         Hauteur de l'âme
    /// B         Largeur de la semelle
    /// E         Epaisseur de la matière (âme et semelle)
    /// E1        1 : Epaisseur des entretoises suivant axe section / 0 : Epaisseur des entretoises suivant axe Z
    /// Tf        L'épaisseur de la semelle d'un profil PRF
    /// A         Lumière de dégagement arc/ouverture d'un profil PRF
    /// A1        Lumière de dégagement arc/âme d'un plat d'entretoise et d'un PRF
    /// R         1 : Rayon de l'arc / 2 : Rayon de l'arc YZ depuis .PRO (si champs vide)
    /// C         0 : Angle de l'arc TOS rad / 1 : Angle de l'arc YZ rad / 2 : Angle de l'arc YZ et courbure (si champs vide)
    /// Tt        Epaisseur des éléments d'un Tétra OCS
    /// Ts         Epaisseur du segment d'une pièce série
    /// Epaisseur du segment d'une pièce série
    /// TL        Épaisseur de la dent délimitant le segment d'une pièce série
    /// TL1       En mode cintrage pas de changement de paramètre, en mode chanfreinage TL1=-1
    /// C         En mode cintrage seulement, 0=angle TOS en radian / 1=angle YZ en radian
    /// 
    /// H=D : Diamètre extérieur du tube sauf le cas décrit dans la note suivante
    /// E=t : Épaisseur de paroi du tube
    /// B=para : paramètre donné en fonction du nom de la section et du profil à cintrer.
    /// E1 : 0=Cintrage autour de l'axe YZ / 1=Cintrage autour de l'axe de la section du profilé
    /// A=largxz : Largeur XZ du profil
    /// R = Rayon de courbure
    /// C = Angle de courbure / 90° = 1.5708
    public class SizeContent
    {
        #region Fields (7)

        //// Hauteur (en mm)
        private double h;

        // Largeur (en mm)
        private double b;

        // Epaisseur matière (en mm)
        private double e;

        // Tf
        private double a;

        // A
        private double r;

        // A1
        private double c;

        // Tt
        private double e1;

        #endregion Fields

        #region Properties (7)

        /// <summary>
        /// Pour le type "tube", diamètre extérieur du tube.
        /// </summary>
        public double A
        {
            // Holds several meanings depending on the section type; for a tube it is the outside
            // diameter.
            get { return this.a; }
            set { this.a = value; }
        }

        public double B
        {
            get { return this.b; }
            set { this.b = value; }
        }

        public double C
        {
            get { return this.c; }
            set { this.c = value; }
        }

        public double E
        {
            get { return this.e; }
            set { this.e = value; }
        }

        /// <summary>
        /// Holds 0 or 1, picking the axis the spacers or the bend follow, as listed in the notes
        /// above the class.
        /// </summary>
        public double E1
        {
            get { return this.e1; }
            set { this.e1 = value; }
        }

        public double H
        {
            get { return this.h; }
            set { this.h = value; }
        }

        /// <summary>
        /// Radius of the arc or bend, in the same unit as the other sizes.
        /// </summary>
        public double R
        {
            get { return this.r; }
            set { this.r = value; }
        }

        #endregion Properties

        #region Constructors (1)

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SizeContent()
            : base()
        {
        }

        #endregion Constructors
    }
}
