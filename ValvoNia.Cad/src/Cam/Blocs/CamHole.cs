/*
 * Holds one CAM hole as a record of position, diameter, type, five general values V0–V4 and
 * machining data, and converts it between three forms. Scanf parses a space-separated text line
 * into the fields and then adjusts the type. Printf writes the fields back in the same column
 * order through CCam.BUFFER_PERCAGE. GetNewInput turns the hole into an IN_PER10 CamInput whose
 * coordinates are moved into the frame of a CCam. Equals and Match compare holes exactly or within
 * a tolerance, the operators give null-aware equality and an ordering, and GetBoundingBox and
 * Clean read V0–V4 according to Type.
 */
using System;
using System.Linq;
using System.Globalization;
using ValvoNia.Cad.Geometry;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Cam.Blocs{
    public class CamHole : CamBNiv, ICamPoint{
        private double x = 0.0;
        public double X { get { return x; } set { x = value; } }
        private double y = 0.0;
        public double Y { get { return y; } set { y = value; } }
        private double z = 0.0;
        public double Z { get { return z; } set { z = value; } }
        /// <summary>
        /// Scanf may change P_NORMAL to P_OBLONG or P_POINTAGE after parsing, and Clean and
        /// GetBoundingBox both branch on this value.
        /// </summary>
        private CamHoleType type = CamHoleType.P_NORMAL;
        public CamHoleType Type { get { return type; } set { type = value; } }
        private double dia = 0.0;
        public double Dia { get { return dia; } set { dia = value; } }
        /// <summary>
        /// V0–V4 mean different things for each Type. For P_RECT, GetBoundingBox combines V0 and V1
        /// into a half diagonal and uses V2 as an angle in degrees. For P_OBLONG, it pairs V0 with
        /// Dia and also uses V2 as the angle.
        /// </summary>
        private double v0 = 0.0;
        public double V0 { get { return v0; } set { v0 = value; } }
        private double v1 = 0.0;
        public double V1 { get { return v1; } set { v1 = value; } }
        private double v2 = 0.0;
        public double V2 { get { return v2; } set { v2 = value; } }
        private double v3 = 0.0;
        public double V3 { get { return v3; } set { v3 = value; } }
        private double v4 = 0.0;
        public double V4 { get { return v4; } set { v4 = value; } }
        private PercageRef reference = PercageRef.Null;
        public PercageRef Ref { get { return reference; } set { reference = value; } }
        private HoleStatus status = 0;
        public HoleStatus Status { get { return status; } set { status = value; } }
        private int probe = 0;
        public int Probe { get { return probe; } set { probe = value; } }
        private string cod = string.Empty;
        public string Cod { get { return cod; } set { cod = value; } }
        private HoleProcess process;
        public HoleProcess Process { get { return process; } set { process = value; } }
        private HoleType holeType;
        public HoleType HoleType { get { return holeType; } set { holeType = value; } }
        /// <summary>
        /// The equality guards on this setter and the three below only skip writes of the same
        /// value; no other state changes.
        /// </summary>
        private int trueHole = 0;
        public int TrueHole {
            get { return trueHole; }
            set {
                if (value != trueHole) {
                    trueHole = value;
                }
            }
        }
        private double slopedAngleStart = 0;
        public double SlopedAngleStart {
            get { return slopedAngleStart; }
            set {
                if (value != slopedAngleStart) {
                    slopedAngleStart = value;
                }
            }
        }
        private double slopedAngle = 0;
        public double SlopedAngle {
            get { return slopedAngle; }
            set {
                if (value != slopedAngle) {
                    slopedAngle = value;
                }
            }
        }
        private double deltaZ = 0;
        public double DeltaZ {
            get { return deltaZ; }
            set {
                if (value != deltaZ) {
                    deltaZ = value;
                }
            }
        }

        public CamHole(){ }

        /// <summary>
        /// Sets the inherited level before parsing. Scanf never sets niv, so a hole built this way
        /// keeps this level for Equals, Match and the ordering operators.
        /// </summary>
        public CamHole(Niveau niv, string buffer) :
            this() {
            this.niv = niv;
            Scanf(buffer);
        }

        /// <summary>
        /// Copies every field, including niv, through CopyFrom; a null argument throws
        /// NullReferenceException there.
        /// </summary>
        public CamHole(CamHole camHole){
            CopyFrom(camHole);
        }

        public override void Scanf(string buffer){
            // Splits the line into 13 slots. Slots 0–11 are fixed columns in the order Ref, Dia,
            // X, Y, Z, V0–V3, Type, Status, Probe, and slot 12 holds a trailer that is split again
            // below. A null slot leaves its property unchanged.
            string[] tmp = CCam.space_separation(buffer, 13, true);
            if (tmp[0] != null)
                Ref = (PercageRef)tmp[0].ToCharArray()[0];
            if (tmp[1] != null)
                Dia = ConversionFunctions.StringToDouble(tmp[1]);
            if (tmp[2] != null)
                X = ConversionFunctions.StringToDouble(tmp[2]);
            if (tmp[3] != null)
                Y = ConversionFunctions.StringToDouble(tmp[3]);
            if (tmp[4] != null)
                Z = ConversionFunctions.StringToDouble(tmp[4]);
            if (tmp[5] != null)
                V0 = ConversionFunctions.StringToDouble(tmp[5]);
            if (tmp[6] != null)
                V1 = ConversionFunctions.StringToDouble(tmp[6]);
            if (tmp[7] != null)
                V2 = ConversionFunctions.StringToDouble(tmp[7]);
            if (tmp[8] != null)
                V3 = ConversionFunctions.StringToDouble(tmp[8]);
            // Type and Status are read as integers and cast straight to their enums, so a number
            // outside the enum is stored as it is.
            if (tmp[9] != null)
                Type = (CamHoleType)ConversionFunctions.StringToInt(tmp[9]);
            if (tmp[10] != null)
                Status = (HoleStatus)ConversionFunctions.StringToInt(tmp[10]);
            if (tmp[11] != null)
                Probe = ConversionFunctions.StringToInt(tmp[11]);
            if (tmp[12] != null) {
                string[] tmp_code = CCam.space_separation(tmp[12], 8, true);
                // Whether the second trailer token contains '#' selects the layout. With '#', the
                // first token is Cod and every later field sits one slot further right. Without it
                // there is no Cod and V4 comes first. With fewer than two trailer tokens, neither
                // branch runs and all trailer fields keep their earlier values.
                if (tmp_code[1] != null) {
                    if (tmp_code[1].Contains("#")) {
                        if (tmp_code[0] != null)
                            Cod = tmp_code[0];
                        if (tmp_code[1] != null)
                            V4 = ConversionFunctions.StringToDouble(tmp_code[1]);
                        // Process, HoleType and TrueHole use Convert.ToInt32, which throws
                        // FormatException on text that is not an integer.
                        if (tmp_code[2] != null)
                            Process = (HoleProcess)Convert.ToInt32(tmp_code[2]);
                        if (tmp_code[3] != null)
                            HoleType = (HoleType)Convert.ToInt32(tmp_code[3]);
                        if (tmp_code[4] != null)
                            TrueHole = Convert.ToInt32(tmp_code[4]);
                        if (tmp_code[5] != null)
                            SlopedAngleStart = ConversionFunctions.StringToDouble(tmp_code[5]);
                        if (tmp_code[6] != null)
                            SlopedAngle = ConversionFunctions.StringToDouble(tmp_code[6]);
                        if (tmp_code[7] != null)
                            DeltaZ = ConversionFunctions.StringToDouble(tmp_code[7]);
                    }
                    else {
                        // Sets the backing field directly, so a trailer without '#' always leaves
                        // Cod empty.
                        cod = string.Empty;
                        if (tmp_code[0] != null)
                            V4 = ConversionFunctions.StringToDouble(tmp_code[0]);
                        if (tmp_code[1] != null)
                            Process = (HoleProcess)Convert.ToInt32(tmp_code[1]);
                        if (tmp_code[2] != null)
                            HoleType = (HoleType)Convert.ToInt32(tmp_code[2]);
                        if (tmp_code[3] != null)
                            TrueHole = Convert.ToInt32(tmp_code[3]);
                        if (tmp_code[4] != null)
                            SlopedAngleStart = ConversionFunctions.StringToDouble(tmp_code[4]);
                        if (tmp_code[5] != null)
                            SlopedAngle = ConversionFunctions.StringToDouble(tmp_code[5]);
                        if (tmp_code[6] != null)
                            DeltaZ = ConversionFunctions.StringToDouble(tmp_code[6]);
                    }
                }
            }
            else {
                // With no trailer slot, every trailer field is reset to zero or Undefined, so
                // parsing a short line onto an existing hole clears its old trailer data.
                Cod = string.Empty;
                V4 = 0.0;
                Process = HoleProcess.Undefined;
                HoleType = HoleType.Undefined;
                TrueHole = 0;
                SlopedAngleStart = 0.0;
                SlopedAngle = 0.0;
                DeltaZ = 0.0;
            }
            // The oblong test runs first. A P_NORMAL hole with V0 = 5 and Dia = 0 becomes
            // P_OBLONG, not P_POINTAGE. Only a P_NORMAL hole with V0 = 0 and Dia = 0 reaches
            // P_POINTAGE. Other types are never changed here.
            if (Type == CamHoleType.P_NORMAL && V0 != 0)
                Type = CamHoleType.P_OBLONG;
            if (Type == CamHoleType.P_NORMAL && Dia == 0.0)
                Type = CamHoleType.P_POINTAGE;
        }

        /// <summary>
        /// Dia is first rendered by CCam.CamReel at the global hole precision and left-padded to
        /// five characters. Everything is then formatted with the invariant culture, so the decimal
        /// separator does not depend on the machine locale. The arguments follow Scanf's column
        /// order, with Cod before V4 as the '#' branch of Scanf reads them.
        /// </summary>
        public override void Printf(ref string buffer)    {
            string str_dia = CCam.CamReel(Dia, true, (short)GlobalVars.Instance.hole_prec);
            buffer = string.Format(CultureInfo.InvariantCulture, CCam.BUFFER_PERCAGE, (char)Ref, str_dia.PadLeft(5, ' '), X, Y, Z, V0, V1, V2, V3, (int)Type, (int)Status, Probe, Cod, V4, (int)Process, (int)HoleType, TrueHole, SlopedAngleStart, SlopedAngle, deltaZ);
        }

        /// <summary>
        /// Returns exactly the line Printf builds.
        /// </summary>
        public override string ToString() {
            string buffer = string.Empty;
            this.Printf(ref buffer);
            return buffer;
        }

        /// <summary>
        /// Copies all state, including the inherited level. The last three values are assigned to
        /// their backing fields, which has the same effect as their setters because those setters
        /// only store the value. A null argument throws NullReferenceException.
        /// </summary>
        public void CopyFrom(CamHole camHole) {
            niv = camHole.niv;
            Ref = camHole.Ref;
            Dia = camHole.Dia;
            X = camHole.X;
            Y = camHole.Y;
            Z = camHole.Z;
            V0 = camHole.V0;
            V1 = camHole.V1;
            V2 = camHole.V2;
            V3 = camHole.V3;
            V4 = camHole.V4;
            Type = camHole.Type;
            Status = camHole.Status;
            Probe = camHole.Probe;
            Cod = camHole.Cod;
            Process = camHole.Process;
            this.HoleType = camHole.HoleType;
            TrueHole = camHole.TrueHole;
            slopedAngleStart = camHole.SlopedAngleStart;
            slopedAngle = camHole.SlopedAngle;
            deltaZ = camHole.DeltaZ;
        }

        /// <summary>
        /// Returns a constant, so every CamHole gets the same hash and hash-based collections
        /// decide membership through Equals alone. Equal holes therefore always share a hash code.
        /// </summary>
        public override int GetHashCode(){
            return 1;
        }

        /// <summary>
        /// Compares the level, Dia, X, Y, Z, V0–V4, Status, Probe, Cod, Process, HoleType,
        /// TrueHole, the two sloped angles and DeltaZ with exact ==. Ref and Type are not compared.
        /// A NaN in any double field makes a hole unequal even to itself.
        /// </summary>
        public override bool Equals(object obj){
            if (obj == null)
                return false;
            CamHole camHole = obj as CamHole;
            // The cast to object keeps the overloaded == below from calling itself.
            if ((object)camHole == null)
                return false;
            if (niv == camHole.niv &&
                Dia == camHole.Dia &&
                X == camHole.X &&
                Y == camHole.Y &&
                Z == camHole.Z &&
                V0 == camHole.V0 &&
                V1 == camHole.V1 &&
                V2 == camHole.V2 &&
                V3 == camHole.V3 &&
                V4 == camHole.V4 &&
                Status == camHole.Status &&
                Probe == camHole.Probe &&
                Cod == camHole.Cod &&
                Process == camHole.Process &&
                this.HoleType == camHole.HoleType &&
                TrueHole == camHole.TrueHole &&
                SlopedAngleStart == camHole.SlopedAngleStart &&
                slopedAngle == camHole.SlopedAngle &&
                deltaZ == camHole.DeltaZ)
                return (true);
            else
                return (false);
        }

        /// <summary>
        /// Works like Equals but uses CompareFunctions.EqualWithPrecision for the doubles and exact
        /// comparison for the other fields. It returns false for null and, like Equals, does not
        /// compare Ref or Type.
        /// </summary>
        public bool Match(CamHole camHole, double precision){
            if (camHole == null)
                return false;
            // On the AME_ARRIERE and S_RONDEL_ARRIERE levels, Y is compared and Z is ignored. On
            // every other level, Z is compared and Y is ignored. X is compared in both cases.
            if (this.niv == Niveau.AME_ARRIERE || this.niv == Niveau.S_RONDEL_ARRIERE) {
                if (this.niv == camHole.niv &&
                    CompareFunctions.EqualWithPrecision(Dia, camHole.Dia, precision) &&
                    CompareFunctions.EqualWithPrecision(X, camHole.X, precision) &&
                    CompareFunctions.EqualWithPrecision(Y, camHole.Y, precision) &&
                    CompareFunctions.EqualWithPrecision(V0, camHole.V0, precision) &&
                    CompareFunctions.EqualWithPrecision(V1, camHole.V1, precision) &&
                    CompareFunctions.EqualWithPrecision(V2, camHole.V2, precision) &&
                    CompareFunctions.EqualWithPrecision(V3, camHole.V3, precision) &&
                    CompareFunctions.EqualWithPrecision(V4, camHole.V4, precision) &&
                    this.Status == camHole.Status &&
                    this.Probe == camHole.Probe &&
                    this.Cod == camHole.Cod &&
                    this.Process == camHole.Process &&
                    this.HoleType == camHole.HoleType &&
                    this.TrueHole == camHole.TrueHole &&
                    CompareFunctions.EqualWithPrecision(this.SlopedAngleStart, camHole.SlopedAngleStart, precision) &&
                    CompareFunctions.EqualWithPrecision(this.slopedAngle, camHole.SlopedAngle, precision) &&
                    CompareFunctions.EqualWithPrecision(this.deltaZ, camHole.DeltaZ, precision))
                    return (true);
            }
            else {
                if (this.niv == camHole.niv &&
                    CompareFunctions.EqualWithPrecision(Dia, camHole.Dia, precision) &&
                    CompareFunctions.EqualWithPrecision(X, camHole.X, precision) &&
                    CompareFunctions.EqualWithPrecision(Z, camHole.Z, precision) &&
                    CompareFunctions.EqualWithPrecision(V0, camHole.V0, precision) &&
                    CompareFunctions.EqualWithPrecision(V1, camHole.V1, precision) &&
                    CompareFunctions.EqualWithPrecision(V2, camHole.V2, precision) &&
                    CompareFunctions.EqualWithPrecision(V3, camHole.V3, precision) &&
                    CompareFunctions.EqualWithPrecision(V4, camHole.V4, precision) &&
                    this.Status == camHole.Status &&
                    this.Probe == camHole.Probe &&
                    this.Cod == camHole.Cod &&
                    this.Process == camHole.Process &&
                    this.HoleType == camHole.HoleType &&
                    this.TrueHole == camHole.TrueHole &&
                    CompareFunctions.EqualWithPrecision(this.SlopedAngleStart, camHole.SlopedAngleStart, precision) &&
                    CompareFunctions.EqualWithPrecision(this.slopedAngle, camHole.SlopedAngle, precision) &&
                    CompareFunctions.EqualWithPrecision(this.deltaZ, camHole.DeltaZ, precision))
                    return (true);
            }
            return (false);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null cam. The origin comes from cam.reference_origine
        /// for this level and Ref. That origin is then used to combine Y and Z into one signed
        /// value.
        /// </summary>
        public CamInput GetNewInput(CCam cam){
            if (cam == null)
                throw new ArgumentNullException("Argument can not be null.");

            CamInput newInput = new CamInput(encoder, CamInputType.IN_PER10);
            CamInputHolesProperties properties = newInput.GetProperties<CamInputHolesProperties>();

            string str;
            double dtmp;

            properties.Niv = niv;
            properties.Org = cam.reference_origine(properties.Niv, Ref);
            properties.Attr = Type;
            properties.Dia = Dia;
            // X is shifted by the shape's Dx1 and NivBas and formatted in the current culture with
            // at most three decimals. For example, X = 100, Dx1 = 20 and NivBas = 5.25 give
            // "125.25".
            properties.X = string.Format("{0:0.###}", X + cam.Shape.Dx1 + cam.Shape.NivBas);
            properties.V0 = V0;
            properties.V1 = V1;
            properties.V2 = V2;
            properties.V3 = V3;
            properties.V4 = V4;
            properties.Status = (int)Status;
            // D is always "0". E and F start empty, and exactly one of them is filled below.
            properties.D = "0";
            properties.E = "";
            properties.F = "";
            properties.Process = Process;
            properties.Probe = Probe;
            properties.Cod = Cod;
            properties.TypeHole = this.HoleType;
            properties.TrueHole = this.TrueHole;
            properties.SlopedAngleStart = SlopedAngleStart;
            properties.SlopedAngle = this.SlopedAngle;
            properties.DeltaZ = this.DeltaZ;
            // The input is marked P_POINTAGE when Dia and V0–V3 are all zero, whatever Type is. V4
            // is not part of this test, and the hole's own Type is left unchanged.
            if (properties.Dia == 0.0 && properties.V0 == 0.0 && properties.V1 == 0.0 && properties.V2 == 0.0 && properties.V3 == 0.0)
                properties.Attr = CamHoleType.P_POINTAGE;
            // The sign of the combined value picks the slot. For example, -12.5 gives E = "12.5"
            // and F = "", while 12.5 gives F = "12.5". Zero goes to F as "0".
            dtmp = cam.yz_ref(cam.Shape.Reference, properties.Org, Y, Z, niv);
            str = string.Format("{0:0.###}", Math.Abs(dtmp)); //valeur absolue
            if (dtmp < 0) {
                properties.E = str;
            }
            else
                properties.F = str;

            return (newInput);
        }

        /// <summary>
        /// Centres an axis-aligned box on (x, y) using the half extents from SwitchTypeProfile; Z
        /// plays no part.
        /// </summary>
        public BoundingBox2D GetBoundingBox() {
            double X_dim = 0;
            double Y_dim = 0;
            CamHoleType hole_type = this.Type;
            double true_diameter = this.Dia;
            SwitchTypeProfile(hole_type, true_diameter, out X_dim, out Y_dim);
            // The extents are crossed: Y_dim widens the box along x and X_dim along y. For P_RECT
            // with V0 = 6, V1 = 8 and V2 = 0, the half diagonal is 5. Then X_dim = sin 0 × 5 = 0
            // and Y_dim = cos 0 × 5 = 5, so x runs from x − 5 to x + 5 and the box has zero height
            // in y.
            return new BoundingBox2D((this.x - Y_dim), (this.y - X_dim), (this.x + Y_dim), (this.y + X_dim));
        }

        /// <summary>
        /// Both outputs start at zero, so the types grouped before the bare break give a zero-size
        /// box at the hole's centre. A Type outside every listed case throws
        /// InvalidOperationException.
        /// </summary>
        private void SwitchTypeProfile(CamHoleType hole_type, double true_diameter, out double X_dim, out double Y_dim){
            X_dim = 0.0;
            Y_dim = 0.0;
            switch (hole_type) {
                case CamHoleType.P_NORMAL:
                case CamHoleType.P_PERCAGE:
                case CamHoleType.P_POINCON:
                case CamHoleType.P_FILETAGE:
                case CamHoleType.P_FRAISAGE:
                    X_dim = true_diameter / 2.0;
                    Y_dim = true_diameter / 2.0;
                    break;
                case CamHoleType.P_RECT:
                    // Half diagonal of a V0 by V1 rectangle, split between the two outputs by the
                    // sine and cosine of V2 degrees.
                    double max_part_hole = Math.Sqrt(((V0 / 2.0) * (V0 / 2.0)) + ((V1 / 2.0) * (V1 / 2.0)));
                    X_dim = Math.Sin(Geometry.Utility.DegreesToRadians(V2)) * max_part_hole;
                    Y_dim = Math.Cos(Geometry.Utility.DegreesToRadians(V2)) * max_part_hole;
                    break;
                case CamHoleType.P_OBLONG:
                    // Same method with Dia and V0 as the two sides. With Dia = 6, V0 = 8 and V2 =
                    // 90, X_dim is 5 and Y_dim is nearly zero, since the floating-point cosine of
                    // 90 degrees is not exactly zero.
                    double max_oblong = Math.Sqrt(((true_diameter / 2.0) * (true_diameter / 2.0)) + ((V0 / 2.0) * (V0 / 2.0)));
                    X_dim = Math.Sin(Geometry.Utility.DegreesToRadians(V2)) * max_oblong;
                    Y_dim = Math.Cos(Geometry.Utility.DegreesToRadians(V2)) * max_oblong;
                    break;
                case CamHoleType.P_EVASE:
                case CamHoleType.P_LAMAGE:
                    // The largest of Dia, V0 and V2 is used as a circular diameter. For example,
                    // Dia 8, V0 14 and V2 10 give a half extent of 7 on both axes.
                    double diameter = Math.Max(Math.Max(true_diameter, V0), V2);
                    X_dim = diameter / 2.0;
                    Y_dim = diameter / 2.0;
                    break;
                case CamHoleType.P_EBAVURE:
                case CamHoleType.P_POINTAGE:
                case CamHoleType.P_TRAPEZE:
                case CamHoleType.P_BANANE_R:
                case CamHoleType.P_BANANE_O:
                case CamHoleType.P_MORTAISE:
                case CamHoleType.P_NOTCH:
                case CamHoleType.P_TRIANGLE:
                case CamHoleType.P_SPECIAL:
                    break;
                default:
                        throw new InvalidOperationException("Ce type de trou n'est pas reconnu !");
            }
        }

        /// <summary>
        /// Zeroes a fixed set of parameters chosen by the Type at the time of the call. Position,
        /// Ref, Cod, Status, Probe, Process, HoleType and DeltaZ are never touched.
        /// </summary>
        public void Clean(){
            CamHoleType holeType = this.Type;
            switch (holeType) {
                // P_NORMAL clears V0–V4 but keeps Dia, TrueHole and the sloped angles.
                case CamHoleType.P_NORMAL:
                    V0 = V1 = V2 = V3 = V4 = 0.0;
                    break;
                case CamHoleType.P_PERCAGE:
                    V1 = V2 = V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    break;
                case CamHoleType.P_POINCON:
                    V0 = 0.0;
                    V1 = V2 = V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_RECT:
                    Dia = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                // P_OBLONG keeps Dia, V0, V1, V4 and TrueHole, and clears only V2, V3 and the
                // sloped angles.
                case CamHoleType.P_OBLONG:
                    V2 = V3 = 0.0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_FILETAGE:
                    V2 = V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_EVASE:
                    V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_FRAISAGE:
                    V1 = V2 = V3 = V4 = 0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_EBAVURE:
                    Dia = V0 = V1 = V2 = V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_POINTAGE:
                    Dia = V0 = V1 = V2 = V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_NOTCH:
                    Dia = V1 = V2 = V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_LAMAGE:
                    V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_SPECIAL:
                    V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
                case CamHoleType.P_TRAPEZE:
                case CamHoleType.P_BANANE_R:
                case CamHoleType.P_BANANE_O:
                case CamHoleType.P_MORTAISE:
                case CamHoleType.P_TRIANGLE:
                // The listed types and any unknown value end up here and lose Dia and all of
                // V0–V4. SwitchTypeProfile, by contrast, throws for an unknown Type.
                default:
                    Dia = V0 = V1 = V2 = V3 = V4 = 0.0;
                    this.TrueHole = 0;
                    this.SlopedAngle = 0.0;
                    this.SlopedAngleStart = 0.0;
                    break;
            }
        }

        #region ICamPoint Members

        /// <summary>
        /// Each read builds a new CamPoint from the coordinates, so changing the returned object
        /// does not move the hole. Assigning null moves the hole to the origin.
        /// </summary>
        CamPoint ICamPoint.Point {
            get { return new CamPoint(x, y, z); }
            set {
                if (value != null) {
                    X = value.X;
                    Y = value.Y;
                    Z = value.Z;
                }
                else {
                    X = 0.0;
                    Y = 0.0;
                    Z = 0.0;
                }
            }
        }

        #endregion

        /// <summary>
        /// The null checks use object casts so this operator does not call itself. Two nulls are
        /// equal, a single null is unequal, and otherwise Equals decides.
        /// </summary>
        public static bool operator == (CamHole cmp1, CamHole cmp2){
            if ((object)cmp1 == null && (object)cmp2 == null)
                return true;
            if ((object)cmp1 == null && (object)cmp2 != null)
                return false;
            if ((object)cmp1 != null && (object)cmp2 == null)
                return false;
            return cmp1.Equals(cmp2);
        }

        public static bool operator !=(CamHole cmp1, CamHole cmp2){
            return !(cmp1 == cmp2);
        }

        /// <summary>
        /// Orders by level, then X, Y, Z and finally Dia, all compared exactly; a null operand
        /// throws NullReferenceException. Holes that differ only in other fields are neither less
        /// nor greater, yet == may still call them unequal.
        /// </summary>
        public static bool operator <(CamHole cmp1, CamHole cmp2){
            if (cmp1.niv != cmp2.niv)
                return cmp1.niv < cmp2.niv;
            if (cmp1.X != cmp2.X)
                return cmp1.X < cmp2.X;
            if (cmp1.Y != cmp2.Y)
                return cmp1.Y < cmp2.Y;
            if (cmp1.Z != cmp2.Z)
                return cmp1.Z < cmp2.Z;
            return (cmp1.Dia < cmp2.Dia);
        }

        /// <summary>
        /// Built on &lt;: it returns false when cmp1 &lt; cmp2, and otherwise true only if cmp2
        /// &lt; cmp1, so equal keys give false in both directions.
        /// </summary>
        public static bool operator >(CamHole cmp1, CamHole cmp2){
            if (cmp1 < cmp2)
                return false;
            return cmp2 < cmp1;
        }
    }
}
