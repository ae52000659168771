namespace ValvoNia.Cad.Cam.Blocs
{
    using ValvoNia.Base.Tools;
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>Classe gérant les instructions CAM de définition des grugeages</summary>
    public class CamGrugeage : CamBNiv
    {
        #region Methodes propriétés
        private char m_typ;

        public char typ
        {
            get
            {
                return this.m_typ;
            }
            set
            {
                this.m_typ = value;
            }
        }

        private int m_sstyp;

        public int sstyp
        {
            get
            {
                return this.m_sstyp;
            }
            set
            {
                this.m_sstyp = value;
            }
        }

        private char m_debfin;

        public char debfin
        {
            get
            {
                return this.m_debfin;
            }
            set
            {
                this.m_debfin = value;
            }
        }

        private char m_htbas;

        public char htbas
        {
            get
            {
                return this.m_htbas;
            }
            set
            {
                this.m_htbas = value;
            }
        }

        private double m_a;

        public double a
        {
            get
            {
                return this.m_a;
            }
            set
            {
                this.m_a = value;
            }
        }

        private double m_b;

        public double b
        {
            get
            {
                return this.m_b;
            }
            set
            {
                this.m_b = value;
            }
        }

        private double m_c;

        public double c
        {
            get
            {
                return this.m_c;
            }
            set
            {
                this.m_c = value;
            }
        }

        private double m_d;

        public double d
        {
            get
            {
                return this.m_d;
            }
            set
            {
                this.m_d = value;
            }
        }

        private double m_e;

        public double e
        {
            get
            {
                return this.m_e;
            }
            set
            {
                this.m_e = value;
            }
        }

        private double m_t;

        public double t
        {
            get
            {
                return this.m_t;
            }
            set
            {
                this.m_t = value;
            }
        }

        private double m_g;

        public double g
        {
            get
            {
                return this.m_g;
            }
            set
            {
                this.m_g = value;
            }
        }

        private double m_r;

        public double r
        {
            get
            {
                return this.m_r;
            }
            set
            {
                this.m_r = value;
            }
        }

        private double m_alpha;

        public double alpha
        {
            get
            {
                return this.m_alpha;
            }
            set
            {
                this.m_alpha = value;
            }
        }

        private double m_beta;

        public double beta
        {
            get
            {
                return this.m_beta;
            }
            set
            {
                this.m_beta = value;
            }
        }
        #endregion

        #region Constructeurs
        /// <summary>constructeur standard (initialisation par défaut des membres)</summary>
        public CamGrugeage()
        {
            // By default an instance belongs to the AME level, with blank chars and zero values.
            this.niv = Niveau.AME;
            this.typ = ' ';
            this.sstyp = 0;
            this.debfin = ' ';
            this.htbas = ' ';
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            this.d = 0.0;
            this.e = 0.0;
            this.t = 0.0;
            this.g = 0.0;
            this.r = 0.0;
            this.alpha = 0.0;
            this.beta = 0.0;
        }

        /// <summary>constructeur par recopie</summary>
        /// <param name="src">objet source</param>
        public CamGrugeage(CamGrugeage src)
        {
            // Every field is copied, the same set as copie_de. A field added to the class must be
            // added here, in copie_de, in Equals and in the three text routines.
            this.niv = src.niv;
            this.sstyp = src.sstyp;
            this.typ = src.typ;
            this.r = src.r;
            this.e = src.e;
            this.htbas = src.htbas;
            this.a = src.a;
            this.alpha = src.alpha;
            this.debfin = src.debfin;
            this.b = src.b;
            this.d = src.d;
            this.beta = src.beta;
            this.g = src.g;
            this.c = src.c;
            this.t = src.t;
        }

        /// <summary>constructeur d'objet source (affectation directe des membres)</summary>
        /// <param name="_niv">niveau d'appartenance</param>
        /// <param name="_typ">type d'intervention</param>
        /// <param name="_sstyp">sous type d'intervention</param>
        /// <param name="_debfin">coté faible ('D') ou fort ('F') pour les joints</param>
        /// <param name="_htbas">position haute ('H') ou basse ('B') des joints</param>
        /// <param name="_a">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_b">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_c">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_d">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_e">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_t">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_g">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_r">paramètres du type d'intervention (cf. docs Caumax)</param>
        /// <param name="_alpha">rotation faraday</param>
        /// <param name="_beta">rotation faraday</param>
        public CamGrugeage(Niveau _niv, char _typ, int _sstyp, char _debfin, char _htbas, double _a, double _b, double _c, double _d, double _e, double _t, double _g, double _r, double _alpha, double _beta)
        {
            this.niv = _niv;
            this.typ = _typ;
            this.sstyp = _sstyp;
            this.debfin = _debfin;
            this.htbas = _htbas;
            this.a = _a;
            this.b = _b;
            this.c = _c;
            this.d = _d;
            this.e = _e;
            this.t = _t;
            this.g = _g;
            this.r = _r;
            this.alpha = _alpha;
            this.beta = _beta;
        }

        /// <summary>
        /// constructeur à partir d'un buffer d'instruction
        /// </summary>
        /// <param name="_niv">niveau d'appartenance</param>
        /// <param name="buffer">buffer d'instruction</param>
        public CamGrugeage(Niveau _niv, string buffer)
        {
            // Every field is reset before Scanf runs. If parsing throws partway through, the
            // fields it has not reached are left at these defaults.
            this.niv = _niv;
            this.typ = ' ';
            this.sstyp = 0;
            this.debfin = ' ';
            this.htbas = ' ';
            this.a = 0.0;
            this.b = 0.0;
            this.c = 0.0;
            this.d = 0.0;
            this.e = 0.0;
            this.t = 0.0;
            this.g = 0.0;
            this.r = 0.0;
            this.alpha = 0.0;
            this.beta = 0.0;
            this.Scanf(buffer);
        }

        #endregion Constructeurs

        #region Methodes privees
        /// <summary>Scanf pour l'instruction</summary>
        /// <param name="buffer">le buffer d'instruction</param>
        /// <exclude/>
        public override void Scanf(string buffer)
        {
            string[] fields;// tableau recevant la décomposition du buffer instruction en champs
            // instruction standard
            // tous les paramètres sont dans le buffer
            fields = CCam.space_separation(buffer, 14, true);
            // The type is stored in the text as its integer char code. For example the field "72"
            // gives 'H'. Printf and ToString write (int)typ back, so text read here and written
            // again keeps the same number.
            this.typ = (char)Convert.ToInt32(fields[0]);
            this.sstyp = Convert.ToInt32(fields[1]);
            // Only the first character of the field is kept. An empty field makes ToCharArray()[0]
            // throw.
            this.debfin = fields[2].ToCharArray()[0];
            this.htbas = fields[3].ToCharArray()[0];
            // The numeric fields go through StringToDouble rather than culture-dependent parsing.
            // This matches the invariant culture used when the values are written back.
            this.a = ConversionFunctions.StringToDouble(fields[4]);
            this.b = ConversionFunctions.StringToDouble(fields[5]);
            this.c = ConversionFunctions.StringToDouble(fields[6]);
            this.d = ConversionFunctions.StringToDouble(fields[7]);
            this.e = ConversionFunctions.StringToDouble(fields[8]);
            this.t = ConversionFunctions.StringToDouble(fields[9]);
            this.g = ConversionFunctions.StringToDouble(fields[10]);
            this.r = ConversionFunctions.StringToDouble(fields[11]);
            this.alpha = ConversionFunctions.StringToDouble(fields[12]);
            this.beta = ConversionFunctions.StringToDouble(fields[13]);
        }

        /// <summary>Printf pour l'instruction</summary>
        /// <param name="buffer">le buffer d'instruction</param>
        /// <exclude/>
        public override void Printf(ref string buffer)
        {
            // InvariantCulture keeps '.' as the decimal separator whatever the machine locale is,
            // so the written text can be read back by Scanf.
            buffer = string.Format(CultureInfo.InvariantCulture, jm.fwd(6839), (int)this.typ, this.sstyp, this.debfin, this.htbas, this.a, this.b, this.c, this.d, this.e, this.t, this.g, this.r, this.alpha, this.beta);
        }
        #endregion

        #region Fonctions publiques
        /// <summary>redéfintion de la conversion en chaine string propre a l'objet</summary>
        /// <returns>chaine de caractère contenant sous la formée d'un buffer caum la description de l'objet</returns>
        public override string ToString()
        {
            // This uses a different format resource from Printf but the same argument list. Any
            // change to the fields must be made in both places and in Scanf.
            return string.Format(CultureInfo.InvariantCulture, jm.fwd(6750), (int)this.typ, this.sstyp, this.debfin, this.htbas, this.a, this.b, this.c, this.d, this.e, this.t, this.g, this.r, this.alpha, this.beta);
        }

        /// <summary>redéfinition du GetHashCode pour garder la cohérence au sein des opérateurs</summary>
        /// <returns>entier représentant le hash de l'objet</returns>
        public override int GetHashCode()
        {
            // The hash is the same constant for every instance, so it stays consistent with Equals
            // whatever fields change after the object is put in a hashed collection. Every
            // instance falls into one bucket.
            return 1;
        }

        /// <summary>redéfinition de l'égalité pour garder la cohérence au sein des opérateurs</summary>
        /// <param name="obj">objet à comparer au courant</param>
        /// <returns>vrai si les objets sont totalement identiques, faux sinon</returns>
        public override bool Equals(object obj)
        {
            CamGrugeage t;// objet avec lequel se fait la comparaison
            if (obj == null)
            {
                return false;
            }

            // Any object that is not a CamGrugeage, including a null reference, compares as not
            // equal.
            t = obj as CamGrugeage;
            if ((object)t == null)
            {
                return false;
            }

            if (this.niv != t.niv)
            {
                return false;
            }

            if (this.typ != t.typ)
            {
                return false;
            }

            if (this.htbas != t.htbas)
            {
                return false;
            }

            if (this.debfin != t.debfin)
            {
                return false;
            }

            if (this.sstyp != t.sstyp)
            {
                return false;
            }

            // The doubles are compared exactly. Values that differ only by rounding, such as
            // 0.1+0.2 against 0.3, are treated as different.
            if (this.a != t.a)
            {
                return false;
            }

            if (this.b != t.b)
            {
                return false;
            }

            if (this.c != t.c)
            {
                return false;
            }

            if (this.d != t.d)
            {
                return false;
            }

            if (this.e != t.e)
            {
                return false;
            }

            if (this.t != t.t)
            {
                return false;
            }

            if (this.g != t.g)
            {
                return false;
            }

            if (this.r != t.r)
            {
                return false;
            }

            if (this.alpha != t.alpha)
            {
                return false;
            }

            if (this.beta != t.beta)
            {
                return false;
            }

            return true;
        }

        /// <summary>Recopie l'objet source passé en paramètre</summary>
        /// <param name="src">source de la recopie</param>
        public void copie_de(CamGrugeage src)
        {
            // This overwrites the current instance in place with the values of src. Passing a null
            // src throws.
            this.niv = src.niv;
            this.typ = src.typ;
            this.sstyp = src.sstyp;
            this.debfin = src.debfin;
            this.htbas = src.htbas;
            this.a = src.a;
            this.b = src.b;
            this.c = src.c;
            this.d = src.d;
            this.e = src.e;
            this.t = src.t;
            this.g = src.g;
            this.r = src.r;
            this.alpha = src.alpha;
            this.beta = src.beta;
        }
        #endregion Fonctions publiques

        #region Operateurs
        /// <summary>Surcharge de l'operateur d'égalité</summary>
        /// <param name="cmp1">premier objet à tester</param>
        /// <param name="cmp2">second objet à tester</param>
        /// <returns>true si les objets sont considérés comme identiques</returns>
        public static bool operator ==(CamGrugeage cmp1, CamGrugeage cmp2)
        {
            // Two null references are equal, and a null reference is never equal to an instance.
            // This check is needed so the later cmp1.Equals call is not made on null.
            if ((object)cmp1 == null)
            {
                return (object)cmp2 == null;
            }

            return cmp1.Equals(cmp2);
        }

        /// <summary>Surcharge de l'operateur de différence</summary>
        /// <param name="cmp1">premier objet à tester</param>
        /// <param name="cmp2">second objet à tester</param>
        /// <returns>true si les objets sont considérés comme différent</returns>
        public static bool operator !=(CamGrugeage cmp1, CamGrugeage cmp2)
        {
            // Defined as the negation of == so that the two operators always agree, including for
            // null operands.
            return !(cmp1 == cmp2);
        }

        /// <summary>Surcharge de l'operateur strictement inférieur</summary>
        /// <param name="cmp1">premier objet à tester</param>
        /// <param name="cmp2">second objet à tester</param>
        /// <returns>vrai si l'objet 1 est strictement inférieur à l'objet 2</returns>
        public static bool operator <(CamGrugeage cmp1, CamGrugeage cmp2)
        {
            // Ordering uses only niv, then debfin, then htbas. Instances that differ only in typ,
            // sstyp or the numeric values are neither less than nor greater than each other here,
            // though Equals tells them apart. Both operands are dereferenced, so neither may be
            // null.
            if (cmp1.niv != cmp2.niv)
            {
                return cmp1.niv < cmp2.niv;
            }

            if (cmp1.debfin != cmp2.debfin)
            {
                // debfin and htbas are compared by their char code. For example 'D' (68) sorts
                // before 'F' (70), and 'B' (66) sorts before 'H' (72).
                return cmp1.debfin < cmp2.debfin;
            }

            if (cmp1.htbas != cmp2.htbas)
            {
                return cmp1.htbas < cmp2.htbas;
            }

            return false;
        }

        /// <summary>Surcharge de l'operateur strictement supérieur</summary>
        /// <param name="cmp1">premier objet à tester</param>
        /// <param name="cmp2">second objet à tester</param>
        /// <returns>vrai si l'objet 1 est strictement supérieur à l'objet 2</returns>
        public static bool operator >(CamGrugeage cmp1, CamGrugeage cmp2)
        {
            // This is < with the operands swapped, so it returns false when niv, debfin and htbas
            // are all equal. Two instances with the same ordering keys give false for > in both
            // directions.
            return (cmp2 < cmp1);
        }
        #endregion
    }
}
