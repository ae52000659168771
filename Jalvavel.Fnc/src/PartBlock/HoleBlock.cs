using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Fnc.Lut;
using Jalvavel.Fnc.Tools;
using System;
using System.Linq;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// Represents a hole in a workpiece including its geometry, position, depth, face orientation,
    /// and machining parameters.
    /// </summary>
    public class HoleBlock : PartBlockBase, IPartBlock
    {
        #region "Members"

        /// <summary>
        /// Gets or sets the hole diameter in millimeters.
        /// </summary>
        public double Diametre { get => m_diametre; set => m_diametre = value; }

        /// <summary>
        /// Gets or sets the machining face where the hole is located.
        /// </summary>
        public FncFace Face { get => m_face; set => m_face = value; }

        /// <summary>
        /// Gets or sets the X position of the hole in millimeters.
        /// </summary>
        public double X { get => m_x; set => m_x = value; }

        /// <summary>
        /// Gets or sets the X coordinate for the exit tip of the hole.
        /// </summary>
        public double XI { get => m_xi; set => m_xi = value; }

        /// <summary>
        /// Gets or sets the Y coordinate for the exit tip of the hole.
        /// </summary>
        public double YI { get => m_yi; set => m_yi = value; }

        /// <summary>
        /// Gets or sets the Y position of the hole in millimeters.
        /// </summary>
        public double Y { get => m_y; set => m_y = value; }

        /// <summary>
        /// Gets or sets the depth of the hole in millimeters.
        /// </summary>
        public double Depth { get => m_depth; set => m_depth = value; }

        /// <summary>
        /// Gets or sets the side from which the hole affects machining.
        /// </summary>
        public string Side { get => m_side; set => m_side = value; }

        /// <summary>
        /// Gets or sets the PMA dimension in millimeters. NaN indicates no PMA specification.
        /// </summary>
        public double PMA { get => m_pma; set => m_pma = value; }

        /// <summary>
        /// Gets or sets a value determining whether the hole is a pre-hole.
        /// </summary>
        public bool IsPrehole { get => m_isPrehole; set => m_isPrehole = value; }

        /// <summary>
        /// Gets or sets the DN dimension in millimeters. NaN indicates no DN specification.
        /// </summary>
        public double DN { get => m_dn; set => m_dn = value; }

        /// <summary>
        /// Gets or sets the DO dimension in millimeters. NaN indicates no DO specification.
        /// </summary>
        public double DO { get => m_do; set => m_do = value; }

        /// <summary>
        /// Gets or sets the DNI dimension in millimeters. NaN indicates no DNI specification.
        /// </summary>
        public double DNI { get => m_dni; set => m_dni = value; }

        /// <summary>
        /// Gets or sets the M parameter value for the hole.
        /// </summary>
        public int M { get => m_m; set => m_m = value; }

        /// <summary>
        /// Gets or sets the Speed parameter value for the hole. -1 indicates no Speed specification.
        /// </summary>
        public int Speed { get => speed; set => speed = value; }

        /// <summary>
        /// Gets or sets the NP parameter count.
        /// </summary>
        public int NP { get => m_np; set => m_np = value; }

        /// <summary>
        /// Gets or sets the Dw diameter in millimeters.
        /// </summary>
        public double Dw { get => m_dw; set => m_dw = value; }

        /// <summary>
        /// Gets or sets a value determining whether this is a through hole (perçage passant).
        /// </summary>
        public bool TrouPassant { get => m_trouPassant; set=> m_trouPassant = value; }

        /// <summary>
        /// skip
        /// </summary>
        public bool Skip { get => m_Skip; set=> m_Skip = value; }

        /// <summary>
        /// Other-version member: the deburring sides of a hole ("1" outside, "2" inside, both digits
        /// for both) that Jalvavel.Hmi's FNC to panel conversion (159) reads; Read fills nothing in it.
        /// </summary>
        public string G { get; set; } = string.Empty;

        #endregion

        #region "Fields"

        private FncFace m_face;
        private double m_diametre;
        private double m_x;
        private double m_xi;
        private double m_yi;
        private double m_y;
        private double m_depth;
        private double m_dn;
        private double m_do;
        private double m_dni;
        private string m_side;
        private double m_pma;
        private bool m_isPrehole;
        private int m_m;
        private int speed = -1;
        private int m_np;
        private double m_dw;
        private bool m_trouPassant;
        private bool m_Skip;


        #endregion

        #region "Constructor"

        /// <summary>
        /// Initializes a new instance of the <see cref="HoleBlock"/> class.
        /// </summary>
        public HoleBlock() : base()
        {
            m_diametre = 0;

            // Initialize hole-specific properties
            m_face = FncFace.Unknow;
            m_x = 0;
            m_xi = 0;
            m_y = 0;
            m_yi = 0;
            // NaN marks depth and the extra dimensions as unset. Write compares with "> 0", which
            // is false for NaN, so unset values are left out of the output.
            m_depth = double.NaN;
            m_dn = double.NaN;
            m_do = double.NaN;
            m_dni = double.NaN;
            m_pma = double.NaN;
            m_isPrehole = false;
            m_m = 0;
            speed = -1;
            m_np = 0;
            m_dw = 0;
            m_trouPassant = false;
            m_Skip = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HoleBlock"/> class by copying
        /// an existing hole block.
        /// </summary>
        /// <param name="holeBlock">The hole block to copy.</param>
        public HoleBlock(HoleBlock holeBlock) : base(holeBlock)
        {
            // copy constructor
            if (holeBlock == null)
            {
                throw new ArgumentNullException(Properties.Resources.ARGUMENT_NULL);
            }

            // Copy the hole-specific properties
            Face = holeBlock.Face;
            // Every hole field is copied one by one. A new field must be added here as well, or
            // Copy will drop it.
            Diametre = holeBlock.Diametre;
            X = holeBlock.X;
            Y = holeBlock.Y;
            Depth = holeBlock.Depth;
            Side = holeBlock.Side;
            PMA = holeBlock.PMA;
            DN = holeBlock.DN;
            DO = holeBlock.DO;
            DNI = holeBlock.DNI;
            XI = holeBlock.XI;
            YI = holeBlock.YI;
            M = holeBlock.M;
            Speed = holeBlock.Speed;
            NP = holeBlock.NP;
            Dw = holeBlock.Dw;
            TrouPassant = holeBlock.TrouPassant;
            Skip = holeBlock.Skip;
            G = holeBlock.G;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HoleBlock"/> class converted from a LinBlock.
        /// </summary>
        /// <param name="lin">The LinBlock to convert from.</param>
        public HoleBlock(LinBlock lin) : base(lin)
        {
            // LinBlock constructor
            if (lin == null)
            {
                throw new ArgumentNullException(Properties.Resources.ARGUMENT_NULL);
            }

            // Initialize hole-specific properties from LinBlock
                Diametre = lin.Diametre;
            Face = lin.Face;

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HoleBlock"/> class converted from a MatHoleBlock.
        /// </summary>
        /// <param name="mat">The MatHoleBlock to convert from.</param>
        public HoleBlock(MatHoleBlock mat) : base(mat)
        {
            // MatHoleBlock constructor
            if (mat == null)
            {
                throw new ArgumentNullException(Properties.Resources.ARGUMENT_NULL);
            }

            
                // As with LinBlock, only diameter and face are taken over. Depth and the extra
                // dimensions stay 0 rather than NaN.
                Diametre = mat.Diametre;
            Face = mat.Face;
        }

        #endregion

        #region "Methods"
        /// <summary>
        /// Reads hole information from a FNC format buffer.
        /// </summary>
        /// <param name="buffer">The buffer containing FNC format data.</param>
        public void Read(string buffer) { Read(buffer, false); }
        /// <summary>
        /// Reads hole information from a FNC format buffer, optionally using fractional dimensions.
        /// </summary>
        /// <param name="buffer">The buffer containing FNC format data.</param>
        /// <param name="fraction">Whether to use fractional dimensions (false means millimeters).</param>
        public void Read(string buffer, bool fraction, bool m67 = false)
        {
            // The shared fields are parsed first by ReadBase; the token loop below then fills only
            // the hole-specific fields from the same buffer.
            ReadBase(buffer, fraction);
            // Tokens are split on single spaces, so repeated spaces produce empty tokens, which
            // fail every length check and are ignored.
            var parts = buffer.Split(' ');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];

                string[] faces = { FncLut.s_PATH, FncLut.s_PATV, FncLut.s_PAMH, FncLut.s_PAMV };
                // A face token needs at least one character after its two-character face code, and
                // that code must be one of the four face prefixes.
                if (part.Length >= 3 && faces.Contains(part.Substring(0, 2)))
                {
                    FncFace face  = FncFace.Unknow;
                    FncFace fce  = FncFace.Unknow;
                    string fs = null;
                    // A face token may join several faces with '+'. Each piece adds the flag for
                    // its first two characters, and the flags are OR-ed into one bitfield.
                    var pp = part.Split('+');
                    for (int j = 0; j < pp.Length; j++)
                    {
                        var x = pp[j];
                        fce = FncHelper.ToFncFace(x.Substring(0, 2));
                        face |= fce;
                        // Only the last piece's text is kept, so the side and diameter always come
                        // from the last face in the token.
                        fs = x;
                        // With m67, every single face also brings in its paired face: DA with DB,
                        // and DC with DD. A piece that already maps to DA|DB adds nothing more.
                        if (m67)
                        {
                            switch (fce)
                            {
                                case FncFace.DA | FncFace.DB:
                                    // Skipping here is safe because face and fs were already
                                    // updated for this piece.
                                    continue;
                                case FncFace.DA:
                                    face |= FncFace.DB;
                                    break;
                                case FncFace.DB:
                                    face |= FncFace.DA;
                                    break;

                                case FncFace.DC:
                                    face |= FncFace.DD;
                                    break;
                                case FncFace.DD:
                                    face |= FncFace.DC;
                                    break;
                            }
                        }
                    }
                    Face = face;
                    // This strips the two-character face code from the last piece, leaving an
                    // optional side marker followed by the diameter text.
                    string l = fs.Substring(2);
                    int offset = 0;
                    // Try to detect side indicator.
                    if (l.Length > 2)
                    {
                        // "RF" is tested before the single letters so it is not taken as side "R"
                        // with "F" left in the number. The length must be over 2, so at least one
                        // character follows the marker.
                        if (l.Substring(0, 2) == "RF")
                        {
                            Side = l.Substring(0, 2);
                            offset = 2;
                        }
                    }
                    // A single F or R is accepted only when "RF" did not match, and only if at
                    // least one character follows it.
                    if (offset == 0 && l.Length > 1)
                    {
                        if (l.Substring(0, 1) == "F" || l.Substring(0, 1) == "R")
                        {
                            Side = l.Substring(0, 1);
                            offset = 1;
                        }
                    }

                    // Text that does not parse gives a diameter of 0 instead of throwing.
                    // double.TryParse uses the current culture's decimal separator.
                    if (!double.TryParse(l.Substring(offset), out var diametre)) { diametre = 0; }

                    if (fraction)
                    {
                        // In fraction mode the same text goes through GetPiedPouce and is divided
                        // by 25.4. The TryParse result is then unused.
                        Diametre = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(l.Substring(offset)) / 25.4;
                    }
                    else
                    {
                        Diametre = diametre;
                    }

                }
                else
                {
                    // For these three TS values an "LCC*" token is handled only here. Because this
                    // is an else-if chain, the later LCC* branch that sets COD runs only for other
                    // TS values.
                    if ((FncLut.s_PALFC == TS || FncLut.s_PALFH == TS || FncLut.s_PALRC == TS)
                        && part.Length >= 4 && part.Substring(0, 4) == "LCC*")
                    {
                        // Only a 14-character token is used. Characters 6 and 7 are read as the
                        // diameter, with 0 passed as the fallback.
                        if (part.Count() == 14)
                        {
                            Diametre = part.Substring(6, 2).ToDouble(0);
                        }
                    }
                    else if (part.Length >= 3 && part.Substring(0, 2) == "DX")
                    {
                        if (!double.TryParse(part.Substring(2), out var v)) { v = 0; }

                        if (fraction)
                        {
                            XI = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(1)) / 25.4;
                        }
                        else
                        {
                            XI = v;
                        }

                    }
                    else if (part.Length >= 2 && part.Substring(0, 1) == "X")
                    {
                        // The "DX" and "DY" branches come first, but "X" and "Y" tokens never
                        // start with D, so they reach their own branches whatever the order.
                        if (!double.TryParse(part.Substring(1), out var v)) { v = 0; }

                        if (fraction)
                        {
                            X = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(1)) / 25.4;
                        }
                        else
                        {
                            X = v;
                        }

                    }
                    else if (part.Length >= 3 && part.Substring(0, 2) == "DY")
                    {
                        if (!double.TryParse(part.Substring(2), out var v)) { v = 0; }

                        if (fraction)
                        {
                            YI = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(1)) / 25.4;
                        }
                        else
                        {
                            YI = v;
                        }

                    }
                    else if (part.Length >= 2 && part.Substring(0, 1) == "Y")
                    {
                        if (!double.TryParse(part.Substring(1), out var v)) { v = 0; }

                        if (fraction)
                        {
                            Y = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(1)) / 25.4;
                        }
                        else
                        {
                            Y = v;
                        }

                    }
                    // Parse measurement values
                    else if (part.Length > 2 && part.Substring(0, 2) == "PR")
                    {
                        // Depth is written only when a "PR" token is present; otherwise it keeps
                        // its NaN default.
                        Depth = 0;

                        if (!double.TryParse(part.Substring(2), out var v)) { v = 0; }

                        if (fraction)
                        {
                            Depth = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(2)) / 25.4;
                        }
                        else
                        {
                            Depth = v;
                        }

                    }
                    else if (part.Length >= 4 && part.Substring(0, 3) == "34=")
                    {
                        // When parsing fails, DNI, DN, DO and PMA fall back to NaN, keeping the
                        // "no specification" meaning. Positions, by contrast, fall back to 0.
                        DNI = double.NaN;

                        if (!double.TryParse(part.Substring(3), out var v)) { v = double.NaN; }

                        if (fraction)
                        {
                            DNI = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(3)) / 25.4;
                        }
                        else
                        {
                            DNI = v;
                        }
                    }
                    else if (part.Length >= 3 && part.Substring(0, 2) == "33")
                    {
                        DN = double.NaN;

                        if (!double.TryParse(part.Substring(2), out var v)) { v = double.NaN; }

                        if (fraction)
                        {
                            DN = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(2)) / 25.4;
                        }
                        else
                        {
                            DN = v;
                        }
                    }
                    else if (part.Length >= 3 && part.Substring(0, 2) == "32")
                    {
                        DO = double.NaN;

                        if (!double.TryParse(part.Substring(2), out var v)) { v = double.NaN; }

                        if (fraction)
                        {
                            DO = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(2)) / 25.4;
                        }
                        else
                        {
                            DO = v;
                        }
                    }
                    else if (part.Length > 3 && part.Substring(0, 3) == "31=")
                    {
                        PMA = double.NaN;

                        if (!double.TryParse(part.Substring(3), out var v)) { v = double.NaN; }

                        if (fraction)
                        {
                            PMA = ValvoNia.Base.Tools.ConversionFunctions.GetPiedPouce(part.Substring(3)) / 25.4;
                        }
                        else
                        {
                            PMA = v;
                        }
                    }
                    else if (part.Length >= 4 && part.Substring(0, 1) == "N")
                    {
                        // An "N" token needs at least three characters after the N and sets M. A
                        // value that does not parse becomes 0.
                        if (!int.TryParse(part.Substring(1), out var v)) { v = 0; }
                        M = v;
                    }
                    else if (part.Length >= 6 && part.Substring(0, 5) == "09fh1")
                    {
                        if (!int.TryParse(part.Substring(5), out var v)) { v = 0; }
                        // Assigning the field directly is the same as setting Speed. A value that
                        // does not parse becomes 0, not the -1 "unset" marker.
                        speed = v;
                    }
                    // CO
                    else if (part.Length >= 3 && part.Substring(0, 2) == "CO")
                    {
                        if (!int.TryParse(part.Substring(2), out var v)) { v = 0; }
                        NP = v;
                    }
                    // DW06
                    else if (part.Length >= 3 && part.Substring(0, 2) == "DW")
                    {
                        if (!double.TryParse(part.Substring(2), out var v)) { v = 0; }
                        Dw = v;
                    }
                    else if (part.Length >= 5 && part.Substring(0, 4) == "LCC*")
                    {
                        COD = part.Substring(4);
                    }
                    else if (part.Length >= 5 && part.Substring(0, 4) == "09:=")
                    {
                        // Any positive integer after "09:=" sets Skip. Zero, a negative number or
                        // text that does not parse clears it.
                        Skip = part.Substring(4).ToInt32(0) > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the hole block to a string builder in FNC format.
        /// </summary>
        /// <param name="sb">The StringBuilder to write the data to.</param>
        public void Write(StringBuilder sb, FncUnit unit)
        {
            // For a through hole the "MAC FGPP01*" line is written both before and after the hole
            // line, wrapping it.
            if (TrouPassant)
                sb.Append(string.Format("MAC FGPP01*" + Environment.NewLine));

            // Get all unique faces from the Face bitfield
            var faces = FncHelper.GetUniqueFace(Face);

            // Create a separate hole line for each face
            for (int i = 0; i < faces.Length; i++)
            {
                // One segment is written for each distinct face in the bitfield, all with the same
                // diameter, depth and position.
                var currentFace = faces[i];

                // Each segment is TS, then the face string, then the diameter with two decimals
                // and a '*'. For example, a diameter of 8 gives "8.00*" under a culture that uses
                // '.' as decimal separator.
                sb.Append(string.Format("{0}{1}{2:0.00}*", TS, FncHelper.ToFaceString(currentFace), Diametre));

                // Add profondeur only if positive
                if (Depth > 0)
                {
                    // Depth is written with three decimals; a depth of 12.5 becomes "PR12.500".
                    sb.Append(string.Format("PR{0:0.000}", Depth));
                }
                if (DO > 0)
                {
                    sb.Append(string.Format("34={0:0.00}", DO));
                }
                if (M > 0)
                {
                    sb.Append(string.Format("31={0:0.00}", M));
                }
                // X and Y are converted to the target unit with ToUnit and always written, even
                // when zero.
                sb.Append(string.Format("DX{0:0.000}DY{1:0.000}", FncHelper.ToUnit(X, unit), FncHelper.ToUnit(Y, unit)));
                // -1 is the "no speed" marker set in the constructor.
                if (speed != -1)
                {
                    sb.AppendFormat("09fh1{0}", speed);
                }
                if (NP != 0)
                {
                    sb.AppendFormat("N{0}", NP);

                }
                if (Dw > 0)
                {
                    sb.AppendFormat("DW{0:0.00}", Dw);

                }
                // COD must not be null here, or reading Length throws.
                if (COD.Length > 0)
                {
                    sb.AppendFormat("LCC*{0}", COD);

                }
                if (Skip)
                {
                    sb.AppendFormat("09:=1");

                }

            }

            // A single newline follows all face segments, so the segments for every face end up on
            // one line.
            sb.Append(System.Environment.NewLine);

            if (TrouPassant)
                sb.Append(string.Format("MAC FGPP01*" + Environment.NewLine));
        }

        /// <summary>
        /// Copy goes through the copy constructor, so it copies the base fields as well as the hole
        /// fields.
        /// </summary>
        public HoleBlock Copy()
        {
            return new HoleBlock(this);
        }
        #endregion
    }
}
