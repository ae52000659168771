/*
 * Holds the header fields of one part and converts them to and from a text form in which each
 * field is a code prefix followed directly by its value. Read splits its input on spaces and gives
 * each token to the field whose code starts it, leaving fields that have no matching token
 * unchanged. Write appends one field per line in a fixed order. It writes the first ten lines
 * every time, with the position line blank when there is no position, and writes each later line
 * only when its value differs from that field's default. ToString runs Write with the part's own
 * unit, and Copy and the copy constructor duplicate every property. Both the numeric parsing and
 * the formatting use the current culture, so a round trip needs the same culture on both sides.
 */
using Jalvavel.Fnc.Lut;
using Jalvavel.Fnc.Parameters;
using System;
using System.Linq;
using System.Text;

namespace Jalvavel.Fnc.PartBlock
{
    /// <summary>
    /// Header part BLOCK 
    /// </summary>
    public class PartHeadBlock : IPartBlock
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PartHeadBlock()
        {
        }

        /// <summary>
        /// Another constructor
        /// </summary>
        /// <param name="partHeadBlock"></param>
        public PartHeadBlock(PartHeadBlock partHeadBlock)
        {
            // Every property is copied, Ox, Ca, Cb and Cc included.
            this.Contract = partHeadBlock.Contract;
            // Description is assigned through its property, so its null and length rules run
            // again; the source can only hold 30 characters or fewer, so this assignment cannot
            // throw.
            this.Ox = partHeadBlock.Ox;
            this.Ca = partHeadBlock.Ca;
            this.Cb = partHeadBlock.Cb;
            this.Cc = partHeadBlock.Cc;
            this.Raf = partHeadBlock.Raf;
            this.WorkingArea = partHeadBlock.WorkingArea;
            this.GrossWeight = partHeadBlock.GrossWeight;
            this.Unite = partHeadBlock.Unite;
            this.Description = partHeadBlock.Description;
            this.Drawing = partHeadBlock.Drawing;
            this.Position = partHeadBlock.Position;
            this.Profil = partHeadBlock.Profil;
            this.Lpc = partHeadBlock.Lpc;
            this.NetWeight = partHeadBlock.NetWeight;
            this.Sa = partHeadBlock.Sa;
            this.PointProbeEnable = partHeadBlock.PointProbeEnable;
            this.Lp = partHeadBlock.Lp;
            this.RunOffSkip = partHeadBlock.RunOffSkip;
            this.Quantity = partHeadBlock.Quantity;
            this.Mark = partHeadBlock.Mark;
            this.StationNumber = partHeadBlock.StationNumber;
            this.Rai = partHeadBlock.Rai;
            this.Rbf = partHeadBlock.Rbf;
            this.Material = partHeadBlock.Material;
            this.Rbi = partHeadBlock.Rbi;
            this.ProfilCode = partHeadBlock.ProfilCode;
            this.Ta = partHeadBlock.Ta;
        }

        /// <summary>
        /// Contract code
        /// </summary>
        private string contract = string.Empty;
        /// <summary>
        /// Write puts this value straight after the begin code on the first line of the block.
        /// </summary>
        public string Contract { get { return contract; } set { contract = value; } }

        /// <summary>
        /// Drawing reference
        /// </summary>
        private string drawing = string.Empty;
        public string Drawing { get { return drawing; } set { drawing = value; } }

        /// <summary>
        /// Mar kview
        /// </summary>
        private string mark = string.Empty;
        public string Mark { get { return mark; } set { mark = value; } }

        /// <summary>
        /// Position of the profil in the plan
        /// </summary>
        private string position  = string.Empty;
        /// <summary>
        /// When this is empty, Write outputs a blank line in its place so the later lines keep
        /// their positions.
        /// </summary>
        public string Position { get { return position; } set { position = value; } }

        /// <summary>
        /// Material of the profile
        /// </summary>
        private string material = string.Empty;
        public string Material { get { return material; } set { material = value; } }

        /// <summary>
        /// Profil code
        /// </summary>
        private string profilCode = string.Empty;
        /// <summary>
        /// Read tests this three-character code before the two-character profile code, so a
        /// profile-code token is never taken as a profile name.
        /// </summary>
        public string ProfilCode { get { return profilCode; } set { profilCode = value; } }

        /// <summary>
        /// Profile name
        /// </summary>
        private string profil = string.Empty;
        public string Profil { get { return profil; } set { profil = value; } }

        /// <summary>
        /// Profil length total
        /// </summary>
        private double lp;
        /// <summary>
        /// If the value after the length code does not parse, it becomes 0. Write always emits it,
        /// converted to the target unit and rounded to two decimals.
        /// </summary>
        public double Lp { get { return lp; } set { lp = value; } }

