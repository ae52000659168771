using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Cam.Blocs
{
    public class CamInputHolesProperties : BaseCamInputProperties
    {


        private Niveau _niv;
        public Niveau Niv { get => _niv; set => _niv = value; }
      
        private Origine _org;
        public Origine Org { get => _org; set => _org = value; }
      
        private int _mode;
        public int Mode { get => _mode; set => _mode = value; }
      
        private double _entr;
        public double Entr { get => _entr; set => _entr = value; }

        private CamHoleType _attr;
        public CamHoleType Attr { get => _attr; set => _attr = value; }
      
        private double _dia;
        public double Dia { get => _dia; set => _dia = value; }
      
        private double _v0;
        public double V0 { get => _v0; set => _v0 = value; }

        private double _v1;
        public double V1 { get => _v1; set => _v1 = value; }

        private double _v2;
        public double V2 { get => _v2; set => _v2 = value; }

        private double _v3;
        public double V3 { get => _v3; set => _v3 = value; }

        private double _v4;
        public double V4 { get => _v4; set => _v4 = value; }

        private string _x;
        public string X { get => _x; set => _x = value; }

        private double _y;
        public double Y { get => _y; set => _y = value; }

        private int _triang;
        public int Triang { get => _triang; set => _triang = value; }

        private double _angle;
        public double Angle { get => _angle; set => _angle = value; }

        /// <summary>
        /// Starts at 1.0 rather than 0 and keeps that value when the parsed line has fewer than 15
        /// slots.
        /// </summary>
        private double _i = 1.0;
        public double I { get => _i; set => _i = value; }

        private double _j;
        public double J { get => _j; set => _j = value; }

        /// <summary>
        /// C, D, E, F and Flg store null as an empty string and trim surrounding whitespace only
        /// when set through the property. Scanf writes their backing fields directly, so parsed
        /// values keep any spaces. Until one of these happens they are null, unlike Cod, which
        /// starts empty.
        /// </summary>
        private string _c;
        public string C
        {
            get => _c;
            set
            {
                if (value == null)
                {
                    _c = "";
                }
                else
                {
                    _c = value.Trim();
                }
            }
        }

        private string _d;
        public string D
        {
            get => _d;
            set
            {
                if (value == null)
                {
                    _d = "";
                }
                else
                {
                    _d = value.Trim();
                }
            }
        }

        private string _e;
        public string E
        {
            get => _e;
            set
            {
                if (value == null)
                {
                    _e = "";
                }
                else
                {
                    _e = value.Trim();
                }
            }
        }

        private string _f;
        public string F
        {
            get => _f;
            set
            {
                if (value == null)
                {
                    _f = "";
                }
                else
                {
                    _f = value.Trim();
                }
            }
        }

        private string _flg;
        public string Flg
        {
            get => _flg;
            set
            {
                if (value == null)
                {
                    _flg = "";
                }
                else
                {
                    _flg = value.Trim();
                }
            }
        }

        private int _axe;
        public int Axe { get => _axe; set => _axe = value; }

        private double _r;
        public double R { get => _r; set => _r = value; }

        private double _ad;
        public double Ad { get => _ad; set => _ad = value; }

        private double _s;
        public double S { get => _s; set => _s = value; }

        private int _n;
        public int N { get => _n; set => _n = value; }

        /// <summary>
        /// Starts at 1 and stays 1 when slot 26 is absent from the parsed line.
        /// </summary>
        private int _mode2 = 1;
        public int Mode2 { get => _mode2; set => _mode2 = value; }

        private int _status;
        public int Status { get => _status; set => _status = value; }

        private HoleProcess _process;
        public HoleProcess Process { get=> _process; set=> _process = value; }
      
        private int _probe;
        public int Probe { get => _probe; set => _probe = value; }

        /// <summary>
        /// Starts empty instead of null. Unlike C to Flg, its setter stores the value exactly as
        /// given, null included.
        /// </summary>
        private string _cod = string.Empty;
        public string Cod { get => _cod; set => _cod = value; }
      

        private HoleType _type;
        public HoleType TypeHole { get => _type; set => _type = value; }

        private int _trueHole;

        /// <summary>
        /// The base receives IN_PER10 as the input type, which Printf writes as the first value of
        /// the line.
        /// </summary>
        public CamInputHolesProperties() : base(CamInputType.IN_PER10)
        {
        }

        /// <summary>
        /// TrueHole, SlopedAngleStart, SlopedAngle and DeltaZ skip the store when the new value
        /// equals the current one. Nothing else happens in these setters.
        /// </summary>
        public int TrueHole
        {
            get => _trueHole;
            set
            { 
                if (value != _trueHole)
                {
                    _trueHole = value;
                }
            }
        }

        private double _slopedAngleStart;
        public double SlopedAngleStart
        {
            get => _slopedAngleStart;
            set
            {
                if (value != _slopedAngleStart)
                {
                    _slopedAngleStart = value;
                }
            }
        }

        private double _slopedAngle;
        public double SlopedAngle
        {
            get => _slopedAngle;
            set
            {
                if (value != _slopedAngle)
                {
                    _slopedAngle = value;
                }
            }
        }

        private double _deltaZ;
        public double DeltaZ
        {
            get => _deltaZ;
            set
            {
                if (value != _deltaZ)
                {
                    _deltaZ = value;
                }
            }
        }
        public override void Scanf(string buffer)
        {
            string[] fields;
            string[] line;
            // A maximum of two parts keeps everything after the first space together, so a space
            // inside a later slot such as C stays in line[1]. For "10 2\0\..." line[0] is "10" and
            // is ignored. A line with no space yields a single part, and then nothing is read.
            line = buffer.Split(new[] { ' ' }, 2);
            if (line.Length > 1)
            {
                // Slots here are indexed from 0, one lower than the same value's position in the
                // Printf output, where the type code comes first.
                fields = line[1].Split('\\');
                if (fields.Length > 0)
                {
                    // The parsed integer is cast straight to the enum, so a code that has no named
                    // member is stored as is, without an error; the same holds for every enum slot
                    // below.
                    _niv = (Niveau)fields[0].StringToInt();
                }
                if (fields.Length > 1)
                {
                    _org = (Origine)fields[1].StringToInt();
                }
                if (fields.Length > 2)
                {
                    _mode = fields[2].StringToInt();
                }
                if (fields.Length > 3)
                {
                    _entr = fields[3].StringToDouble();
                }
                if (fields.Length > 4)
                {
                    _attr = (CamHoleType)fields[4].StringToInt();
                }
                if (fields.Length > 5)
                {
                    _dia = fields[5].StringToDouble();
                }
                if (fields.Length > 6)
                {
                    _v0 = fields[6].StringToDouble();
                }
                if (fields.Length > 7)
                {
                    _v1 = fields[7].StringToDouble();
                }
                if (fields.Length > 8)
                {
                    _v2 = fields[8].StringToDouble();
                }
                if (fields.Length > 9)
                {
                    _v3 = fields[9].StringToDouble();
                }
                if (fields.Length > 10)
                {
                    // X is kept as raw text and not parsed as a number, unlike Y in the next slot.
                    _x = fields[10];
                }
                if (fields.Length > 11)
                {
                    _y = fields[11].StringToDouble();
                }
                if (fields.Length > 12)
                {
                    _triang = fields[12].StringToInt();
                }
                if (fields.Length > 13)
                {
                    _angle = fields[13].StringToDouble();
                }
                if (fields.Length > 14)
                {
                    _i = fields[14].StringToDouble();
                }
                if (fields.Length > 15)
                {
                    _j = fields[15].StringToDouble();
                }
                if (fields.Length > 16)
                {
                    _c = fields[16];
                }
                if (fields.Length > 17)
                {
                    _d = fields[17];
                }
                if (fields.Length > 18)
                {
                    _e = fields[18];
                }
                if (fields.Length > 19)
                {
                    _f = fields[19];
                }
                if (fields.Length > 20)
                {
                    _flg = fields[20];
                }
                if (fields.Length > 21)
                {
                    _axe = fields[21].StringToInt();
                }
                if (fields.Length > 22)
                {
                    _r = fields[22].StringToDouble();
                }
                if (fields.Length > 23)
                {
                    _ad = fields[23].StringToDouble();
                }
                if (fields.Length > 24)
                {
                    _s = fields[24].StringToDouble();
                }
                if (fields.Length > 25)
                {
                    _n = fields[25].StringToInt();
                }
                if (fields.Length > 26)
                {
                    _mode2 = fields[26].StringToInt();
                }
                if (fields.Length > 27)
                {
                    _status = fields[27].StringToInt();
                }
                if (fields.Length > 28)
                {
                    _cod = fields[28];
                }
                if (fields.Length > 29)
                {
                    _probe = fields[29].StringToInt();
                }
                if (fields.Length > 30)
                {
                    // V4 is read from slot 30, not next to V0 to V3, so its index must not be
                    // moved along with theirs.
                    _v4 = fields[30].StringToDouble();
                }
                if (fields.Length > 31)
                {
                    _process = (HoleProcess)fields[31].StringToInt();
                }
                if (fields.Length > 32)
                {
                    _type = (HoleType)fields[32].StringToInt();
                }
                if (fields.Length > 33)
                {
                    _trueHole = fields[33].StringToInt();
                }
                if (fields.Length > 34)
                {
                    _slopedAngleStart = fields[34].StringToDouble();
                }
                if (fields.Length > 35)
                {
                    _slopedAngle = fields[35].StringToDouble();
                }
                if (fields.Length > 36)
                {
                    _deltaZ = fields[36].StringToDouble();
                }
            }
        }

        public override void Printf(ref string buffer)
        {
            // Values with F3 are rounded to three decimals, so a Dia of 12.34567 becomes "12.346".
            // Enum values are written as their integer codes. The last three doubles have no
            // format and use the default numeric text. Since _x is a string, the F3 specifier has
            // no effect and the text is written as stored. Null strings come out empty.
            buffer = $"{(int)Type:D1}\\{(int)_niv}\\{(int)_org}\\{_mode:D1}\\{_entr:F3}\\{(int)_attr}\\{_dia:F3}\\{_v0:F3}\\{_v1:F3}\\{_v2:F3}\\{_v3:F3}\\{_x:F3}\\{_y:F3}\\{_triang:D1}\\{_angle:F3}\\{_i:F3}\\{_j:F3}\\{_c}\\{_d}\\{_e}\\{_f}\\{_flg}\\{_axe}\\{_r:F3}\\{_ad:F3}\\{_s:F3}\\{_n:D1}\\{_mode2}\\{_status}\\{_cod}\\{_probe}\\{_v4:F3}\\{(int)_process}\\{(int)_type}\\{_trueHole}\\{_slopedAngleStart}\\{_slopedAngle}\\{_deltaZ}";
        }
    }
}
