/*
 * Holds the header settings of one bar-profile job and converts them to and from a tagged text
 * form. Write appends one line per setting to a StringBuilder. It always emits the identity lines
 * and emits optional lines only when their field holds a value other than its "unset" default,
 * with a blank line closing each group. Read goes the other way: it splits a buffer on spaces and
 * assigns each token to a field by matching its leading tag, and the first matching branch wins.
 * The properties and both methods share the same private fields, so values set through properties
 * are what Write emits and what Read overwrites.
 */
using Jalvavel.Fnc.Lut;
using System;
using System.Linq;
using System.Text;

namespace Jalvavel.Fnc.BarBlock
{
    /// <summary>
    /// Rappresenta il blocco testata del profilo da lavorare
    /// All'interno del blocco barra esiste uno di questi blocchi
    /// </summary>
    public partial class BarHeadBlock
    {
        /// <summary>
        /// Nome del profilo
        /// </summary>
        public string Name { get => _name; set => _name = value; }
        /// <summary>
        /// Materiale del profilo
        /// </summary>
        public string Material { get => _material; set => _material = value; }
        /// <summary>
        /// Profilo
        /// </summary>
        public string Profile { get => _profile; set => _profile = value; }
        /// <summary>
        /// Padre del profilo
        /// </summary>
        public string ProfileCategory { get => _profileCategory; set => _profileCategory = value; }
        /// <summary>
        /// Lunghezza del profilo
        /// </summary>
        public double Length { get => _length; set => _length = value; }
        /// <summary>
        /// Quantità del profilo
        /// </summary>
        public int Quantity { get => _quantity; set => _quantity = value; }
        /// <summary>
        /// Unità di misura
        /// </summary>
        public FncUnit Unit { get => _unit; set => _unit = value; }
        /// <summary>
        /// Lavorazione del profilo
        /// </summary>
        public ProcessType Process { get => _process; set => _process = value; }
        /// <summary>
        /// Tipologia di Upositioning con quale centrare il profilo
        /// </summary>
        public UpositionType Uposition { get => _uposition; set => _uposition = value; }
        /// <summary>
        /// Offset di svuotamento taglio laser
        /// </summary>
        public double Sc { get => _sc; set => _sc = value; }
        /// <summary>
        /// Offset di svuotamento taglio plasma
        /// </summary>
        public double Sl { get => _sl; set => _sl = value; }
        /// <summary>
        /// Offset di svuotamento taglio roller
        /// </summary>
        public double Srs { get => _srs; set => _srs = value; }
        /// <summary>
        /// Offset di svuotamento taglio punzone
        /// </summary>
        public double Sp { get => _sp; set => _sp = value; }
        /// <summary>
        /// Extra test piece lase
        /// </summary>
        public double Et { get => _et; set => _et = value; }
        /// <summary>
        /// Tipologia della tecnologia
        /// </summary>
        public TecMode Tec { get => _tec; set => _tec = value; }
        /// <summary>
        /// Tipo di carrello che trattiene il profilo per il taglio
        /// </summary>
        public CarriageType Mot { get => _mot; set => _mot = value; }
        /// <summary>
        /// Modalità di trattamento laser, se è in modalità Speed (velocità),
        /// oppure Precision (precisione)
        /// </summary>
        public ModalityType Prc { get => _prc; set => _prc = value; }
        /// <summary>
        /// Tipo di marcatura continua
        /// </summary>
        public MarkingType Mar { get => _mar; set => _mar = value; }
        /// <summary>
        /// Write emits R90 for Enable, R91 for EnableForSawWithTooling, and nothing for any other
        /// value. Read sets it from tokens that end with the R90 tag.
        /// </summary>
        public R90Type R90 { get => _r90; set => _r90 = value; }
        /// <summary>
        /// Direzione di taglio per evitare che dei pezzi si attacchino tra loro
        /// e causino problemi non tagliando in contropendenza
        /// </summary>
        public NestingType NestingType { get => _nestingType; set => _nestingType = value; }
        /// <summary>
        /// Separazione di procedura di taglio
        /// </summary>
        public SepProcessType? SepCut { get => _sepCut; set => _sepCut = value; }
        /// <summary>
        /// Ampiezza dello spessore del profilo in mm
        /// </summary>
        public double Sa { get => _sa; set => _sa = value; }
        /// <summary>
        /// Altezza del profilo in mm nel taglio plasma
        /// </summary>
        public double Ta { get => _ta; set => _ta = value; }
        /// <summary>
        /// Lavorazione consumabili
        /// </summary>
        public CritepValue Critep { get => _critep; set => _critep = value; }
        /// <summary>
        /// Numero di Platform
        /// </summary>
        public int PlaAm { get => _plaAm; set => _plaAm = value; }
        /// <summary>
        /// Tipo di Platform
        /// </summary>
        public PlatTypeValue PlaType { get => _plaTy; set => _plaTy = value; }
        /// <summary>
        /// Nome cliente
        /// </summary>
        public string Cl { get => _cl; set => _cl = value; }
        /// <summary>
        /// Nome foglio
        /// </summary>
        public string Fo { get => _fo; set => _fo = value; }
        /// <summary>
        /// Lunghezza measure roller
        /// </summary>
        public double Lmr { get => _lmr; set => _lmr = value; }
        /// <summary>
        /// Spazio di marcatura primario
        /// </summary>
        public string Mkecc { get => _mkecc; set => _mkecc = value; }
        /// <summary>
        /// Spazio di marcatura secondario
        /// </summary>
        public string Mkecc2 { get => _mkecc2; set => _mkecc2 = value; }
        /// <summary>
        /// Spazio di marcatura terzario
        /// </summary>
        public string Mkecc3 { get => _mkecc3; set => _mkecc3 = value; }
        /// <summary>
        /// Spazio di marcatura quartenario
        /// </summary>
        public string Mkecc4 { get => _mkecc4; set => _mkecc4 = value; }
        /// <summary>
        /// Numero lotto del pezzo
        /// </summary>
        public int Nlot { get => _nlot; set => _nlot = value; }
        /// <summary>
        /// Trattamento del lotto
        /// </summary>
        public int Tlot { get => _tlot; set => _tlot = value; }
        /// <summary>
        /// seriale del pacco di lavorazione
        /// </summary>
        public int Pack { get => _pack; set => _pack = value; }
        /// <summary>
        /// Valore di Chunck da passare a pmac
        /// </summary>
        public int Cnw { get => _cnw; set => _cnw = value; }
        /// <summary>
        /// Valore di deep per le opzioni di deep milling
        /// </summary>
        public int Dpt { get => _dpt; set => _dpt = value; }

