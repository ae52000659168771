using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// Le Bloc qui gère le Lead.
    /// <code>SISCODE XI YI {ECO EC G R SR NA DNI DW DJ DK DL CE P1 R1 P2 R2 BVT BVN XX DPT MODI TSI} {WIWJ} {UA}{WA} {Q/Le} {SP} {UF/Pi}
    /// <para>SISCODE = Le Code de la géométrie concernée OU 
    /// Le commentaire (OB) OU 
    /// Le départ d’usinage intermédiaire (DP) OU 
    /// Le défonçage d’usinage intermédiaire (DF) OU 
    /// Le Code SIS des saignées (SA) OU 
    /// Le Code SIS des perçages (PE) OU
    /// Le code SIS marquage (MA)<br/>
    /// XI YI = Les Coordonnées du premier point de la pièce sur l’axe X et l’axe Y OU 
    /// X Y Les Coordonnées du début de l’entité utilisateur sur l’axe X et l’axe Y<br/>
    /// ECO = Le code de l’écoinçon ( Non utilisé pour les barres)<br/>
    /// EC = La valeur de l’ecoinçon (Non utilisé pour les barres)<br/>
    /// G = Les Nombre de points à calculer / Point de début interpolation<br/>
    /// R = Le rayon du Lead utilisé<br/>
    /// SR = Le  sens de Lead <br/>
    /// NA = Le numéro d’attaque/départ<br/>
    /// DNI = le diamètre minimum pour l’utilisation de l’outil<br/>
    /// DW = le diamètre de la tête de l’outil(incompatible avec DJ,DK,DL)<br/>
    /// DJ,DK,DL = dimensions de l’outil(incompatible avec DW)<br/>
    /// CE = Le départ Crayon (1 -X-Y / 2- en Y)<br/>
    /// P1 R1 = Angle et position(segment) du biseau A<br/>
    /// P2 R2 = Angle et position(segment) du biseau B<br/>
    /// BVT = Sans(-1) / avec biseaux(0) (utilisé par le poste en rotation)<br/>
    /// BVN = Biseau de Prog, shift ou tout (Non utilisé pour les barres)<br/>
    /// XX = le dépassement de monté maximum<br/>
    /// DPT = le dépassement de montée en càv tmax<br/>
    /// TSI = dimension du spi<br/>
    /// WIWJ = Les dimensions L X H de la barre (plus utilisé)<br/>
    /// Q = Le type d’usinage <br/>
    /// Le = la vitesse moyenne<br/>
    /// UA = La pression de l’air (Non utilisé)<br/>
    /// WA = La pression de l’eau (Non utilisé)<br/>
    /// SP = L’échelle<br/>
    /// UF  = La vitesse de Plasma (Non utilisé)<br/>
    /// Pi = Le temps Piercing (Non utilisé)
    /// </para>
    /// <remarks>
    /// <para> Si le code géométrie corrsponds à un OB, le commentaire et placé à la place des coordonnées.<br/>
    /// Si le codeSIS correspond à un DP ou un DF la ligne contient :<br/>
    /// SISCODE XI YI ECO EC Q Le UA WA<br/>
    /// Si le codeSIS correspond à un SA la ligne contient :<br/>
    /// SISCODE ECO EC Q Le<br/>
    /// Si le codeSIS correspond à un PE la ligne contient :<br/>
    /// SISCODE XI YI ECO EC G R SR NA DNI DW DJ DK DL CE P1 R1 P2 R2 BVT BVN XX DPT MODI TSI Q Le UA WA Pi<br/>
    /// Si le codeSIS correspond à un MA la ligne contient : <br/>
    /// SISCODE XI YI {ECO EC G R SR NA DNI DW DJ DK DL CE P1 R1 P2 R2 BVT BVN XX DPT MODI TSI} Q Le SP</para>
    /// </remarks>
    /// </code>
    /// </summary>
    public class LeadCutBlock : BevelPathBlockBase, IPartBlock
    {
        #region Attributes

        /// <summary>Lead attribute.</summary>
        private bool lead = false;

        /// <summary>Ec attribute.</summary>
        private double ec;

        /// <summary>X attribute.</summary>
        private double x;

        /// <summary>Y attribute.</summary>
        private double y;
        private double r = 0.0;
        private double dni = 0.0;
        private double dw = 0.0;
        private double dj = 0.0;
        private double dk = 0.0;
        private double dl = 0.0;
        private double xi = 0.0;
        private double yi = 0.0;
        private double angA = double.NaN;
        private double angB = double.NaN;
        private double pcB = double.NaN;
        private int sr = 0;
        /// <summary>G attribute.</summary>
        private int g = 0;
        private int np = 0;

        private int ce = 0;
        private string tsi = string.Empty;

        private double pcA = double.NaN;
        private double dpt = double.NaN;
        private double angX = double.NaN;
        private double angZ = double.NaN;
        private double land = double.NaN;

        private int groupe = -1;

        private int speed = -1;

        private int quality = -1;

        private int bvt = -1;

        private int bvn = -2;

        private int modi = -1;

        private string codi = string.Empty;

        private bool reorientation = false;

        private bool leadout = false;

        private bool piercing = false;

        #endregion Attributes

        #region Properties

        /// <summary>Get or set the Lead.</summary>
        /// <value>The Lead.</value>
        public bool Lead
        {
            get { return this.lead; }
            set { this.lead = value; }
        }

        /// <summary>Get or set the X.</summary>
        /// <value>The X.</value>
        public double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        /// <summary>Get or set the Y.</summary>
        /// <value>The Y.</value>
        public double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }

        /// <summary>
        /// Get or set the XI .
        /// </summary>
        /// <value>The XI .</value>
        public double XI
        {
            get { return this.xi; }
            set { this.xi = value; }
        }

        /// <summary>
        /// Get or set the YI .
        /// </summary>
        /// <value>The YI .</value>
        public double YI
        {
            get { return this.yi; }
            set { this.yi = value; }
        }

        /// <summary>Get or set the Ec.</summary>
        /// <value>The Ec.</value>
        public double Ec
        {
            get { return this.ec; }
            set { this.ec = value; }
        }

        /// <summary>
        /// Get or set the G .
        /// <para> Number computable points / Interpolation starting point.</para>
        /// </summary>
        /// <value>The G .</value>
        public int G
        {
            get { return this.g; }
            set { this.g = value; }
        }

        /// <summary>Get or set the R.</summary>
        /// <value>The R.</value>
        public double R
        {
            get { return this.r; }
            set { this.r = value; }
        }

        /// <summary>
        /// Get or set the SR .
        /// <para> Sens du Lead.</para>
        /// </summary>
        /// <value>The SR .</value>
        public int Sr
        {
            get { return this.sr; }
            set { this.sr = value; }
        }

        /// <summary>Get or set the DNI.</summary>
        /// <value>The DNI.</value>
        public double Dni
        {
            get { return this.dni; }
            set { this.dni = value; }
        }

        /// <summary>
        /// Get or set the DW .
        /// <para> diamètre de la tête d'outil (incompatible avec DJ,DK,DL).</para>
        /// </summary>
        /// <value>The DW .</value>
        public double Dw
        {
            get { return this.dw; }
            set { this.dw = value; }
        }

        /// <summary>
        /// Get or set the DJ .
        /// </summary>
        /// <value>The DJ .</value>
        public double Dj
        {
            get { return this.dj; }
            set { this.dj = value; }
        }

        /// <summary>
        /// Get or set the DK .
        /// </summary>
        /// <value>The DK .</value>
        public double Dk
        {
            get { return this.dk; }
            set { this.dk = value; }
        }

        /// <summary>
        /// Get or set the DL .
        /// <para> dimensions outil (incompatible avec DW).</para>
        /// </summary>
        /// <value>The DL .</value>
        public double Dl
        {
            get { return this.dl; }
            set { this.dl = value; }
        }

        /// <summary>Get or set the CE.</summary>
        /// <value>The CE.</value>
        public int Ce
        {
            get { return this.ce; }
            set { this.ce = value; }
        }

        /// <summary>
        /// Get or set the TSI .
        /// </summary>
        /// <value>The TSI .</value>
        public string TSI
        {
            get { return this.tsi; }
            set { this.tsi = value; }
        }

        /// <summary>Get or set the AngA.</summary>
        /// <value>The AngA.</value>
        public double AngA
        {
            get { return this.angA; }
            set { this.angA = value; }
        }

        /// <summary>Get or set the PcA.</summary>
        /// <value>The PcA.</value>
        public double PcA
        {
            get { return this.pcA; }
            set { this.pcA = value; }
        }

        /// <summary>Get or set the AngB.</summary>
        /// <value>The AngB.</value>
        public double AngB
        {
            get { return this.angB; }
            set { this.angB = value; }
        }

        /// <summary>Get or set the PcB.</summary>
        /// <value>The PcB.</value>
        public double PcB
        {
            get { return this.pcB; }
            set { this.pcB = value; }
        }

        /// <summary>
        /// Get or set the BVT .
        /// </summary>
        /// <value>The BVT .</value>
        public int BVT
        {
            get { return this.bvt; }
            set { this.bvt = value; }
        }

        /// <summary>
        /// Get or set the BVN .
        /// <para> biseau de prog, shift ou tout.</para>
        /// </summary>
        /// <value>The BVN .</value>
        public int BVN
        {
            get { return this.bvn; }
            set { this.bvn = value; }
        }

        /// <summary>
        /// Get or set the MODI .
        /// </summary>
        /// <value>The MODI .</value>
        public int MODI
        {
            get { return this.modi; }
            set { this.modi = value; }
        }

        /// <summary>
        /// Get or set the CODI .
        /// </summary>
        /// <value>The CODI .</value>
        public string CODI
        {
            get { return this.codi; }
            set { this.codi = value; }
        }

        /// <summary>
        /// Get or set the DPT .
        /// <para> le dépassement de montée en cav.</para>
        /// </summary>
        /// <value>The DPT .</value>
        public double DPT
        {
            get { return this.dpt; }
            set { this.dpt = value; }
        }

        /// <summary>Get or set the AngX.</summary>
        /// <value>The AngX.</value>
        public double AngX
        {
            get { return this.angX; }
            set { this.angX = value; }
        }

        /// <summary>Get or set the AngZ.</summary>
        /// <value>The AngZ.</value>
        public double AngZ
        {
            get { return this.angZ; }
            set { this.angZ = value; }
        }

        /// <summary>Get or set the Land.</summary>
        /// <value>The Land.</value>
        public double Land
        {
            get { return this.land; }
            set { this.land = value; }
        }

        /// <summary>
        /// Get or set the Groupe .
        /// </summary>
        /// <value>The Groupe .</value>
        public int Groupe
        {
            get { return this.groupe; }
            set { this.groupe = value; }
        }

        /// <summary>
        /// Get or set the Reorientation .
        /// </summary>
        /// <value>The Reorientation .</value>
        public bool Reorientation
        {
            get { return this.reorientation; }
            set { this.reorientation = value; }
        }

        /// <summary>
        /// Get or set the Speed .
        /// <para> vitesse moyenne.</para>
        /// </summary>
        /// <value>The Speed .</value>
        public int Speed
        {
            get { return this.speed; }
            set { this.speed = value; }
        }

        /// <summary>
        /// Get or set the Quality .
        /// </summary>
        /// <value>The Quality .</value>
        public int Quality
        {
            get { return this.quality; }
            set { this.quality = value; }
        }

        /// <summary>
        /// Get or set the Leadout .
        /// </summary>
        /// <value>The Leadout .</value>
        public bool Leadout
        {
            get { return this.leadout; }
            set { this.leadout = value; }
        }

        /// <summary>
        /// Get or set the NP .
        /// </summary>
        /// <value>The NP .</value>
        public int NP
        {
            get { return this.np; }
            set { this.np = value; }
        }

        /// <summary>
        /// Get or set the Piercing .
        /// </summary>
        /// <value>The Piercing .</value>
        public bool Piercing
        {
            get { return this.piercing; }
            set { this.piercing = value; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initialize a new instance of a LeadCutBlock class. Default constructor.
        /// </summary>
        public LeadCutBlock()
        {
            // These defaults match the sentinels Write checks for, so a fresh block writes only
            // the line code, face, coordinates and the radius or G token.
            this.lead = false;
            this.ec = 0.0;
            this.x = 0.0;
            this.y = 0.0;
            this.g = 0;
            this.r = 0.0;
            this.sr = 0;
            this.dni = 0.0;
            this.dw = 0.0;
            this.dj = 0.0;
            this.dk = 0.0;
            this.dl = 0.0;
            this.xi = 0.0;
            this.yi = 0.0;
            this.angA = double.NaN;
            this.angB = double.NaN;
            this.np = 0;
            this.pcA = double.NaN;
            this.pcB = double.NaN;
            this.bvt = -1;
            this.bvn = -2;
            // DPT, angX and angZ start at 0.0 here, not NaN as in their field initializers. Write
            // omits zero for all three, so nothing is emitted for them.
            this.dpt = 0.0;
            this.angX = 0.0;
            this.angZ = 0.0;
            this.land = double.NaN;
            this.groupe = -1;
            this.reorientation = false;
            this.speed = -1;
            this.quality = -1;
            this.leadout = false;
            this.piercing = false;
            this.TS = string.Empty;
            this.DN = string.Empty;
            this.Face = FncFace.Unknow;
            this.Side = string.Empty;
        }

        /// <summary>
        /// Initialize a new instance of a LeadCutBlock class. Copy constructor.
        /// </summary>
        /// <param name="leadCutBlock"></param>
        public LeadCutBlock(LeadCutBlock leadCutBlock)
        {
            // A null source is rejected before any field is read.
            if (leadCutBlock is null)
            {
                throw new System.ArgumentNullException("leadCutBlock");
            }
            // Every field is copied value by value. Strings are immutable, so sharing them between
            // the two blocks cannot cause one to change the other.
            this.lead = leadCutBlock.lead;
            this.Face = leadCutBlock.Face;
            this.Side = leadCutBlock.Side;
            this.TS = leadCutBlock.TS;
            this.DN = leadCutBlock.DN;
            this.ec = leadCutBlock.ec;
            this.x = leadCutBlock.x;
            this.y = leadCutBlock.y;
            this.g = leadCutBlock.g;
            this.r = leadCutBlock.r;
            this.sr = leadCutBlock.sr;
            this.dni = leadCutBlock.dni;
            this.dw = leadCutBlock.dw;
            this.dj = leadCutBlock.dj;
            this.dk = leadCutBlock.dk;
            this.dl = leadCutBlock.dl;
            this.ce = leadCutBlock.ce;
            this.xi = leadCutBlock.xi;
            this.yi = leadCutBlock.yi;
            this.angA = leadCutBlock.angA;
            this.angB = leadCutBlock.angB;
            this.pcA = leadCutBlock.pcA;
            this.pcB = leadCutBlock.pcB;
            this.bvt = leadCutBlock.bvt;
            this.bvn = leadCutBlock.bvn;
            this.tsi = leadCutBlock.tsi;
            this.modi = leadCutBlock.modi;
            this.codi = leadCutBlock.codi;
            this.dpt = leadCutBlock.dpt;
            this.angX = leadCutBlock.angX;
            this.angZ = leadCutBlock.angZ;
            this.land = leadCutBlock.land;
            this.groupe = leadCutBlock.groupe;
            this.reorientation = leadCutBlock.reorientation;
            this.speed = leadCutBlock.speed;
            this.quality = leadCutBlock.quality;
            this.leadout = leadCutBlock.leadout;
            this.piercing = leadCutBlock.piercing;
            this.np = leadCutBlock.np;
        }

        #endregion Constructors        

        #region Methods

        #region Public Methods

        /// <summary>
        /// Read the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public void Read(string buffer)
        {
            Read(buffer, false);
        }

        /// <summary>
        /// Read the specified buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public void Read(string buffer, bool fraction)
        {
            this.ReadBase(buffer, fraction);

            // Tokens are split on single spaces only, so two spaces in a row give an empty token,
            // which every length test below skips.
            string[] tokens = buffer.Split(new[] { ' ' });
            // Each token is matched against the prefixes in the order written, and the first match
            // wins through continue. A longer prefix must stay ahead of any shorter prefix it
            // starts with, or the shorter branch will take its tokens.
            for (int i = 0; i < tokens.Length; i++)
            {
                string token = tokens[i];
                if (token.Length >= 2)
                {
                    string faceCode = token.Substring(0, 2);
                    // These two-character codes set the face, and any further characters become
                    // the side. Because this test runs first, speed and quality tokens are left
                    // out here so that their own branches read them.
                    if ((faceCode == "6C" || faceCode == "57" || faceCode == "5A" || faceCode == "6D") && token.StartsWith("57QV1", StringComparison.Ordinal) == false && token.StartsWith("57QQ1K1", StringComparison.Ordinal) == false)
                    {
                        this.Face = faceCode.ToFncFace();
                        if (token.Length > 2)
                        {
                            this.Side = token.Substring(2);
                        }
                        continue;
                    }
                }
                if (token.Length >= 4)
                {
                    if (token.Substring(0, 3) == "5B7")
                    {
                        // A value that does not parse resets the field to its default instead of
                        // keeping the earlier value. A later token with the same prefix overwrites
                        // an earlier one.
                        if (double.TryParse(token.Substring(3), out this.dni) == false)
                        {
                            this.dni = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "6E")
                    {
                        this.DN = token.Substring(2);
                        continue;
                    }
                }
                if (token.Length >= 4)
                {
                    if (token.Substring(0, 3) == "79K")
                    {
                        this.TSI = token.Substring(3, Math.Min(2, token.Length - 3));
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "69")
                    {
                        this.TS = token.Substring(2, Math.Min(2, token.Length - 2));
                        continue;
                    }
                }
                if (token.Length >= 5)
                {
                    // This prefix is tested before the plain "73" prefix further down. Otherwise a
                    // CODI token would be parsed as the XI coordinate.
                    if (token.Substring(0, 4) == "73CO")
                    {
                        this.CODI = token.Substring(5);
                        continue;
                    }
                }
                if (token.Length >= 5)
                {
                    // This prefix is tested before "7M" so that a MODI token is not read as DK. A
                    // value that does not parse leaves MODI at -1, which means unset.
                    if (token.Substring(0, 4) == "7MOD")
                    {
                        int modiValue = -1;
                        if (int.TryParse(token.Substring(4), out modiValue))
                        {
                            this.MODI = modiValue;
                            continue;
                        }
                        this.MODI = -1;
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "73")
                    {
                        // XI and YI keep their numbers in the units found in the buffer. No unit
                        // conversion happens while reading.
                        if (double.TryParse(token.Substring(2), out this.xi) == false)
                        {
                            this.xi = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7G")
                    {
                        if (double.TryParse(token.Substring(2), out this.yi) == false)
                        {
                            this.yi = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 2)
                {
                    if (token.Substring(0, 2) == "7D")
                    {
                        if (double.TryParse(token.Substring(2), out this.x) == false)
                        {
                            this.x = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 2)
                {
                    if (token.Substring(0, 2) == "7J")
                    {
                        if (double.TryParse(token.Substring(2), out this.y) == false)
                        {
                            this.y = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 3) == "7I1")
                    {
                        // This is a flag token. Its presence alone sets reorientation, and nothing
                        // in this method ever clears it back to false.
                        this.reorientation = true;
                        continue;
                    }
                }
                if (token.Length >= 2)
                {
                    if (token.Substring(0, 2) == "7E")
                    {
                        if (double.TryParse(token.Substring(2), out this.r) == false)
                        {
                            this.r = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 2)
                {
                    if (token.Substring(0, 2) == "7A")
                    {
                        if (int.TryParse(token.Substring(2), out this.g) == false)
                        {
                            this.g = 0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7B")
                    {
                        if (double.TryParse(token.Substring(2), out this.ec) == false)
                        {
                            this.ec = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7C")
                    {
                        if (double.TryParse(token.Substring(2), out this.dw) == false)
                        {
                            this.dw = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7F")
                    {
                        if (double.TryParse(token.Substring(2), out this.dj) == false)
                        {
                            this.dj = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7M")
                    {
                        if (double.TryParse(token.Substring(2), out this.dk) == false)
                        {
                            this.dk = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7N")
                    {
                        if (double.TryParse(token.Substring(2), out this.dl) == false)
                        {
                            this.dl = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7O")
                    {
                        if (int.TryParse(token.Substring(2), out this.ce) == false)
                        {
                            this.ce = 0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 2) == "7P")
                    {
                        if (int.TryParse(token.Substring(2), out this.sr) == false)
                        {
                            this.sr = 0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 5)
                {
                    // A single prefix carries four angles, and the fourth character chooses the
                    // target: A, B, 7 or R. Any other selector is consumed without changing a
                    // field.
                    if (token.Substring(0, 3) == "7Q8")
                    {
                        // A failed parse leaves the angle as NaN. Write treats NaN as an angle
                        // that was never given and omits the matching bevel pair.
                        if (token.Substring(3, 1) == "A")
                        {
                            if (double.TryParse(token.Substring(4), out this.angA) == false)
                            {
                                this.angA = double.NaN;
                            }
                        }
                        else if (token.Substring(3, 1) == "B")
                        {
                            if (double.TryParse(token.Substring(4), out this.angB) == false)
                            {
                                this.angB = double.NaN;
                            }
                        }
                        else if (token.Substring(3, 1) == "7")
                        {
                            if (double.TryParse(token.Substring(4), out this.angX) == false)
                            {
                                this.angX = double.NaN;
                            }
                        }
                        else if (token.Substring(3, 1) == "R")
                        {
                            if (double.TryParse(token.Substring(4), out this.angZ) == false)
                            {
                                this.angZ = double.NaN;
                            }
                        }
                        continue;
                    }
                }
                if (token.Length >= 4)
                {
                    if (token.Substring(0, 2) == "8R" && token.StartsWith("8RI0", StringComparison.Ordinal) == false)
                    {
                        if (token.Substring(2, 1) == "A")
                        {
                            if (double.TryParse(token.Substring(3), out this.pcA) == false)
                            {
                                this.pcA = double.NaN;
                            }
                            continue;
                        }
                        if (double.TryParse(token.Substring(3), out this.pcB) == false)
                        {
                            this.pcB = double.NaN;
                        }
                        continue;
                    }
                }
                if (token.Length >= 4)
                {
                    if (token.Substring(0, 3) == "7Q9")
                    {
                        // -1 is the sentinel for no BVT. Write emits BVT only when it is 0 or
                        // more.
                        if (int.TryParse(token.Substring(3), out this.bvt) == false)
                        {
                            this.bvt = -1;
                        }
                        continue;
                    }
                }
                if (token.Length >= 4)
                {
                    if (token.Substring(0, 3) == "7Q1")
                    {
                        // -2 is the sentinel for no BVN. Write emits BVN from -1 upward, so -1 is
                        // a real value that gets written.
                        if (int.TryParse(token.Substring(3), out this.bvn) == false)
                        {
                            this.bvn = -2;
                        }
                        continue;
                    }
                }
                if (token.Length >= 4)
                {
                    if (token.Substring(0, 3) == "7Q2")
                    {
                        if (double.TryParse(token.Substring(3), out this.dpt) == false)
                        {
                            this.dpt = 0.0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 6)
                {
                    if (token.Substring(0, 5) == "57QV1")
                    {
                        // Here a value that does not parse gives 0, not -1. Write only skips -1,
                        // so the 0 will be written back as speed 0.
                        if (int.TryParse(token.Substring(5), out this.speed) == false)
                        {
                            this.speed = 0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 8)
                {
                    if (token.Substring(0, 7) == "57QQ1K1")
                    {
                        // -1 means no quality. Write then leaves out the quality token.
                        if (int.TryParse(token.Substring(7), out this.quality) == false)
                        {
                            this.quality = -1;
                        }
                        continue;
                    }
                }
                if (token.Length >= 4)
                {
                    if (token.Substring(0, 4) == "8FI2")
                    {
                        // This is a flag token, like reorientation. It can be set here but never
                        // cleared.
                        this.leadout = true;
                        continue;
                    }
                }
                if (token.Length >= 3)
                {
                    if (token.Substring(0, 3) == "8FG")
                    {
                        if (int.TryParse(token.Substring(3), out this.np) == false)
                        {
                            this.np = 0;
                        }
                        continue;
                    }
                }
                if (token.Length >= 5)
                {
                    if (token.Substring(0, 4) == "8RI0")
                    {
                        if (double.TryParse(token.Substring(4), out this.land) == false)
                        {
                            this.land = double.NaN;
                        }
                        continue;
                    }
                }
                if (token.Length >= 7)
                {
                    if (token.Substring(0, 7) == "8Q8I1K1")
                    {
                        this.piercing = true;
                    }
                }
            }
        }

        /// <summary>
        /// Write a specific buffer.
        /// </summary>
        /// <param name="sb"></param>
        [SuppressMessage("Reliability", "CA2000: Dispose objects before losing scope", Justification = "error in analysis")]
        public void Write(StringBuilder sb, FncUnit unit)
        {
            // A Lead block is written as an "SA" line that starts with TS, or with "**" when TS is
            // empty. A non-lead block is written as a "CO" line.
            if (this.Lead)
            {
                sb.Append("SA ");
                if (this.TS == "")
                {
                    sb.Append("** ");
                }
                else
                {
                    sb.Append(this.TS).Append(' ');
                }
            }
            else
            {
                sb.Append("CO ");
            }
            // X and Y are converted to the target unit. Angles further down are written exactly as
            // stored, because they are not lengths.
            sb.AppendFormat("{0} {1} {2}", this.Face, this.X.ToUnit(unit), this.Y.ToUnit(unit));
            if (this.Lead == false)
            {
                // A non-lead block writes only its radius after the coordinates. The G, tool,
                // bevel and BVN/BVT tokens belong to lead blocks only.
                sb.AppendFormat(" E{0}", this.R.ToUnit(unit));
            }
            else
            {
                // A G of 0 is replaced by 40 before writing. This changes the property on the
                // instance itself, so a later Copy or Write will see 40.
                if (this.G == 0)
                {
                    this.G = 40;
                }
                sb.AppendFormat(" G{0}", this.G);
                // DN is written only when it reads as a positive number. A DN that is empty or not
                // numeric falls back to 0.0 and is left out.
                if (this.DN.ToDouble(0.0) > 0.0)
                {
                    sb.AppendFormat(" n{0}", this.DN);
                }
                if (string.IsNullOrEmpty(this.COD) == false)
                {
                    sb.AppendFormat(" ECO{0}", this.COD);
                }
                // EC is written only when it is strictly positive. Zero and negative values are
                // dropped.
                if (this.ec > 0.0)
                {
                    sb.AppendFormat(" B{0}", this.ec.ToUnit(unit));
                }
                // Any nonzero DPT is written, including negative values. It is converted to the
                // target unit like the other lengths.
                if (this.dpt != 0.0)
                {
                    sb.AppendFormat(" 72{0}", this.dpt.ToUnit(unit));
                }
                // A bevel is written only when both its position and its angle are set. Example:
                // pcA = 2 with angA = NaN writes nothing for bevel A.
                if (double.IsNaN(this.pcA) == false)
                {
                    if (double.IsNaN(this.angA) == false)
                    {
                        sb.AppendFormat(" 8RA{0} 8QA{1}", this.pcA.ToUnit(unit), this.angA);
                    }
                }
                if (double.IsNaN(this.pcB) == false)
                {
                    if (double.IsNaN(this.angB) == false)
                    {
                        sb.AppendFormat(" 8RB{0} 8QB{1}", this.pcB.ToUnit(unit), this.angB);
                    }
                }
                // -2, the default, suppresses the token. Any value of -1 or more is emitted.
                if (this.BVN >= -1)
                {
                    sb.AppendFormat(" 92{0}", this.BVN);
                }
                if (this.BVT >= 0)
                {
                    sb.AppendFormat(" 91{0}", this.BVT);
                }
            }
            // Zero means no angle here, not NaN. The default constructor sets angX and angZ to 0.0
            // so that fresh blocks omit these tokens.
            if (this.angX != 0.0)
            {
                sb.AppendFormat(" 8Q87{0}", this.angX);
            }
            if (this.angZ != 0.0)
            {
                sb.AppendFormat(" 8Q8R{0}", this.angZ);
            }
            // Land uses NaN as its unset marker, unlike angX and angZ, which use zero.
            if (double.IsNaN(this.land) == false)
            {
                sb.AppendFormat(" 8RI0{0}", this.land);
            }
            // Speed, quality and NP use -1, -1 and 0 as their unset markers. Those exact values
            // suppress the token.
            if (this.speed != -1)
            {
                sb.AppendFormat(" 57QV1{0}", this.speed);
            }
            if (this.quality != -1)
            {
                sb.AppendFormat(" 57QQ1K1{0}", this.quality);
            }
            if (this.np != 0)
            {
                sb.AppendFormat(" 8FG{0}", this.np);
            }
            // Each block ends with exactly one platform newline, so the caller can append several
            // blocks one after another.
            sb.Append(Environment.NewLine);
        }

        /// <summary>
        /// Copy this instance.
        /// </summary>
        /// <returns></returns>
        public LeadCutBlock Copy()
        {
            // This returns an independent block built by the copy constructor. Changing the copy,
            // including the G default applied by Write, does not affect this instance.
            return new LeadCutBlock(this);
        }
        #endregion Public Methods
        #endregion Methods
    }
}