        private double ox;
        public double Ox { get { return ox; } set { ox = value; } }

        /// <summary>
        /// SM: default -1 : The station number for machine selection
        /// </summary>
        private int stationNumber = -1;
        /// <summary>
        /// Read stores 0, not -1, when the value after the station code fails to parse, so a bad
        /// value is written back as 0 instead of being left out.
        /// </summary>
        public int StationNumber { get { return stationNumber; } set { stationNumber = value; } }

        /// <summary>
        /// SM : default -1 A zone and a pre-programmed software routine
        /// </summary>
        /// <remarks>To define a machine sequence methodology for a particular task type.
        /// Each number will represent a different progression in how the part will be selected by the machine.
        /// For example: WA01 - Max length cut compensation check, 1 - material handler response</remarks>
        private int workingArea = -1;
        /// <summary>
        /// A token that is exactly the five-character code with nothing after it parses an empty
        /// string and sets 0, so Write will then emit it.
        /// </summary>
        public int WorkingArea { get { return workingArea; } set { workingArea = value; } }

        /// <summary>
        /// Desactivate roller movement default -1
        /// </summary>
        private int runOffSkip = -1;
        /// <summary>
        /// A value that fails to parse resets this to -1, and the next Write then drops the line.
        /// </summary>
        public int RunOffSkip { get { return runOffSkip; } set { runOffSkip = value; } }

        /// <summary>
        /// Enable probe detection default -1 : 0,Probe detection   disabled; 1,Probe detection enabled
        /// </summary>
        private int pointProbeEnable = -1;
        /// <summary>
        /// As with RunOffSkip, a value that fails to parse gives -1 and the line is left out on
        /// output.
        /// </summary>
        public int PointProbeEnable { get { return pointProbeEnable; } set { pointProbeEnable = value; } }

        /// <summary>
        /// SA : Start angle
        /// </summary>
        private double sa;
        /// <summary>
        /// Write emits this only when it is greater than 0, so a negative start angle is dropped on
        /// output.
        /// </summary>
        public double Sa { get { return sa; } set { sa = value; } }

        /// <summary>
        /// TA : Support angle
        /// </summary>
        private double ta;
        public double Ta { get { return ta; } set { ta = value; } }

        /// <summary>
        /// RPC part compensate
        /// </summary>
        private double lpc;
        /// <summary>
        /// Read finds this under a three-character code checked inside the total-length branch;
        /// Write emits it only when it is positive.
        /// </summary>
        public double Lpc { get { return lpc; } set { lpc = value; } }

        /// <summary>
        /// Unit of bar
        /// </summary>
        private FncUnit unite;
        /// <summary>
        /// Read falls back to Millimeter when the value is not an integer. Write emits the integer
        /// value, and ToString also uses it as the target unit.
        /// </summary>
        public FncUnit Unite { get { return unite; } set { unite = value; } }

        /// <summary>
        /// Angle initial coefficent A
        /// </summary>
        private double rai;
        /// <summary>
        /// Read can set this either from its own code or as the first half of the combined RA pair.
        /// Write only ever emits the combined pair.
        /// </summary>
        public double Rai { get { return rai; } set { rai = value; } }

        /// <summary>
        /// Angle set point end coefficent A
        /// </summary>
        private double raf;
        public double Raf { get { return raf; } set { raf = value; } }

        /// <summary>
        /// Angle initial coefficent B
        /// </summary>
        private double rbi;
        /// <summary>
        /// Read fills this either from its own code or from the first half of the RB pair.
        /// </summary>
        public double Rbi { get { return rbi; } set { rbi = value; } }

        /// <summary>
        /// Angle set point end coefficent B
        /// </summary>
        private double rbf;
        public double Rbf { get { return rbf; } set { rbf = value; } }

        /// <summary>
        /// Quantity
        /// </summary>
        private int quantity;
        /// <summary>
        /// A value that fails to parse gives 1 rather than 0. A new instance that never reads a
        /// quantity token keeps 0 and writes 0.
        /// </summary>
        public int Quantity { get { return quantity; } set { quantity = value; } }

        /// <summary>
        /// opening dimenssion
        /// </summary>
        private double ca;
        /// <summary>
        /// Read falls back to 0 when the value after this code does not parse.
        /// </summary>
        public double Ca { get { return ca; } set { ca = value; } }

        /// <summary>
        /// opening dimenssion
        /// </summary>
        private double cb;
        public double Cb { get { return cb; } set { cb = value; } }


