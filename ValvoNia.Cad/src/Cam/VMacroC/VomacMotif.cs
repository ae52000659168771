/*
 * Declares plain data records with no behaviour of their own: each constructor only copies its
 * arguments into the same-named fields, and omitted flags default to false. notch and ok_figure3
 * also start with their own face and num arrays, all false and zero, of length three and four.
 * CDefMacro has no constructor, so its fields hold C# defaults (null, false, zero) until assigned.
 */
using System.Windows.Forms;

namespace ValvoNia.Cad.Cam.VMacroC
{
    class notch
    {
        internal string nom; internal int deb; internal int fin;
        internal bool init_0, init_1, init_2;
        /// <summary>
        /// Each instance gets fresh arrays, so writing to one notch never changes another; valid
        /// indices are 0 to 2.
        /// </summary>
        internal bool[] face = new bool[3] { false, false, false };
        internal int[] num = new int[3] { 0, 0, 0 };

        public notch(string nom, int deb, int fin, bool init_0 = false, bool init_1 = false, bool init_2 = false)
        {
            this.nom = nom;
            this.deb = deb;
            this.fin = fin;

            this.init_0 = init_0;
            this.init_1 = init_1;
            this.init_2 = init_2;
        }
    }

    class figure3
    {
        internal int niv;
        internal string str;

        public figure3(int niv, string str)
        {
            this.niv = niv;
            this.str = str;
        }
    }

    class ok_figure3
    {
        public string nom;
        public int deb;
        public int fin;
        public bool init_0;
        public bool init_1;
        public bool init_2;
        public bool test_3;
        /// <summary>
        /// Four slots here against three in notch, so indices 0 to 3 are valid; the size is fixed
        /// and does not depend on any constructor argument.
        /// </summary>
        public bool[] face = new bool[4] { false, false, false, false };
        public int[] num = new int[4] { 0, 0, 0, 0 };

        public ok_figure3(string nom, int deb, int fin, bool init_0 = false, bool init_1 = false, bool init_2 = false, bool test_3 = false)
        {
            this.nom = nom;
            this.deb = deb;
            this.fin = fin;

            this.init_0 = init_0;
            this.init_1 = init_1;
            this.init_2 = init_2;
            this.test_3 = test_3;
        }
    }


    class figure
    {
        internal string str;
        internal string nom;
        internal int test_niv;
        internal bool debut;

        /// <summary>
        /// When omitted, test_niv defaults to 0 and debut to false.
        /// </summary>
        public figure(string str, string nom, int test_niv = 0, bool debut = false)
        {
            this.str = str;
            this.nom = nom;
            this.test_niv = test_niv;
            this.debut = debut;
        }
    }

    class figureGrugeage
    {
        internal string str;
        internal int typ;        
        internal int sstyp;
        /// <summary>
        /// These are single characters rather than strings, and the constructor stores them without
        /// checking which values are allowed.
        /// </summary>
        internal char debfin;
        internal char htbas;

        public figureGrugeage(string str, int typ, int sstyp, char debfin, char htbas)
        {
            this.str = str;
            this.typ = typ;
            this.sstyp = sstyp;
            this.debfin = debfin;
            this.htbas = htbas;
        }
    }

    /// <summary>
    /// The fields are public and no constructor sets them, so each must be assigned directly after
    /// creation.
    /// </summary>
    internal class CDefMacro
    {
        public string nom;
        public string sstyp;
        public string cote;

        public bool aile;

        public bool preamo;

        public int type;

        public string ang;

    }

}