        /// <summary>
        /// Text fields start empty, so the optional text groups in Write (MKECC, CL, AR) stay out
        /// until a value is set. The always-written identity lines print their tag with nothing
        /// after it.
        /// </summary>
        string _name = String.Empty;
        string _material = String.Empty;
        string _profile = String.Empty;
        string _profileCategory = String.Empty;
        double _length;
        int _quantity;
        FncUnit _unit;
        ProcessType _process;
        /// <summary>
        /// Null is the "not set" value for these enum fields. Write skips PP, TEC, MOT, PRC and MAR
        /// while they hold it; PP is tested with "greater than Null" rather than "not equal".
        /// </summary>
        UpositionType _uposition = UpositionType.Null;
        /// <summary>
        /// The four offsets start at 0 and Write prints them whenever they are 0 or more, so a new
        /// block emits SC, SL, SRS and SP as zero unless a negative value is set.
        /// </summary>
        double _sc;
        double _sl;
        double _srs;
        double _sp;
        double _et;
        TecMode _tec = TecMode.Null;
        /// <summary>
        /// Nesting defaults to NestingWithCuts, and RE is written every time, so a new block always
        /// emits this default.
        /// </summary>
        NestingType _nestingType = NestingType.NestingWithCuts;
        string _cl = String.Empty;
        string _fo = String.Empty;
        CarriageType _mot = CarriageType.Null;
        ModalityType _prc = ModalityType.Null;
        string _mkecc = String.Empty;
        string _mkecc2 = String.Empty;
        string _mkecc3 = String.Empty;
        string _mkecc4 = String.Empty;
        MarkingType _mar = MarkingType.Null;
        /// <summary>
        /// Not initialised, so it holds the enum's zero value until set. Write emits a line only
        /// for Enable or EnableForSawWithTooling.
        /// </summary>
        R90Type _r90;
        /// <summary>
        /// -1 marks these five counters as unset. Write emits each one only when it is above 0, and
        /// a failed parse in Read leaves 0, which also keeps the line out.
        /// </summary>
        int _pack = -1;
        int _nlot = -1;
        int _tlot = -1;
        int _cnw = -1;
        int _dpt = -1;
        double _sa;
        double _ta;
        /// <summary>
        /// Nullable, so "no separate cut procedure" stays distinct from every enum value. SCP is
        /// written only when a value is present.
        /// </summary>
        SepProcessType? _sepCut;
        /// <summary>
        /// Gates three lines: CRITEP, PLAAM and PLATY are written together only when this equals
        /// ConsumableSelection, so _plaAm and _plaTy are not written otherwise.
        /// </summary>
        CritepValue _critep;
        int _plaAm;
        PlatTypeValue _plaTy;
        /// <summary>
        /// A value above 0 opens the MR/MKECC group in Write.
        /// </summary>
        double _lmr;
        public BarHeadBlock() { }
        /// <summary>
        /// Appends the header to sb without clearing it, so the caller owns the builder and may
        /// already have content in it. Lines end with Environment.NewLine, so the line ending
        /// depends on the platform. Numbers follow the current culture because no format provider
        /// is passed.
        /// </summary>
        public void Write(StringBuilder sb)
        {
            // The first eight lines are unconditional and fixed in order: name, material,
            // category, profile, unit, quantity, process and nesting. Enums go out as their
            // integer values, e.g. a process whose value is 3 gives "LA 3".
            sb.AppendFormat("PR {0}" + Environment.NewLine, _name);
            sb.AppendFormat(@"LM {0}" + Environment.NewLine, _material);
            sb.AppendFormat(@"FA {0}" + Environment.NewLine, _profileCategory);
            sb.AppendFormat("PR {0}" + Environment.NewLine, _profile);
            sb.AppendFormat("ME {0}" + Environment.NewLine, (int)_unit);
            sb.AppendFormat(@"QT {0}" + Environment.NewLine, _quantity);
            sb.AppendFormat(@"LA {0}" + Environment.NewLine, (int)_process);
            sb.AppendFormat(@"RE {0}" + Environment.NewLine, (int)_nestingType);
            // R90 and R91 are bare tags with no value after them.
            if (R90 == R90Type.Enable)
                sb.Append("R90" + Environment.NewLine);
            else if (R90 == R90Type.EnableForSawWithTooling)
                sb.Append("R91" + Environment.NewLine);

            // Length uses default formatting, so 6000 prints "LU 6000" and 6000.5 keeps its
            // fraction, unlike the fixed one-decimal offsets below.
            if (_length > 0)
                sb.AppendFormat(@"LU {0}" + Environment.NewLine, Length);
            
            // Relies on enum order: only values numerically greater than UpositionType.Null
            // produce a PP line.
            if (_uposition > UpositionType.Null)
                sb.AppendFormat(@"PP {0}" + Environment.NewLine, (int)_uposition);
            
            // The "0.0" format keeps one decimal place, e.g. 12 gives "SC 12.0". A negative value
            // suppresses the line, which is how a caller omits an offset.
            if (_sc >= 0)
                sb.AppendFormat(@"SC {0:0.0}" + Environment.NewLine, _sc);
            
            if (_sl >= 0)
                sb.AppendFormat(@"SL {0:0.0}" + Environment.NewLine, _sl);
            
            if (_srs >= 0)
                sb.AppendFormat(@"SRS {0:0.0}" + Environment.NewLine, _srs);
            
            if (_sp >= 0)
                sb.AppendFormat(@"SP {0:0.0}" + Environment.NewLine, _sp);
            
            // Unlike the four offsets, ET needs a strictly positive value, so 0 is not written.
            if (_et > 0)
                sb.AppendFormat(@"ET {0:0.0}" + Environment.NewLine, _et);
            
            if (_tec != TecMode.Null)
                sb.AppendFormat(@"TEC {0}" + Environment.NewLine, (int)_tec);
            
            if (_mot != CarriageType.Null)
                sb.AppendFormat(@"MOT {0}" + Environment.NewLine, (int)_mot);
            
            if (_prc != ModalityType.Null)
                sb.AppendFormat(@"PRC {0}" + Environment.NewLine, (int)_prc);
            
            // _dpt starts at -1, so DPT appears only once a positive depth is set.
            if (_dpt > 0)
                sb.AppendFormat(@"DPT {0}" + Environment.NewLine, _dpt);
            
            // Only the two continuous marking kinds produce output, as S or P after the tag. Any
            // other non-Null value writes nothing.
            if (_mar != MarkingType.Null)
                if (_mar == MarkingType.ScribingContinues)
                   sb.AppendFormat(@"MAR S" + Environment.NewLine);
                else if (_mar == MarkingType.PlasmaContinues)
                   sb.AppendFormat(@"MAR P" + Environment.NewLine);
            // .Value is read only after the null check, so an unset separation cut emits nothing.
            if (_sepCut != null)
            {
                sb.AppendFormat(@"SCP {0}" + Environment.NewLine, (int)_sepCut.Value);
            }
            // SA and TA need a strictly positive value and print with one decimal.
            if (_sa > 0)
            {
                sb.AppendFormat(@"SA {0:0.0}" + Environment.NewLine, _sa);
            }
            if (_ta > 0)
            {
                sb.AppendFormat(@"TA {0:0.0}" + Environment.NewLine, _ta);
            }
            // The platform count and type are written only alongside CRITEP, when consumable
            // selection is chosen.
            if (_critep == CritepValue.ConsumableSelection)
            {
                sb.AppendFormat(@"CRITEP {0}" + Environment.NewLine, (int)_critep);
                sb.AppendFormat(@"PLAAM {0}" + Environment.NewLine, _plaAm);
                sb.AppendFormat(@"PLATY {0}" + Environment.NewLine, (int)_plaTy);
            }
            // This blank line always closes the main settings group, even when no optional line
            // above was written.
            sb.Append(Environment.NewLine);
            // Records whether the current group wrote anything, so that group's closing blank line
            // appears only when it is non-empty.
            bool isWsLine = false;
            if (_lmr > 0)
            {
                // This line ends with its own line terminator, like the other lines in the group.
                sb.AppendFormat(@"MR {0:0.0}" + Environment.NewLine, _lmr);
                isWsLine = true;
            }
            // Each marking space is written under its own tag and only when non-empty, so the
            // group may hold any subset of the four.
            if (!string.IsNullOrEmpty(_mkecc))
            {
                sb.AppendFormat(@"MKECC {0}" + Environment.NewLine, _mkecc);
                isWsLine = true;
            }
            if (!string.IsNullOrEmpty(_mkecc2))
            {
                sb.AppendFormat(@"MKECC2 {0}" + Environment.NewLine, _mkecc2);
                isWsLine = true;
            }
            if (!string.IsNullOrEmpty(_mkecc3))
            {
                sb.AppendFormat(@"MKECC3 {0}" + Environment.NewLine, _mkecc3);
                isWsLine = true;
            }
            if (!string.IsNullOrEmpty(_mkecc4))
            {
                sb.AppendFormat(@"MKECC4 {0}" + Environment.NewLine, _mkecc4);
                isWsLine = true;
            }
            // Closes the MR/MKECC group. With none of those fields set, nothing at all is written
            // here.
            if (isWsLine)
                sb.Append(Environment.NewLine);
            // Reset before each group so that a line from the previous group cannot cause a blank
            // line here.
            isWsLine = false;
            if (!string.IsNullOrEmpty(_cl))
            {
                // CL and AR have no space between tag and value, unlike the other lines, e.g. a
                // customer "X" gives "CLX".
                sb.AppendFormat(@"CL{0}" + Environment.NewLine, _cl);
                isWsLine = true;
            }
            if (!string.IsNullOrEmpty(_fo))
            {
                sb.AppendFormat(@"AR{0}" + Environment.NewLine, _fo);
                isWsLine = true;
            }
            if (isWsLine)
                sb.Append(Environment.NewLine);
            isWsLine = false;
            // Lot number, lot treatment and pack serial share one group. Each needs a value above
            // 0, so both the -1 default and a 0 left by a failed parse keep it out.
            if (_nlot > 0)
            {
                sb.AppendFormat(@"NLOT {0}" + Environment.NewLine, _nlot);
                isWsLine = true;
            }
            if (_tlot > 0)
            {
                sb.AppendFormat(@"TLOT {0}" + Environment.NewLine, _tlot);
                isWsLine = true;
            }
            if (_pack > 0)
            {
                sb.AppendFormat(@"PACK {0}" + Environment.NewLine, _pack);
                isWsLine = true;
            }
            if (isWsLine)
                sb.Append(Environment.NewLine);
            // BCK comes last, has no blank line after it, and needs a positive value.
            if (_cnw > 0)
            {
                sb.AppendFormat(@"BCK {0}" + Environment.NewLine, _cnw);
            }
        }
        /// <summary>
        /// Fields not named in the buffer keep their current values, so Read layers over what is
        /// already set. A repeated tag overwrites the earlier one, and tokens that match no tag are
        /// ignored.
        /// </summary>
        public void Read(string buffer)
        {
            // Splitting on single spaces means each value must sit in the same token as its tag;
            // anything after a space becomes a separate token.
            string[] tmp = buffer.Split(' ');
            for ( int i = 0; i < tmp.Length; i++)
            {
                string temp = tmp[i];
                // Each length check is one more than the tag size, so a bare tag with no value is
                // skipped instead of setting an empty field, and Substring never runs past the
                // end.
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_NAM)
                {
                    _name = temp.Substring(2);
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_MAT)
                {
                    _material = temp.Substring(2);
                    continue;
                }
                // Branches are tried in order and the first match wins through continue. A longer
                // tag that starts with the same characters as an earlier, shorter tag would
                // therefore be captured by the earlier branch, which matters when adding tags.
                if (temp.Length >= 4 && temp.Substring(0, 3) == WS_CAT)
                {
                    _profileCategory = temp.Substring(3);
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_PRO)
                {
                    _profile = temp.Substring(2);
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_UNI)
                {
                    // An unparseable unit leaves u at 0, so the unit becomes the enum's zero value
                    // rather than keeping its previous value.
                    int u = 0;
                    int.TryParse(temp.Substring(2), out u);
                    _unit = (FncUnit)u;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_LEN)
                {
                    // TryParse writes straight into the field and leaves 0 on failure, so a bad
                    // value erases any earlier one. The same holds for the other numeric fields
                    // parsed this way below.
                    if (!double.TryParse(temp.Substring(2), out _length))
                        _length = 0;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_SA)
                {
                    if (!double.TryParse(temp.Substring(2), out _sa))
                        _sa = 0;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_TA)
                {
                    if (!double.TryParse(temp.Substring(2), out _ta))
                        _ta = 0;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_QT)
                {
                    if (!int.TryParse(temp.Substring(2), out _quantity))
                        _quantity = 0;
                    continue;
                }
                // The nesting tag is a single character, so its value starts at index 1. A failed
                // parse sets nesting to the enum's zero value.
                if (temp.Length >= 2 && temp.Substring(0, 1) == WS_RE)
                {
                    int nt = 0;
                    int.TryParse(temp.Substring(1), out nt);
                    _nestingType = (NestingType)nt;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_ST)
                {
                    if (!double.TryParse(temp.Substring(2), out _sc))
                        _sc = 0;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_SL)
                {
                    if (!double.TryParse(temp.Substring(2), out _sl))
                        _sl = 0;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_SP)
                {
                    if (!double.TryParse(temp.Substring(2), out _sp))
                        _sp = 0;
                    continue;
                }
                if (temp.Length >= 4 && temp.Substring(0, 3) == WS_SRS)
                {
                    if (!double.TryParse(temp.Substring(3), out _srs))
                        _srs = 0;
                    continue;
                }
                if (temp.Length >= 3 && temp.Substring(0, 2) == WS_ET)
                {
                    if (!double.TryParse(temp.Substring(2), out _et))
                        _et = 0;
                    continue;
                }
                // Customer and sheet names begin at index 3, and the token must be longer than 3
                // characters, so a bare tag leaves the field untouched.
                if (temp.StartsWith(WS_WIN) && temp.Length > 3)
                {
                    _cl = temp.Substring(3);
                    continue;
                }
                if (temp.StartsWith(WS_OPC) && temp.Length > 3)
                {
                    _fo = temp.Substring(3);
                    continue;
                }
                // These enum branches read from index 3 and have no length guard. An unparseable
                // value gives the enum's zero value.
                if (temp.StartsWith(WS_TEC))
                {
                    int tc = 0;
                    int.TryParse(temp.Substring(3), out tc);
                    _tec = (TecMode)tc;
                    continue;
                }
                if (temp.StartsWith(WS_MOT))
                {
                    int tc = 0;
                    int.TryParse(temp.Substring(3), out tc);
                    _mot = (CarriageType)tc;
                    continue;
                }
                if (temp.StartsWith(WS_PRC))
                {
                    int tc = 0;
                    int.TryParse(temp.Substring(3), out tc);
                    _prc = (ModalityType)tc;
                    continue;
                }
                // The scribing test comes first, so any token starting with WS_MAR is taken as
                // scribing before the plasma tag is checked.
                if (temp.StartsWith(WS_MAR))
                {
                    _mar = MarkingType.ScribingContinues;
                    continue;
                }
                if (temp.StartsWith(WS_MAR_P))
                {
                    _mar = MarkingType.PlasmaContinues;
                    continue;
                }
                if (temp.StartsWith(WS_PP))
                {
                    int tc = 0;
                    int.TryParse(temp.Substring(2), out tc);
                    _uposition = (UpositionType)tc;
                    continue;
                }
                // Every token starting with WS_LA is consumed here. A number from index 3 sets the
                // process; otherwise the token is tried against the separation-cut tags, whose
                // numbers start at index 6.
                if (temp.StartsWith(WS_LA))
                {
                    int tc = 0;
                    if (int.TryParse(temp.Substring(3), out tc))
                    {
                        _process = (ProcessType)tc;
                    }
                    else
                    {
                        if (temp.StartsWith(WS_SCP))
                        {
                            // If the number fails to parse, the token falls through to the second
                            // tag check and is then consumed without changing _sepCut.
                            if (int.TryParse(temp.Substring(6), out tc))
                            {
                                _sepCut = (SepProcessType)tc;
                                continue;
                            }
                        }
                        if (temp.StartsWith(WS_SCP2))
                        {
                            if (int.TryParse(temp.Substring(6), out tc))
                            {
                                continue;
                            }
                        }
                    }
                    continue;
                }
                // Among tokens starting with WS_CRITEP, only those that also start with WS_CRI set
                // the value, read from index 6. An unparseable value leaves _critep unchanged.
                if (temp.StartsWith(WS_CRITEP))
                {
                    int tc = 0;

                    if (temp.StartsWith(WS_CRI))
                    {
                        if (int.TryParse(temp.Substring(6), out tc))
                        {
                            _critep = (CritepValue)tc;
                        }
                    }
                    continue;
                }
                // When the text after index 3 is not a whole number, plam becomes 1 and one
                // character after the tag is skipped, so s starts at index 4. s must then begin
                // with the PLAAM or PLATY tag followed by a number, and the value is stored only
                // when plam is 1.
                if (temp.StartsWith(WS_PLA))
                {
                    int plam = 0;
                    if (!int.TryParse(temp.Substring(3), out plam))
                        plam = 1;
                    // Guards the Substring, e.g. a 10-character token with plam 8 would need index
                    // 11, so it is skipped. A negative count is skipped too.
                    if (plam < 0 || 3 + plam > temp.Length)
                        continue;
                    string s = temp.Substring(3 + plam);
                    if (s.StartsWith(WS_PLAAM)) //PLAAM
                    {
                        int plaAm = 0;
                        if (int.TryParse(s.Substring(WS_PLAAM.Length), out plaAm) && plam == 1)
                            _plaAm = plaAm;
                    }
                    else if (s.StartsWith(WS_PLATY)) // PLATY
                    {
                        int mPlaTy = 0;
                        if (int.TryParse(s.Substring(WS_PLATY.Length), out mPlaTy) && plam == 1)
                            _plaTy = (PlatTypeValue)mPlaTy;
                    }
                    continue;
                }
                // An unparseable roller length sets _lmr to 0, which keeps MR out of Write.
                if (temp.StartsWith(WS_MR))
                {
                    double mr = 0;
                    double.TryParse(temp.Substring(3), out mr);
                    _lmr = mr;
                    continue;
                }

                // The numbered spaces are tested before the plain one, and their values start at
                // index 7 against 6 for the plain one. A token matching none of the four is still
                // consumed.
                if (temp.Length > 5 && temp.StartsWith(WS_MKE))
                {
                    if (temp.StartsWith(WS_MKECC4) && temp.Length > 7)
                        _mkecc4 = temp.Substring(7);
                    else if (temp.StartsWith(WS_MKECC3) && temp.Length > 7)
                        _mkecc3 = temp.Substring(7);
                    else if (temp.StartsWith(WS_MKECC2) && temp.Length > 7)
                        _mkecc2 = temp.Substring(7);
                    else if (temp.StartsWith(WS_MKECC) && temp.Length > 6)
                        _mkecc = temp.Substring(6);
                    continue;
                }
                // Pack, lot and treatment tags are four characters long. A failed parse leaves 0,
                // which Write treats like unset.
                if (temp.Length >= 5 && temp.Substring(0, 4) == WS_PACK)
                {
                    if (!int.TryParse(temp.Substring(4), out _pack))
                        _pack = 0;
                    continue;
                }
                if (temp.Length >= 5 && temp.Substring(0, 4) == WS_NLOT)
                {
                    if (!int.TryParse(temp.Substring(4), out _nlot))
                        _nlot = 0;
                    continue;
                }
                if (temp.Length >= 5 && temp.Substring(0, 4) == WS_TLOT)
                {
                    if (!int.TryParse(temp.Substring(4), out _tlot))
                        _tlot = 0;
                    continue;
                }
                // BCK fills _cnw and DPT fills _dpt. Both are three-character tags with the value
                // read from index 3.
                if (temp.Length >= 4 && temp.Substring(0, 3) == WS_BCK)
                {
                    if (!int.TryParse(temp.Substring(3), out _cnw))
                        _cnw = 0;
                    continue;
                }
                if (temp.Length >= 4 && temp.Substring(0, 3) == WS_DPT)
                {
                    if (!int.TryParse(temp.Substring(3), out _dpt))
                        _dpt = 0;
                    continue;
                }
                // Matches on the token's end. A token that also starts with the R91 tag selects
                // saw-with-tooling, and any other selects plain Enable. As the last branch it
                // needs no continue.
                if (temp.EndsWith(WS_R90))
                {
                    if (temp.StartsWith(WS_R91))
                        _r90 = R90Type.EnableForSawWithTooling;
                    else _r90 = R90Type.Enable;
                }
            }
        }
    }
}
