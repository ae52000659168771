/*
 * Holds every value of one arc record of a CAM input and converts it to and from a single
 * space-separated text line. Scanf splits the line on spaces and assigns tokens 1 onward to the
 * properties in a fixed order. It skips token 0, which Printf fills with the numeric input type
 * passed to the base constructor. Printf writes the same fields in the same order, so a line it
 * produces can be read back by Scanf, and any change to field order must be made in both methods.
 * Reals go through CCam.CamReel and all numbers are formatted with the invariant culture, so the
 * text does not depend on the machine's locale.
 */
using System;
using System.Globalization;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamInputArcProperties : BaseCamInputProperties
    { 
        /// <summary>
        /// Backing field for Plan; it stays null until a value is assigned, and the getter then
        /// substitutes a layer built from 0.
        /// </summary>
        private Layer _plan;

        #region Properties 
       public string Num { get { return _num; } set { _num = value; } }
       public double X { get; set; }
       public double Y { get; set; }
       public double Radius { get; set; }
       public double StartAngle { get; set; }
       public double EndAngle { get; set; }
       public string ArcType { get; set; }
       /// <summary>
       /// While _plan is null, each read builds a fresh Layer(0) that is not stored back, so two
       /// reads yield separate objects.
       /// </summary>
       public Layer Plan { get { return ((_plan == null) ? new Layer(0) : _plan); } set { _plan = value; } }
       public int Chamfer { get; set; }
       public double V0 { get; set; }
       public double V1 { get; set; }
       public double V2 { get; set; }
       public double V3 { get; set; }
       public double V4 { get; set; }
       public int Status { get; set; }
       public int Probe { get; set; }
       public int Process { get; set; }
       public int TypeScribing { get; set; }
       public int Quality { get; set; }
       public double Depth { get; set; }
       public int ScribingProcess { get; set; }
       /// <summary>
       /// Backed by _trigo, which Scanf and Printf use directly, so logic added to these accessors
       /// would not apply to parsing or output.
       /// </summary>
       public int Trigo { get { return _trigo; } set { _trigo = value; } }
       public int Group { get; set; }
       public int Sequence { get; set; }
       public int TypeLeadcut { get; set; }
       public double V5 { get; set; }
       public double V6 { get; set; }
       public double V7 { get; set; }
       public int LeadInType { get; set; }
       public double LeadInDim { get; set; }
       public int LeadOutType { get; set; }
       public double LeadOutDim { get; set; }
       public int LeadInAuto { get; set; }
        #endregion

        /// <summary>
        /// Default record number taken from CApp.fwd at construction; it is kept when the parsed
        /// line has no token 1.
        /// </summary>
        private string _num = CApp.fwd("L,131");
        /// <summary>
        /// Trigo starts at 1 and keeps that value unless a parsed line supplies token 22.
        /// </summary>
        private int _trigo = 1;
        /// <summary>
        /// CamInputArcProperties
        /// </summary>
        public CamInputArcProperties() : base(CamInputType.IN_ARC)
        { 
        }
        /// <summary>
        /// Scanf
        /// </summary>
        public override void Scanf(string buffer)
        {
            // Splitting on a single space keeps empty entries. Two adjacent spaces, as Printf
            // writes for a null ArcType, give an empty token, so later fields keep their positions
            // and ArcType reads back as an empty string.
            string[] sep = buffer.Split(' ');
            // Each field is assigned only when the line is long enough to hold it. For example, an
            // 11-token line (indexes 0 to 10) sets Num through V0 and leaves V1 onward at their
            // current values.
            if (sep.Length > 1) _num = (string)sep[1].Clone(); 
            if (sep.Length > 2) X = ConversionFunctions.StringToDouble(sep[2]);
            if (sep.Length > 3) Y = ConversionFunctions.StringToDouble(sep[3]);
            if (sep.Length > 4) Radius = ConversionFunctions.StringToDouble(sep[4]);
            if (sep.Length > 5) StartAngle = ConversionFunctions.StringToDouble(sep[5]);
            if (sep.Length > 6) EndAngle = ConversionFunctions.StringToDouble(sep[6]);
            // ArcType, like Num, is taken as one token, so a value containing a space would shift
            // every later field on the next read.
            if (sep.Length > 7) ArcType = (string)sep[7].Clone();
            // The layer is rebuilt from its text token, so a round trip needs the text Printf
            // writes for Plan to be accepted by this constructor.
            if (sep.Length > 8) Plan = new Layer(sep[8]);
            if (sep.Length > 9) Chamfer = ConversionFunctions.StringToInt(sep[9]);
            if (sep.Length > 10) V0 = ConversionFunctions.StringToDouble(sep[10]);
            if (sep.Length > 11) V1 = ConversionFunctions.StringToDouble(sep[11]);
            if (sep.Length > 12) V2 = ConversionFunctions.StringToDouble(sep[12]);
            if (sep.Length > 13) V3 = ConversionFunctions.StringToDouble(sep[13]);
            if (sep.Length > 14) V4 = ConversionFunctions.StringToDouble(sep[14]);
            if (sep.Length > 15) Status = ConversionFunctions.StringToInt(sep[15]);
            if (sep.Length > 16) Probe = ConversionFunctions.StringToInt(sep[16]);
            if (sep.Length > 17) Process = ConversionFunctions.StringToInt(sep[17]);
            if (sep.Length > 18) TypeScribing = ConversionFunctions.StringToInt(sep[18]);
            if (sep.Length > 19) Quality = ConversionFunctions.StringToInt(sep[19]);
            if (sep.Length > 20) Depth = ConversionFunctions.StringToDouble(sep[20]); 
            if (sep.Length > 21) ScribingProcess = ConversionFunctions.StringToInt(sep[21]);
            // Written to the field behind Trigo; without this token the default of 1 remains.
            if (sep.Length > 22) _trigo = ConversionFunctions.StringToInt(sep[22]);
            if (sep.Length > 23) Group = ConversionFunctions.StringToInt(sep[23]);
            if (sep.Length > 24) Sequence = ConversionFunctions.StringToInt(sep[24]);
            if (sep.Length > 25) TypeLeadcut = ConversionFunctions.StringToInt(sep[25]);
            if (sep.Length > 26) V5 = ConversionFunctions.StringToDouble(sep[26]);
            if (sep.Length > 27) V6 = ConversionFunctions.StringToDouble(sep[27]);
            if (sep.Length > 28) V7 = ConversionFunctions.StringToDouble(sep[28]);
            if (sep.Length > 29) LeadInType = ConversionFunctions.StringToInt(sep[29]);
            // Read as a double to match the value written through CamReel.
            if (sep.Length > 30) LeadInDim = ConversionFunctions.StringToDouble(sep[30]);
            if (sep.Length > 31) LeadOutType = ConversionFunctions.StringToInt(sep[31]);
            if (sep.Length > 32) LeadOutDim = ConversionFunctions.StringToDouble(sep[32]);
            if (sep.Length > 33) LeadInAuto = ConversionFunctions.StringToInt(sep[33]);  
        }
        /// <summary>
        /// Printf
        /// </summary>
        public override void Printf(ref string buffer)
        {
            // The format has 34 placeholders, 0 to 33, matching the highest index Scanf reads.
            // Adding a field means extending the format string, the argument list and Scanf at the
            // same index.
            buffer = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11} {12} {13} {14} {15} {16} {17} {18} {19} {20} {21} {22} {23} {24} {25} {26} {27} {28} {29} {30} {31} {32} {33}",
                                    (int)Type,
                                    _num,
                                    CCam.CamReel(X, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(Y, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(Radius, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(StartAngle,true, 8).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(EndAngle, true, 8).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    ArcType,
                                    Plan,
                                    Chamfer.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V0, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V1, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V2, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V3, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V4, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    Status.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    Probe.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    Process.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    TypeScribing.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    Quality.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(Depth, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    ScribingProcess.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    _trigo.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    Group.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    Sequence.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    TypeLeadcut.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V5, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V6, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(V7, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    LeadInType.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(LeadInDim, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    LeadOutType.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    CCam.CamReel(LeadOutDim, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                    LeadInAuto.ToString(System.Globalization.CultureInfo.InvariantCulture)
                                    ); 
        }
    }
}
