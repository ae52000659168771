/*
 * Holds the dimensions of one CAM profile shape and moves them in and out of a five-line text
 * record. Scanf is called once per line and uses a stage counter to pick which group of fields
 * that line fills, in the order header, main dimensions, secondary dimensions, length group and
 * offset group. Printf and ToString write the same five groups back as comma-separated lines.
 * Affecte fills most fields in one call and marks the record complete. Setting Category through
 * its property recomputes the face count via fun_NbFace, and the IProfileDim members forward to
 * the same properties.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Interfaces;
using ValvoNia.Base.Profile;
using ValvoNia.Base.Tools;
using System;
using System.Globalization;
using System.Linq;

namespace ValvoNia.Cad.Cam.Blocs
{
    #region ShpData
    public class CamShape : CamBase, ICamShape, IProfileDim
    {
        #region Properties

        private Origine reference;
        public Origine Reference { get => reference; set => reference = value; }
        private Profile_Category category;
        /// <summary>
        /// The setter keeps NbFace in step with the category. The constructor and RemoveAll assign
        /// the category field directly, which skips this, so they set NbFace to 0 themselves.
        /// </summary>
        public Profile_Category Category { get => category; set { category = value; fun_NbFace(); } }
        private Unite unit;
        public Unite Unit { get => unit; set => unit = value; }

        private double  h;
        public double H { get => h; set => h = value; }
        private double  b;
        public double B { get => b; set => b = value; }
        private double  c;
        public double C { get => c; set => c = value; }
        private double  a;
        public double A { get => a; set => a = value; }
        private double  e;
        public double E { get => e; set => e = value; }
        private double  r;
        public double R { get => r; set => r = value; }
        private double  h1;
        public double H1 { get => h1; set => h1 = value; }
        private double  b1;
        public double B1 { get => b1; set => b1 = value; }
        private double  c1;
        public double C1 { get => c1; set => c1 = value; }
        private double  a1;
        public double A1 { get => a1; set => a1 = value; }
        private double  e1;
        public double E1 { get => e1; set => e1 = value; }
        private double  r1;
        public double R1 { get => r1; set => r1 = value; }
        private double  r2;
        public double R2 { get => r2; set => r2 = value; }
        private double  length;
        public double Length { get => length; set => length = value; }
        private double  width;
        public double Width { get => width; set => width = value; }
        private double  thickness;
        public double Thickness { get => thickness; set => thickness = value; }
        private double  dx1;
        public double Dx1 { get => dx1; set => dx1 = value; }
        private double  dx2;
        public double Dx2 { get => dx2; set => dx2 = value; }
        private double  nivBas;
        public double NivBas { get => nivBas; set => nivBas = value; }
        private double  ex;
        public double Ex { get => ex; set => ex = value; }
        private double  ey;
        public double Ey { get => ey; set => ey = value; }
        private double  tr;
        public double Tr { get => tr; set => tr = value; }
        private double  tr1;
        public double Tr1 { get => tr1; set => tr1 = value; }
        private double  prc;
        public double Prc { get => prc; set => prc = value; }
        private double  prc1;
        public double Prc1 { get => prc1; set => prc1 = value; }
        private byte[] geo;
        /// <summary>
        /// Geo and Img are stored as given. Scanf never reads them and Printf never writes them, so
        /// they change only through these properties, IProfileDim or Affecte.
        /// </summary>
        public byte[] Geo { get => geo; set => geo=value; }
        private byte[] img;
        public byte[] Img { get => img; set => img = value; }
        private double sect;
        public double Sect { get => sect; set => sect=value; }

        private int nbFace;
        /// <summary>
        /// Written only by fun_NbFace and by the resets in the constructor and RemoveAll.
        /// </summary>
        public int NbFace { get => nbFace;private set => nbFace = value; }
        private int nbShp;
        /// <summary>
        /// Counts Scanf calls. 0 means nothing has been read yet, values 1 to 4 mean that many
        /// lines have been consumed, and Affecte sets it to 5 to mark a complete record.
        /// </summary>
        private int scanStage { get => nbShp; set => nbShp= value; }
        #endregion
        public CamShape()
        {
            // Geo and Img are left at their default null here.
            reference = Origine.NULL; h = 0.0; b = 0.0; c = 0.0; a = 0.0; e = 0.0; r = 0.0; h1 = 0.0; b1 = 0.0; c1 = 0.0; a1 = 0.0; e1 = 0.0; r1 = 0.0; r2 = 0.0; length = 0.0; width = 0.0;
            thickness = 0.0; dx1 = 0.0; dx2 = 0.0; ex = 0.0; ey = 0.0; tr = 0.0; prc = 0.0; prc1 = 0.0; tr1 = 0.0; unit = Unite.Null;sect = 0.0;
            scanStage = 0; nivBas = 0; NbFace = 0; category = Profile_Category.Null;
        }
        #region Read-Write-Display

        /// <summary>
        /// Each call parses one line into the group chosen by scanStage, then advances the stage,
        /// so the lines must arrive in record order.
        /// </summary>
        public override void Scanf(string buffer)
        {
            string[] buf;

            switch (scanStage)
            {
                case 0:
                    // Header line with three tokens. Entries that come back null leave their field
                    // unchanged, here and in every later stage.
                    buf = CCam.space_separation(buffer, 3, true);
                    // The category comes from the character code of the first character of the
                    // token, not from reading the token as a number. For example, the token "A"
                    // gives enum value 65.
                    if (buf[0] != null) Category = (Profile_Category)buf[0][0];
                    // Convert.ToInt32 throws FormatException on a non-numeric token. Because the
                    // increment sits after the switch, a throwing line leaves scanStage where it
                    // was, and the next call retries the same stage.
                    if (buf[1] != null) Reference = (Origine)Convert.ToInt32(buf[1]);
                    if (buf[2] != null) Unit = (Unite)Convert.ToInt32(buf[2]);
                    fun_NbFace();
                    break;
                case 1:
                    buf = CCam.space_separation(buffer, 6, true);
                    if (buf[0] != null) H = ConversionFunctions.StringToDouble(buf[0]);
                    if (buf[1] != null) B = ConversionFunctions.StringToDouble(buf[1]);
                    if (buf[2] != null) C = ConversionFunctions.StringToDouble(buf[2]);
                    if (buf[3] != null) A = ConversionFunctions.StringToDouble(buf[3]);
                    if (buf[4] != null) E = ConversionFunctions.StringToDouble(buf[4]);
                    if (buf[5] != null) R = ConversionFunctions.StringToDouble(buf[5]);
                    // A zero E falls back to A. For example, with A = 8 and E missing or 0, E
                    // becomes 8. A missing E keeps its prior value, and if that value was 0 it
                    // still becomes A.
                    if (E == 0) E = A;
                    break;
                case 2:
                    buf = CCam.space_separation(buffer, 7, true);
                    if (buf[0] != null) H1 = ConversionFunctions.StringToDouble(buf[0]);
                    if (buf[1] != null) B1 = ConversionFunctions.StringToDouble(buf[1]);
                    if (buf[2] != null) C1 = ConversionFunctions.StringToDouble(buf[2]);
                    if (buf[3] != null) A1 = ConversionFunctions.StringToDouble(buf[3]);
                    if (buf[4] != null) E1 = ConversionFunctions.StringToDouble(buf[4]);
                    if (buf[5] != null) R1 = ConversionFunctions.StringToDouble(buf[5]);
                    // Like the other fields, R2 keeps its prior value when a line has fewer than
                    // seven tokens.
                    if (buf[6] != null) R2 = ConversionFunctions.StringToDouble(buf[6]);
                    break;
                case 3:
                    buf = CCam.space_separation(buffer, 6, true);
                    if (buf[0] != null) Length = ConversionFunctions.StringToDouble(buf[0]);
                    if (buf[1] != null) Width = ConversionFunctions.StringToDouble(buf[1]);
                    if (buf[2] != null) Thickness = ConversionFunctions.StringToDouble(buf[2]);
                    if (buf[3] != null) Dx1 = ConversionFunctions.StringToDouble(buf[3]);
                    if (buf[4] != null) Dx2 = ConversionFunctions.StringToDouble(buf[4]);
                    if (buf[5] != null) NivBas = ConversionFunctions.StringToDouble(buf[5]);
                    break;
                case 4:
                    // Sect is cleared before parsing, so a line with only six tokens leaves Sect
                    // at 0 rather than an older value, unlike the other fields.
                    Sect = 0;
                    buf = CCam.space_separation(buffer, 7, true);
                    if (buf[0] != null) Ex = ConversionFunctions.StringToDouble(buf[0]);
                    if (buf[1] != null) Ey = ConversionFunctions.StringToDouble(buf[1]);
                    if (buf[2] != null) Tr = ConversionFunctions.StringToDouble(buf[2]);
                    if (buf[3] != null) Tr1 = ConversionFunctions.StringToDouble(buf[3]);
                    if (buf[4] != null) Prc = ConversionFunctions.StringToDouble(buf[4]);
                    if (buf[5] != null) Prc1 = ConversionFunctions.StringToDouble(buf[5]);
                    if (buf[6] != null) Sect = ConversionFunctions.StringToDouble(buf[6]);
                   
                    break;
            }

            // The counter advances on every call, including stages above 4 where no case matches.
            // A sixth line, or any line after Affecte, is therefore ignored while the counter
            // keeps growing.
            scanStage++;
        }
        public override void Printf(ref string buffer)
        {
            // The header carries the category name plus the reference and unit as integer codes.
            // The numeric lines use InvariantCulture, so 12.5 is written as "12.5" even under a
            // culture whose decimal separator is a comma, and it cannot clash with the comma
            // separators.
            string[] arr = { Category.ToString().Replace("Profile_Category.", string.Empty),",",Convert.ToInt32(Reference).ToString(),",",Convert.ToInt32(Unit).ToString(),"\r\n" };
            string[] arr1 = {string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", H, B, C, A, E, R), "\r\n" };
            string[] arr2 = { string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", H1, B1, C1, A1, E1, R1, R2), "\r\n" };
            string[] arr3 = { string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", Length, Width, Thickness, Dx1, Dx2, NivBas), "\r\n" };
            string[] arr4 = { string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", Ex, Ey, Tr, Tr1, Prc, Prc1, Sect), "\r\n" };
            string buf = string.Concat(arr);
            string buf1 = string.Concat(arr1);
            string buf2 = string.Concat(arr2);
            string buf3 = string.Concat(arr3);
            string buf4 = string.Concat(arr4);
            // Replaces the caller's string with the five lines, each ending in CRLF.
            buffer = buf + buf1 + buf2 + buf3+buf4;
        }
        /// <summary>
        /// Produces exactly the same text as Printf, returned instead of written through a ref
        /// parameter.
        /// </summary>
        public override string ToString()
        {
            string[] arr = { Category.ToString().Replace("Profile_Category.", string.Empty), ",", Convert.ToInt32(Reference).ToString(), ",", Convert.ToInt32(Unit).ToString(), "\r\n" };
            string[] arr1 = { string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", H, B, C, A, E, R), "\r\n" };
            string[] arr2 = { string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", H1, B1, C1, A1, E1, R1, R2), "\r\n" };
            string[] arr3 = { string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", Length, Width, Thickness, Dx1, Dx2, NivBas), "\r\n" };
            string[] arr4 = { string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}", Ex, Ey, Tr, Tr1, Prc, Prc1, Sect), "\r\n" };
            string buf = string.Concat(arr);
            string buf1 = string.Concat(arr1);
            string buf2 = string.Concat(arr2);
            string buf3 = string.Concat(arr3);
            string buf4 = string.Concat(arr4);
            return buf + buf1 + buf2 + buf3 + buf4;
        }
        /// <summary>
        /// True only before any Scanf call, after construction or after RemoveAll. Affecte makes it
        /// false by setting the stage to 5.
        /// </summary>
        public bool isEmpty()
        {
            return scanStage == 0;
        }
        /// <summary>
        /// Returns every scalar field and the stage counter to their constructed values. Geo and
        /// Img are not touched and keep whatever arrays they held.
        /// </summary>
        public void RemoveAll()
        {
            reference = Origine.NULL; h = 0.0; b = 0.0; c = 0.0; a = 0.0; e = 0.0; r = 0.0; h1 = 0.0; b1 = 0.0; c1 = 0.0; a1 = 0.0; e1 = 0.0; r1 = 0.0; r2 = 0.0; length = 0.0; width = 0.0;
            thickness = 0.0; dx1 = 0.0; dx2 = 0.0; ex = 0.0; ey = 0.0; tr = 0.0; prc = 0.0; prc1 = 0.0; tr1 = 0.0; unit = Unite.Null; category = Profile_Category.Null;
            scanStage = 0; NbFace = 0; nivBas = 0; sect = 0;
        }
        /// <summary>
        /// Dx1, Dx2 and NivBas are not parameters, so they keep their current values.
        /// </summary>
        public void Affecte(Origine reference,Profile_Category category, double h, double b, double c, double a, double e, double r, double h1, double b1, double c1, double a1, double e1, double r1, double r2, double ex, double ey,
            double tr, double tr1, double prc, double prc1, double length, double width, double thickness, double sect, Unite unit, byte[] geo, byte[] img)
        {
            // A must be assigned before the E check, because the fallback copies A into E when the
            // given e is 0.
            Reference = reference; Category = category; Unit = unit; H = h; B = b; C = c;A= a; E = e; if (E == 0) E = A; R = r;
            H1 = h1; B1 = b1; C1 = c1;A1= a1; E1 = e1; R1 = r1; R2 = r2;
            Ex = ex; Ey = ey; Tr = tr; Tr1 = tr1; Prc = prc; Prc1 = prc1;
            Geo = geo; Img = img;
            Length = length; Width = width; Thickness = thickness; Sect = sect;
            // Stage 5 makes isEmpty return false and sends any later Scanf call past every case.
            scanStage = 5;
            fun_NbFace();
        }
        /// <summary>
        /// Maps the current category to its face count. For example, Trapezoide gives 4, Fillet
        /// gives 2, Boite gives 3 and Slot gives 1.
        /// </summary>
        private void fun_NbFace()
        {
            switch (category)
            {
                case Profile_Category.Circulaire: nbFace = 3; break;
                case Profile_Category.Tuyau: nbFace = 3; break;
                case Profile_Category.Triangle: nbFace = 3; break;
                case Profile_Category.Boite: nbFace = 3; break;
                case Profile_Category.Coffre: nbFace = 3; break;
                case Profile_Category.Pyramide: nbFace = 3; break;
                case Profile_Category.Cone: nbFace = 3; break;
                case Profile_Category.Prisme: nbFace = 3; break;
                case Profile_Category.Trapezoide: nbFace = 4; break;
                case Profile_Category.TrapezoideV: nbFace = 4; break;
                case Profile_Category.TrapezoideH: nbFace = 4; break;
                case Profile_Category.Rectangular: nbFace = 4; break;
                case Profile_Category.Biais: nbFace = 2; break;
                case Profile_Category.Chanfrein: nbFace = 2; break;
                case Profile_Category.Fillet: nbFace = 2; break;
                case Profile_Category.Cylindre: nbFace = 2; break;
                case Profile_Category.Surfacique: nbFace = 1; break;
                case Profile_Category.Fraise6: nbFace = 1; break;
                case Profile_Category.Fraise2: nbFace = 1; break;
                case Profile_Category.Fraise3: nbFace = 1; break;
                case Profile_Category.Fraise1: nbFace = 1; break;
                case Profile_Category.Fraise8: nbFace = 1; break;
                case Profile_Category.Fraise5: nbFace = 1; break;
                case Profile_Category.Fraise7: nbFace = 1; break;
                case Profile_Category.Fraise4: nbFace = 1; break;
                case Profile_Category.Fraise9: nbFace = 1; break;
                case Profile_Category.Tetra: nbFace = 4; break;
                case Profile_Category.Slot: nbFace = 1; break;
                case Profile_Category.Tambour : nbFace = 4; break;

                // Null, and any category not listed above, gives 0 faces.
                default: nbFace = 0; break;
            }
        }
        #endregion
        #region Interface
        /// <summary>
        /// These explicit members forward through the public properties rather than the fields.
        /// Setting Category through IProfileDim therefore also recomputes NbFace, and the
        /// upper-case EX to PRC1 members map onto Ex to Prc1.
        /// </summary>
        Profile_Category IProfileDim.Category { get => this.Category; set => this.Category = value; }
        Unite IProfileDim.Unit { get => this.Unit; set => this.Unit = value; }
        double IProfileDim.H { get => this.H; set => this.H = value; }
        double IProfileDim.B { get => this.B; set => this.B = value; }
        double IProfileDim.C { get => this.C; set => this.C = value; }
        double IProfileDim.A { get => this.A; set => this.A = value; }
        double IProfileDim.E { get => this.E; set => this.E = value; }
        double IProfileDim.R { get => this.R; set => this.R = value; }
        double IProfileDim.H1 { get => this.H1; set => this.H1 = value; }
        double IProfileDim.B1 { get => this.B1; set => this.B1 = value; }
        double IProfileDim.C1 { get => this.C1; set => this.C1 = value; }
        double IProfileDim.A1 { get => this.A1; set => this.A1 = value; }
        double IProfileDim.E1 { get => this.E1; set => this.E1 = value; }
        double IProfileDim.R1 { get => this.R1; set => this.R1 = value; }
        double IProfileDim.R2 { get => this.R2; set => this.R2 = value; }
        double IProfileDim.EX { get => this.Ex; set => this.Ex = value; }
        double IProfileDim.EY { get => this.Ey; set => this.Ey = value; }
        double IProfileDim.TR { get => this.Tr; set => this.Tr = value; }
        double IProfileDim.TR1 { get => this.Tr1; set => this.Tr1 = value; }
        double IProfileDim.PRC { get => this.Prc; set => this.Prc = value; }
        double IProfileDim.PRC1 { get => this.Prc1; set => this.Prc1 = value; }
        byte[] IProfileDim.GEO { get => this.Geo; set => this.Geo=value; }
        byte[] IProfileDim.IMG { get => this.Img; set => this.Img=value; }

        #endregion
    }
    #endregion
}
