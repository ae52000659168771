/*
 * Holds a profile's category, unit, dimensions and two byte arrays Geo and Img as plain read-write
 * properties, and turns them into a CamShape of a given length and width. ToShape asks CCam for an
 * origin from Category, then hands every dimension to CamShape.Affecte in one positional call. The
 * same fields are also reachable through IProfileDim, whose members are implemented explicitly and
 * only forward to the public properties. No property validates or derives anything, so a profile
 * is only as consistent as the values assigned to it.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam.Blocs;
using System.Diagnostics.CodeAnalysis;

namespace ValvoNia.Cad.Cam.Toolings
{
    /// <summary>
    /// Représente le profil d'un tooling défini pas l'utilisateur
    /// </summary>
    public class ProfileCam : IProfileDim
    {
        #region Variables

        /// <summary>
        /// Selects the origin that ToShape asks CCam for, and is also passed to the shape itself.
        /// </summary>
        private Profile_Category _Category;
        private string _Name;
        /// <summary>
        /// After the default constructor these dimension fields start at 0, and they accept any
        /// value, including negatives; nothing checks them against Category.
        /// </summary>
        private double _H;
        private double _B;
        private double _C;
        private double _A;
        private double _E;
        private double _R;
        private double _H1;
        private double _B1;
        private double _C1;
        private double _A1;
        private double _E1;
        private double _R1;
        private double _R2;
        private double _EX;
        private double _EY;
        private double _TR;
        private double _TR1;
        private double _PRC;
        private double _PRC1;
        /// <summary>
        /// _PDS and _SRF are exposed as Pds and Srf, but ToShape never passes them on.
        /// </summary>
        private double _PDS;
        private double _SRF;
        private double _Sec;
        /// <summary>
        /// The byte arrays are stored and returned by reference, so later changes to an array's
        /// contents are seen through Geo or Img without any new assignment.
        /// </summary>
        private byte[] _GEO;
        private byte[] _IMG;
        private Unite _Unit;
        /// <summary>
        /// Name and Description are only stored; ToShape uses neither.
        /// </summary>
        private string _Description;

        #endregion

        #region Properties

        public Profile_Category Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public double H
        {
            get { return _H; }
            set { _H = value; }
        }

        public double B
        {
            get { return _B; }
            set { _B = value; }
        }

        public double C
        {
            get { return _C; }
            set { _C = value; }
        }

        public double A
        {
            get { return _A; }
            set { _A = value; }
        }

        public double E
        {
            get { return _E; }
            set { _E = value; }
        }

        public double R
        {
            get { return _R; }
            set { _R = value; }
        }

        /// <summary>
        /// The suffixed dimensions H1 to R2 are separate values with their own fields and are not
        /// derived from H to R.
        /// </summary>
        public double H1
        {
            get { return _H1; }
            set { _H1 = value; }
        }

        public double B1
        {
            get { return _B1; }
            set { _B1 = value; }
        }

        public double C1
        {
            get { return _C1; }
            set { _C1 = value; }
        }

        public double A1
        {
            get { return _A1; }
            set { _A1 = value; }
        }

        public double E1
        {
            get { return _E1; }
            set { _E1 = value; }
        }

        public double R1
        {
            get { return _R1; }
            set { _R1 = value; }
        }

        public double R2
        {
            get { return _R2; }
            set { _R2 = value; }
        }

        /// <summary>
        /// The public name is Ex while the interface member is EX, so the interface needs the
        /// explicit implementation further down to reach this same field.
        /// </summary>
        public double Ex
        {
            get { return _EX; }
            set { _EX = value; }
        }

        public double Ey
        {
            get { return _EY; }
            set { _EY = value; }
        }

        public double Tr
        {
            get { return _TR; }
            set { _TR = value; }
        }

        public double Tr1
        {
            get { return _TR1; }
            set { _TR1 = value; }
        }

        public double Prc
        {
            get { return _PRC; }
            set { _PRC = value; }
        }

        public double Prc1
        {
            get { return _PRC1; }
            set { _PRC1 = value; }
        }

        public byte[] Geo
        {
            get { return _GEO; }
            set { _GEO = value; }
        }

        public byte[] Img
        {
            get { return _IMG; }
            set { _IMG = value; }
        }

        public double Pds
        {
            get { return _PDS; }
            set { _PDS = value; }
        }

        public double Srf
        {
            get { return _SRF; }
            set { _SRF = value; }
        }

        public double Sec
        {
            get { return _Sec; }
            set { _Sec = value; }
        }

        /// <summary>
        /// ToShape forwards Unit to the shape along with the dimensions; nothing here converts the
        /// dimensions between units.
        /// </summary>
        public Unite Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        #endregion

        #region Methode

        /// <summary>
        /// Cosntructeur par defaut
        /// </summary>
        public ProfileCam() { }

        /// <summary>
        /// Produit un Feuillard
        /// </summary>
        public CamShape ToShape(double length, double width)
        {
            // The origin comes from Category alone, so Category must be set before this call, or
            // the enum's default value picks the origin.
            Origine oriCad = CCam.GetOriForProfileCat(this.Category);
            CamShape shapeCam = new CamShape();
            // The arguments go in a fixed positional order: H through Prc1, then the caller's
            // length and width, then A once more, Sec, Unit, Geo and Img. Most of them are
            // doubles, so swapping two here would compile and silently exchange dimensions.
            shapeCam.Affecte(oriCad, this.Category, this.H, this.B, this.C, this.A, this.E, this.R,
                             this.H1, this.B1, this.C1, this.A1, this.E1, this.R1, this.R2, this.Ex, this.Ey, this.Tr, this.Tr1, this.Prc, this.Prc1,
                             length, width, this.A, this.Sec, this.Unit, this.Geo, this.Img);
            // Each call builds a new shape, and the profile keeps no reference to it.
            return shapeCam;
        }

        #endregion

        #region ProfileDim

        /// <summary>
        /// Each explicit IProfileDim member below only forwards to the matching public property, so
        /// values set through the interface or through the class land in the same field.
        /// </summary>
        Profile_Category IProfileDim.Category
        {
            get
            {
                return Category;
            }

            set
            {
                Category = value;
            }
        }

        Unite IProfileDim.Unit
        {
            get
            {
                return Unit;
            }

            set
            {
                Unit = value;
            }
        }

        double IProfileDim.H
        {
            get
            {
                return H;
            }

            set
            {
                H = value;
            }
        }

        double IProfileDim.B
        {
            get
            {
                return B;
            }

            set
            {
                B = value;
            }
        }

        double IProfileDim.C
        {
            get
            {
                return C;
            }

            set
            {
                C = value;
            }
        }

        double IProfileDim.A
        {
            get
            {
                return A;
            }

            set
            {
                A = value;
            }
        }

        double IProfileDim.E
        {
            get
            {
                return E;
            }

            set
            {
                E = value;
            }
        }

        double IProfileDim.R
        {
            get
            {
                return R;
            }

            set
            {
                R = value;
            }
        }

        double IProfileDim.H1
        {
            get
            {
                return H1;
            }

            set
            {
                H1 = value;
            }
        }

        double IProfileDim.B1
        {
            get
            {
                return B1;
            }

            set
            {
                B1 = value;
            }
        }

        double IProfileDim.C1
        {
            get
            {
                return C1;
            }

            set
            {
                C1 = value;
            }
        }

        double IProfileDim.A1
        {
            get
            {
                return A1;
            }

            set
            {
                A1 = value;
            }
        }

        double IProfileDim.E1
        {
            get
            {
                return E1;
            }

            set
            {
                E1 = value;
            }
        }

        double IProfileDim.R1
        {
            get
            {
                return R1;
            }

            set
            {
                R1 = value;
            }
        }

        double IProfileDim.R2
        {
            get
            {
                return R2;
            }

            set
            {
                R2 = value;
            }
        }

        /// <summary>
        /// EX, EY, TR, TR1, PRC, PRC1, GEO and IMG map to the differently cased public Ex, Ey, Tr,
        /// Tr1, Prc, Prc1, Geo and Img.
        /// </summary>
        double IProfileDim.EX
        {
            get
            {
                return Ex;
            }

            set
            {
                Ex = value;
            }
        }

        double IProfileDim.EY
        {
            get
            {
                return Ey;
            }

            set
            {
                Ey = value;
            }
        }

        double IProfileDim.TR
        {
            get
            {
                return Tr;
            }

            set
            {
                Tr = value;
            }
        }

        double IProfileDim.TR1
        {
            get
            {
                return Tr1;
            }

            set
            {
                Tr1 = value;
            }
        }

        double IProfileDim.PRC
        {
            get
            {
                return Prc;
            }

            set
            {
                Prc = value;
            }
        }

        double IProfileDim.PRC1
        {
            get
            {
                return Prc1;
            }

            set
            {
                Prc1 = value;
            }
        }

        /// <summary>
        /// GEO hands out the same array that Geo holds, not a copy.
        /// </summary>
        byte[] IProfileDim.GEO
        {
            get
            {
                return Geo;
            }

            set
            {
                Geo = value;
            }
        }

        byte[] IProfileDim.IMG
        {
            get
            {
                return Img;
            }

            set
            {
                Img = value;
            }
        }
        #endregion
    }
}
