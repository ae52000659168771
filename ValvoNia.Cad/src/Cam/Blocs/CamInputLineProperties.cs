/*
 * Holds the values of one line record of a CAM input, from start and end points through scribing
 * and lead-in and lead-out settings, and converts them to and from a space-separated text line.
 * Printf writes the input type code as token 0, followed by 31 more fields. Scanf skips token 0
 * and reads tokens 1 to 31 into the same properties in the same order. Nothing in the line names
 * its fields, so the two methods must stay aligned index by index. Numbers are formatted with the
 * invariant culture, and most reals pass through CCam.CamReel before output.
 */
using System;
using System.Globalization;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamInputLineProperties : BaseCamInputProperties
    { 
       /// <summary>
       /// Backing field for Plan; while it is null, the getter returns a new Layer(0) that is not
       /// stored.
       /// </summary>
       private Layer _plan;

       #region Properties 
       public double StartX { get; set; }
       public double StartY { get; set; }
       public double EndX { get; set; }
       public double EndY { get; set; }
       public string Typ { get; set; }
       public Layer Plan { get { return ((_plan == null) ? new Layer(0) : _plan); } set { _plan = value; } }
       public string BaseVal { get; set; }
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
       /// CamInputLineProperties
       /// </summary>
       public CamInputLineProperties() : base(CamInputType.IN_LINE)
        { 
        }
       /// <summary>
       /// Scanf
       /// </summary>
       public override void Scanf(string buffer)
        {
            // Splitting on a single space keeps empty entries, so a null Typ or BaseVal written by
            // Printf as an empty token reads back as an empty string without shifting later
            // fields. Token 0 is the type code and is not read.
            string[] sep = buffer.Split(' ');
            // Fields are assigned only when present. For example, a 6-token line (indexes 0 to 5)
            // changes StartX through Typ and leaves Plan onward untouched.
            if (sep.Length > 1)  StartX = ConversionFunctions.StringToDouble(sep[1]); 
            if (sep.Length > 2)  StartY = ConversionFunctions.StringToDouble(sep[2]); 
            if (sep.Length > 3) EndX = ConversionFunctions.StringToDouble(sep[3]);
            if (sep.Length > 4) EndY = ConversionFunctions.StringToDouble(sep[4]);
            // Typ and BaseVal are stored as raw tokens. A value containing a space would move
            // every later field to the wrong index on the next read.
            if (sep.Length > 5) Typ = sep[5];
            // The layer is rebuilt from its token, so the round trip needs the text Printf writes
            // for Plan to be accepted by this constructor.
            if (sep.Length > 6) Plan = new Layer(sep[6]);
            if (sep.Length > 7) BaseVal = sep[7];
            if (sep.Length > 8) Chamfer = ConversionFunctions.StringToInt(sep[8]);
            if (sep.Length > 9) V0 = ConversionFunctions.StringToDouble(sep[9]);
            if (sep.Length > 10) V1 = ConversionFunctions.StringToDouble(sep[10]);
            if (sep.Length > 11) V2 = ConversionFunctions.StringToDouble(sep[11]);
            if (sep.Length > 12) V3 = ConversionFunctions.StringToDouble(sep[12]);
            if (sep.Length > 13) V4 = ConversionFunctions.StringToDouble(sep[13]);
            if (sep.Length > 14) Status = ConversionFunctions.StringToInt(sep[14]);
            if (sep.Length > 15) Probe = ConversionFunctions.StringToInt(sep[15]);
            if (sep.Length > 16) Process = ConversionFunctions.StringToInt(sep[16]);
            if (sep.Length > 17) TypeScribing = ConversionFunctions.StringToInt(sep[17]);
            if (sep.Length > 18) Quality = ConversionFunctions.StringToInt(sep[18]);
            if (sep.Length > 19) Depth = ConversionFunctions.StringToDouble(sep[19]); 
            if (sep.Length > 20) ScribingProcess = ConversionFunctions.StringToInt(sep[20]);
            // This record has no trigo field, so Group directly follows ScribingProcess at index
            // 21.
            if (sep.Length > 21) Group = ConversionFunctions.StringToInt(sep[21]);
            if (sep.Length > 22) Sequence = ConversionFunctions.StringToInt(sep[22]);
            if (sep.Length > 23) TypeLeadcut = ConversionFunctions.StringToInt(sep[23]);
            if (sep.Length > 24) V5 = ConversionFunctions.StringToDouble(sep[24]);
            if (sep.Length > 25) V6 = ConversionFunctions.StringToDouble(sep[25]);
            if (sep.Length > 26) V7 = ConversionFunctions.StringToDouble(sep[26]);
            if (sep.Length > 27) LeadInType = ConversionFunctions.StringToInt(sep[27]);
            // Read as a double to match the value written through CamReel.
            if (sep.Length > 28) LeadInDim = ConversionFunctions.StringToDouble(sep[28]);
            if (sep.Length > 29) LeadOutType = ConversionFunctions.StringToInt(sep[29]);
            if (sep.Length > 30) LeadOutDim = ConversionFunctions.StringToDouble(sep[30]);
            if (sep.Length > 31) LeadInAuto = ConversionFunctions.StringToInt(sep[31]);  
        }
       /// <summary>
       /// Printf
       /// </summary>
       public override void Printf(ref string buffer)
        {
            // The 32 placeholders, 0 to 31, match the highest index Scanf reads. Adding a field
            // needs the format string, the argument list and Scanf extended at the same index.
            buffer = string.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11} {12} {13} {14} {15} {16} {17} {18} {19} {20} {21} {22} {23} {24} {25} {26} {27} {28} {29} {30} {31}",
                                   (int)Type,
                                   CCam.CamReel(StartX, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                   CCam.CamReel(StartY, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                   CCam.CamReel(EndX, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                   CCam.CamReel(EndY, true).ToString(System.Globalization.CultureInfo.InvariantCulture),
                                   Typ,
                                   Plan,
                                   BaseVal,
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
                                   Depth.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                   ScribingProcess.ToString(System.Globalization.CultureInfo.InvariantCulture),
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