        /// <summary>
        /// opening dimenssion
        /// </summary>
        private double cc;
        public double Cc { get { return cc; } set { cc = value; } }

        /// <summary>
        /// Description standart
        /// </summary>
        private string description = string.Empty;  
        /// <summary>
        /// Read goes through this setter too, so the 30-character limit applies to parsed text as
        /// well as to direct assignment.
        /// </summary>
        public string Description{
            get
            {
                return description;
            }
            set
            {
                // Null is stored as empty, which keeps the field non-null for Write's comparison
                // with string.Empty.
                if (value is null)
                {
                    description = string.Empty;
                    return;
                }

                // A 31-character value throws here and the previous description stays. Called from
                // Read, the exception leaves Read part-way, with earlier tokens already applied.
                if (value.Length > 30)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }

                description = value;
            }
        }

        /// <summary>
        /// gross weight total of the part
        /// </summary>
        private double grossWeight;
        /// <summary>
        /// Write emits this only when it is greater than 0, with default number formatting.
        /// </summary>
        public double GrossWeight { get { return grossWeight; } set { grossWeight = value; } }

        /// <summary>
        /// net weight total of the part
        /// </summary>
        private double netWeight;
        public double NetWeight { get { return netWeight; } set { netWeight = value; } }

        /// <summary>
        /// Literal parsing
        /// 1. BEGIN:PARTHEADER ou sans
        /// </summary>
        /// <param name="buffer"></param>
        public void Read(string buffer)
        {
            // 1. BEGIN header
            var lines = buffer.Split(' ');
            // A null buffer throws at the Split above. When the buffer starts with the begin code,
            // it is not split into fields: with three tokens, for example, the array becomes the
            // whole buffer followed by two empty strings. The buffer is then matched as a single
            // token, and the empty strings fail every length check. Otherwise the split is on
            // single spaces, so a value cannot hold a space, and consecutive spaces yield empty
            // tokens that are skipped.
            if (buffer.Length >= 4 && buffer.Substring(0, 4) == FncLut.PARTHEADER_BEGIN)
            {
                // Current value cannot be the first
                if (lines.Length > 1)
                {
                    lines[0] = buffer;
                    // Index 0 keeps the whole buffer and every later index from 1 to Length - 1 is
                    // cleared.
                    for (int n = 0; n < lines.Length - 1; n++)
                    {
                        lines[n + 1] = "";
                    }
                }
            }

            // Only the first matching branch in this chain runs for each token, so if one code
            // begins with another, the longer one must be tested first. Tokens that match no code
            // are ignored, and fields with no token keep their current values, so reading into an
            // instance that already holds data merges the two.
            foreach (var line in lines)
            {
                // String fields take the rest of the token verbatim. The length test requires at
                // least one character after a two-character code, so a bare code leaves the field
                // unchanged.
                if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_CONTRACT) contract = line.Substring(2);
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_DRAWING) drawing = line.Substring(2);
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_MARK) mark = line.Substring(2);
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_MATERIAL) material = line.Substring(2);
                else if (line.Length >= 5 && line.Substring(0, 4) == FncLut.PARTHEADER_DESCRIPTION) Description = line.Substring(4);
                else if (line.Length >= 5 && line.Substring(0, 4) == FncLut.PARTHEADER_POSITION) position = line.Substring(4);
                else if (line.Length >= 4 && line.Substring(0, 3) == FncLut.PARTHEADER_PROFILCODE) profilCode = line.Substring(3);
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_PROFILE) profil = line.Substring(2);
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_LENGTH)
                {
                    // The compensate code is tested inside the total-length branch, so a
                    // compensate token never reaches the Lp parse below.
                    if (line.Length >= 4 && line.Substring(0, 3) == FncLut.PARTHEADER_LENGTH_COMPENSATE)
                    {
                        if (!double.TryParse(line.Substring(3), out lpc))
                        {
                            lpc = 0;
                        }

                        // Without this, the compensate token would also be parsed from index 2 as
                        // a total length and would overwrite lp.
                        continue;
                    }
                    if (!double.TryParse(line.Substring(2), out lp))
                    {
                        lp = 0;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_START_ANGLE)
                {
                    if (!double.TryParse(line.Substring(2), out sa))
                    {
                        sa = 0;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_ANGLE_SUPPORT)
                {
                    if (!double.TryParse(line.Substring(2), out ta))
                    {
                        ta = 0;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_QUANTITY)
                {
                    // Unlike the other numeric fields, a bad quantity falls back to 1.
                    if (!int.TryParse(line.Substring(2), out quantity))
                    {
                        quantity = 1;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_UNITE)
                {
                    // A non-integer value selects Millimeter and skips the cast below.
                    var unitInt = 0;
                    if (!int.TryParse(line.Substring(2), out unitInt))
                    {
                        unite = FncUnit.Millimeter;
                        continue;
                    }
                    try
                    {
                        unite = (FncUnit)unitInt;
                    }
                    catch
                    {
                        unite = FncUnit.Millimeter;
                    }

                }
                else if (line.Length >= 4 && line.Substring(0, 3) == FncLut.PARTHEADER_RAI)
                {
                    // The separate three-character codes for the four coefficients are tested
                    // before the combined RA and RB pair codes.
                    if (!double.TryParse(line.Substring(3), out rai))
                    {
                        rai = 0;
                    }
                }
                else if (line.Length >= 4 && line.Substring(0, 3) == FncLut.PARTHEADER_RAF)
                {
                    if (!double.TryParse(line.Substring(3), out raf))
                    {
                        raf = 0;
                    }
                }
                else if (line.Length >= 4 && line.Substring(0, 3) == FncLut.PARTHEADER_RBI)
                {
                    if (!double.TryParse(line.Substring(3), out rbi))
                    {
                        rbi = 0;
                    }
                }
                else if (line.Length >= 4 && line.Substring(0, 3) == FncLut.PARTHEADER_RBF)
                {
                    if (!double.TryParse(line.Substring(3), out rbf))
                    {
                        rbf = 0;
                    }
                }
                else if (line.Length > FncLut.PARTHEADER_RA.Length && line.Substring(0, FncLut.PARTHEADER_RA.Length) == FncLut.PARTHEADER_RA)
                {
                    // The combined code carries both coefficients: a value of 2.5;1 sets rai to
                    // 2.5 and raf to 1, and a value of 3 with no separator sets rai to 3 and raf
                    // to 0.
                    ReadPair(line.Substring(FncLut.PARTHEADER_RA.Length), out rai, out raf);
                }
                else if (line.Length > FncLut.PARTHEADER_RB.Length && line.Substring(0, FncLut.PARTHEADER_RB.Length) == FncLut.PARTHEADER_RB)
                {
                    ReadPair(line.Substring(FncLut.PARTHEADER_RB.Length), out rbi, out rbf);
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_CA)
                {
                    if (!double.TryParse(line.Substring(2), out ca))
                    {
                        ca = 0;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_CB)
                {
                    if (!double.TryParse(line.Substring(2), out cb))
                    {
                        cb = 0;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_CC)
                {
                    if (!double.TryParse(line.Substring(2), out cc))
                    {
                        cc = 0;
                    }
                }
                else if (line.Length >= 5 && line.Substring(0, 4) == FncLut.PARTHEADER_STATION)
                {
                    // The station code has four characters, so the number starts at index 4.
                    if (!int.TryParse(line.Substring(4), out stationNumber))
                    {
                        stationNumber = 0;
                    }
                }
                else if (line.Length >= 5 && line.Substring(0, 5) == FncLut.PARTHEADER_WORKING_AREA)
                {
                    if (!int.TryParse(line.Substring(5), out workingArea))
                    {
                        workingArea = 0;
                    }
                }
                else if (line.Length >= 6 && line.Substring(0, 6) == FncLut.PARTHEADER_RUNOFF)
                {
                    // The run-off code has six characters, so a token holding only the code parses
                    // an empty string and resets the field to -1.
                    if (!int.TryParse(line.Substring(6), out runOffSkip))
                    {
                        runOffSkip = -1;
                    }
                }
                else if (line.Length >= 5 && line.Substring(0, 5) == FncLut.PARTHEADER_POINT_PROBE)
                {
                    if (!int.TryParse(line.Substring(5), out pointProbeEnable))
                    {
                        pointProbeEnable = -1;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_GROSS_WEIGHT)
                {
                    if (!double.TryParse(line.Substring(2), out grossWeight))
                    {
                        grossWeight = 0;
                    }
                }
                else if (line.Length >= 3 && line.Substring(0, 2) == FncLut.PARTHEADER_NET_WEIGHT)
                {
                    if (!double.TryParse(line.Substring(2), out netWeight))
                    {
                        netWeight = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Write the bloc
        /// </summary>
        /// <param name="sb"></param>
        /// <param name="unit"></param>
        public void Write(StringBuilder sb, FncUnit unit)
        {
            // Every line ends with Environment.NewLine. Lengths and angles pass through
            // FncHelper.ToUnit with the unit argument and are formatted with two decimals, while
            // the unit line always carries the stored unite as an integer, whatever unit is
            // passed.
            sb.AppendFormat("{0}{1}" + Environment.NewLine,FncLut.PARTHEADER_BEGIN, contract);
            sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_DRAWING, drawing);
            sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_MARK, mark);
            // The position slot is filled with a blank line when there is no position, so the
            // material and later lines stay in the same place.
            if (!string.IsNullOrEmpty(position))
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_POSITION, position);
            else 
                sb.Append(Environment.NewLine);
            sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_MATERIAL, material);
            sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_QUANTITY, quantity);
            sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_UNITE, (int)unite);
            // The 0.00 format rounds to two decimals, for example 1234.567 gives 1234.57, with the
            // current culture's decimal separator.
            sb.AppendFormat("{0}{1:0.00}" + Environment.NewLine, FncLut.PARTHEADER_LENGTH,FncHelper.ToUnit(lp, unit));
            sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_PROFILCODE, profilCode);
            sb.AppendFormat("{0}{1}"+ Environment.NewLine, FncLut.PARTHEADER_PROFILE, profil);

            // Length compensate is only write when it is positive.
            if (lpc > 0)
            {
                // The compensate line is written whatever the total length is.
                sb.AppendFormat("{0}{1:0.00}" + Environment.NewLine, FncLut.PARTHEADER_LENGTH_COMPENSATE, FncHelper.ToUnit(lpc, unit));
            }
            
            // A zero or negative angle is not written, so reading the block back leaves sa at
            // whatever the reading instance already held.
            if (sa > 0)
            {
                sb.AppendFormat("{0}{1:0.00}" + Environment.NewLine, FncLut.PARTHEADER_START_ANGLE, FncHelper.ToUnit(sa, unit));
            }

            if (ta > 0)
            {
                sb.AppendFormat("{0}{1:0.00}" + Environment.NewLine, FncLut.PARTHEADER_ANGLE_SUPPORT, FncHelper.ToUnit(ta, unit));
            }

            // Math.Abs makes any nonzero value count, so a negative coefficient is still written,
            // unlike the positive-only test used for Sa and Ta. The pair values use default number
            // formatting rather than two decimals.
            if (Math.Abs(rai) > 0 || Math.Abs(raf) > 0)
            {
                // The pair is separated by ';' under the combined RA code, which Read also accepts
                // besides the separate initial and end codes.
                sb.AppendFormat("{0}{1};{2}" + Environment.NewLine, FncLut.PARTHEADER_RA, rai, raf);
            }

            if (Math.Abs(rbi) > 0 || Math.Abs(rbf) > 0)
            {
                sb.AppendFormat("{0}{1};{2}" + Environment.NewLine, FncLut.PARTHEADER_RB, rbi, rbf);
            }

            // The setter keeps description non-null, so this single comparison covers both null
            // and empty input.
            if (description != string.Empty)
            {
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_DESCRIPTION, description);
            }

            // -1 is the unset marker for this and the next three fields, matching their initial
            // values, so a field left at its default produces no line.
            if (stationNumber != -1)
            {
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_STATION, stationNumber);
            }

            if (workingArea != -1)
            {
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_WORKING_AREA, workingArea);
            }

            if (runOffSkip != -1)
            {
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_RUNOFF, runOffSkip);
            }

            if (pointProbeEnable != -1)
            {
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_POINT_PROBE, pointProbeEnable);
            }

            // Weights of zero or below are left out, and positive weights use default number
            // formatting.
            if (grossWeight > 0)
            {
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_GROSS_WEIGHT, grossWeight);
            }

            if (netWeight > 0)
            {
                sb.AppendFormat("{0}{1}" + Environment.NewLine, FncLut.PARTHEADER_NET_WEIGHT, netWeight);
            }
        }

        /// <summary>
        /// Split always returns at least one element, so pair[0] exists even without a separator.
        /// Any missing or unparsable part becomes 0, and parts after the second are ignored.
        /// Callers pass at least one character because their length test is strictly greater than
        /// the code length.
        /// </summary>
        private static void ReadPair(string value, out double first, out double second)
        {
            var pair = value.Split(';');
            if (!double.TryParse(pair[0], out first)) first = 0;
            if (pair.Length < 2 || !double.TryParse(pair[1], out second)) second = 0;
        }

        /// <summary>
        /// To string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The block is rendered with the part's own unit as the target unit, and the resulting
            // text ends with a newline.
            var txt = new StringBuilder();
            Write(txt, unite);
            return txt.ToString();
        }

        /// <summary>
        /// Make a copy of part head
        /// </summary>
        /// <returns></returns>
        public PartHeadBlock Copy()
        {
            // Properties are reassigned one by one, so setting a property on the copy later does
            // not change the original.
            return new PartHeadBlock(this);
        }
    }
}
