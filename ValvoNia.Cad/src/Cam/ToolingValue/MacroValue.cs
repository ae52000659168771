/*
 * Holds a named macro's process and twenty-two numeric parameters (A through T, plus Alpha and
 * Beta) and tells listeners when they change. Each value setter stores only a different value and
 * then raises PropertyChanged through OnPropertyChanged, and the event accessors update the
 * subscriber list without locks. GetStringValue turns the non-zero values into text with units,
 * and ToString uses it. Equals and the == and != operators compare process, name and every value
 * within a small tolerance, while the < and > operators and CompareTo order instances field by
 * field with exact comparisons.
 */
using System;
using System.ComponentModel;
using System.Threading;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam.ToolingValue;

/// <summary>
/// Implements IComparable through the &lt; and &gt; operators, so a sort orders instances by
/// Process first and then by A to T, Alpha and Beta in that sequence.
/// </summary>
public class MacroValue : INotifyPropertyChanged, IComparable
{
    /// <summary>The name of the property that holds a macro value (the editors' Value), as their PropertyChanged raises it.</summary>
    public const string PropertyName = "Value";

    /// <summary>
    /// Compared in Equals and copied in CopyFrom, but not used by the &lt; and &gt; ordering.
    /// </summary>
    private string macroName;
    /// <summary>
    /// Set to Unknown by the parameterless constructor; it is the first key in &lt; and must match
    /// exactly in Equals.
    /// </summary>
    private CamMacroTechnology process;
    /// <summary>
    /// The values A to Q, which GetStringValue formats as distances.
    /// </summary>
    private double valueA;
    private double valueB;
    private double valueC;
    private double valueD;
    private double valueE;
    private double valueF;
    private double valueG;
    private double valueH;
    private double valueI;
    private double valueJ;
    private double valueK;
    private double valueL;
    private double valueM;
    private double valueN;
    private double valueO;
    private double valueP;
    private double valueQ;
    /// <summary>
    /// R, S and T, together with alpha and beta, are formatted as angles in GetStringValue.
    /// </summary>
    private double valueR;
    private double valueS;
    private double valueT;
    private double alpha;
    private double beta;
    /// <summary>
    /// Backing delegate for PropertyChanged; it stays null while no handler is subscribed, and
    /// OnPropertyChanged checks for that.
    /// </summary>
    private PropertyChangedEventHandler propertyChanged;

    public string MacroName
    {
        get => macroName;
        set
        {
            // Stores only a different name and raises no notification, so listeners are not told
            // when MacroName changes.
            if (macroName != value)
                macroName = value;
        }
    }

    public CamMacroTechnology Process
    {
        get => process;
        set
        {
            // Both notifications are raised after the field is written, so handlers that read the
            // property back see the new process; assigning an equal value raises nothing.
            if (Process != value)
            {
                process = value;
                OnPropertyChanged(jm.fwd(61831));
                OnPropertyChanged(jm.fwd(61855));
            }
        }
    }

    public int ProcessInt
    {
        get => (int)process;
        set
        {
            // Enum.Parse on the decimal text of the number yields the member with that numeric
            // value, and it accepts a number even when no member has that name. The field is
            // written directly, so unlike Process this setter raises no notification.
            if (ProcessInt != value)
                process = (CamMacroTechnology)Enum.Parse(typeof(CamMacroTechnology), value.ToString());
        }
    }

    public double A
    {
        get => valueA;
        set
        {
            // The comparison is exact: assigning the stored value again raises nothing, while any
            // different double, however close, is stored and notified. Every value setter below
            // follows this pattern, each passing a different number to jm.fwd.
            if (valueA != value)
            {
                valueA = value;
                OnPropertyChanged(jm.fwd(61858));
            }
        }
    }

    public double B
    {
        get => valueB;
        set
        {
            if (valueB != value)
            {
                valueB = value;
                OnPropertyChanged(jm.fwd(61860));
            }
        }
    }

    public double C
    {
        get => valueC;
        set
        {
            if (valueC != value)
            {
                valueC = value;
                OnPropertyChanged(jm.fwd(61862));
            }
        }
    }

    public double D
    {
        get => valueD;
        set
        {
            if (valueD != value)
            {
                valueD = value;
                OnPropertyChanged(jm.fwd(61883));
            }
        }
    }

    public double E
    {
        get => valueE;
        set
        {
            if (valueE != value)
            {
                valueE = value;
                OnPropertyChanged(jm.fwd(61885));
            }
        }
    }

    public double F
    {
        get => valueF;
        set
        {
            if (valueF != value)
            {
                valueF = value;
                OnPropertyChanged(jm.fwd(61874));
            }
        }
    }

    public double G
    {
        get => valueG;
        set
        {
            if (valueG != value)
            {
                valueG = value;
                OnPropertyChanged(jm.fwd(61876));
            }
        }
    }

    public double H
    {
        get => valueH;
        set
        {
            if (valueH != value)
            {
                valueH = value;
                OnPropertyChanged(jm.fwd(61878));
            }
        }
    }

    public double I
    {
        get => valueI;
        set
        {
            if (valueI != value)
            {
                valueI = value;
                OnPropertyChanged(jm.fwd(61896));
            }
        }
    }

    public double J
    {
        get => valueJ;
        set
        {
            if (valueJ != value)
            {
                valueJ = value;
                OnPropertyChanged(jm.fwd(61898));
            }
        }
    }

    public double K
    {
        get => valueK;
        set
        {
            if (valueK != value)
            {
                valueK = value;
                OnPropertyChanged(jm.fwd(61900));
            }
        }
    }

    public double L
    {
        get => valueL;
        set
        {
            if (valueL != value)
            {
                valueL = value;
                OnPropertyChanged(jm.fwd(61892));
            }
        }
    }

    public double M
    {
        get => valueM;
        set
        {
            if (valueM != value)
            {
                valueM = value;
                OnPropertyChanged(jm.fwd(61894));
            }
        }
    }

    public double N
    {
        get => valueN;
        set
        {
            if (valueN != value)
            {
                valueN = value;
                OnPropertyChanged(jm.fwd(61912));
            }
        }
    }

    public double O
    {
        get => valueO;
        set
        {
            if (valueO != value)
            {
                valueO = value;
                OnPropertyChanged(jm.fwd(61914));
            }
        }
    }

    public double P
    {
        get => valueP;
        set
        {
            if (valueP != value)
            {
                valueP = value;
                OnPropertyChanged(jm.fwd(61911));
            }
        }
    }

    public double Q
    {
        get => valueQ;
        set
        {
            if (valueQ != value)
            {
                valueQ = value;
                OnPropertyChanged(jm.fwd(61929));
            }
        }
    }

    public double R
    {
        get => valueR;
        set
        {
            if (valueR != value)
            {
                valueR = value;
                OnPropertyChanged(jm.fwd(61931));
            }
        }
    }

    public double S
    {
        get => valueS;
        set
        {
            if (valueS != value)
            {
                valueS = value;
                OnPropertyChanged(jm.fwd(61933));
            }
        }
    }

    public double T
    {
        get => valueT;
        set
        {
            if (valueT != value)
            {
                valueT = value;
                OnPropertyChanged(jm.fwd(61935));
            }
        }
    }

    public double Alpha
    {
        get => alpha;
        set
        {
            if (alpha != value)
            {
                alpha = value;
                OnPropertyChanged(jm.fwd(61921));
            }
        }
    }

    public double Beta
    {
        get => beta;
        set
        {
            if (beta != value)
            {
                beta = value;
                OnPropertyChanged(jm.fwd(61927));
            }
        }
    }

    /// <summary>
    /// Custom accessors add or remove a handler with a compare-and-swap loop instead of a lock.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            PropertyChangedEventHandler changedEventHandler1 = propertyChanged;
            PropertyChangedEventHandler comparand;
            do
            {
                // Builds the new list from the snapshot and installs it only if the field still
                // holds that snapshot. If another thread changed the field meanwhile,
                // CompareExchange returns the newer list, and the loop retries with it.
                comparand = changedEventHandler1;
                PropertyChangedEventHandler changedEventHandler2 = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                changedEventHandler1 = Interlocked.CompareExchange(ref propertyChanged, changedEventHandler2, comparand);
            }
            while (changedEventHandler1 != comparand);
        }
        remove
        {
            PropertyChangedEventHandler changedEventHandler1 = propertyChanged;
            PropertyChangedEventHandler comparand;
            do
            {
                comparand = changedEventHandler1;
                // Delegate.Remove returns the list unchanged when value is not subscribed, so the
                // exchange still succeeds and the loop ends.
                PropertyChangedEventHandler changedEventHandler2 = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                changedEventHandler1 = Interlocked.CompareExchange(ref propertyChanged, changedEventHandler2, comparand);
            }
            while (changedEventHandler1 != comparand);
        }
    }

    /// <summary>
    /// The argument must not be null, because CopyFrom reads its members directly. The setters run
    /// here, but no handler can be subscribed yet, so no notification reaches anyone.
    /// </summary>
    public MacroValue(MacroValue cuttingValue) => CopyFrom(cuttingValue);

    /// <summary>
    /// Every value starts at zero, and GetStringValue leaves zero values out.
    /// </summary>
    public MacroValue() => process = CamMacroTechnology.Unknown;

    /// <summary>
    /// Being virtual, it can be overridden by a derived class to react to each change; it does
    /// nothing while no handler is subscribed.
    /// </summary>
    protected virtual void OnPropertyChanged(string propertyName)
    {
        if (propertyChanged != null)
            propertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Builds text from every non-zero value. Each entry is formatted by the pattern from
    /// jm.fwd(61948), with a label, the value passed through UnitConverter.SetVal and the unit text
    /// from sLibUnit.
    /// </summary>
    public string GetStringValue(bool trad = false)
    {
        UnitConverter unitConverter = new UnitConverter();
        unitConverter.SP_Type = MeasurementType.Distance;
        string str = string.Empty;

        // Reads unitConverter and appends to str at the moment it is called, so the measurement
        // type in force at that call decides the unit. Zero values are skipped; for example, with
        // only A = 5 and Alpha = 30 set, two entries are appended, the first as a distance and the
        // second as an angle.
        void AppendValue(int labelKey, double value)
        {
            if (value != 0.0)
                str += string.Format(jm.fwd(61948), jm.fwd(labelKey), unitConverter.SetVal(value),
                    unitConverter.sLibUnit());
        }

        AppendValue(61706, A);
        AppendValue(61708, B);
        AppendValue(61710, C);
        AppendValue(61696, D);
        AppendValue(61698, E);
        AppendValue(61700, F);
        AppendValue(61702, G);
        AppendValue(61720, H);
        AppendValue(61722, I);
        AppendValue(61716, J);
        AppendValue(61734, K);
        AppendValue(61754, L);
        AppendValue(61772, M);
        AppendValue(61806, N);
        AppendValue(61811, O);
        AppendValue(61813, P);
        AppendValue(61815, Q);

        // This must come after the seventeen distance calls and before the angle calls; moved
        // elsewhere, values would be formatted with the other unit type.
        unitConverter.SP_Type = MeasurementType.Angle;
        AppendValue(61577, R);
        AppendValue(61598, S);
        AppendValue(61584, T);
        AppendValue(61627, Alpha);
        AppendValue(61632, Beta);

        // Trim drops any whitespace left at either end by the format; if every value is zero,
        // nothing is appended and the result is empty.
        return str.Trim();
    }

    /// <summary>
    /// A constant hash keeps values that Equals treats as equal within its tolerance in the same
    /// bucket, which a hash built from the fields could not ensure; hashed collections then rely on
    /// Equals for every lookup.
    /// </summary>
    public override int GetHashCode() => 0;

    /// <summary>
    /// Shows the same text as GetStringValue, so display code sees the non-zero values with their
    /// units.
    /// </summary>
    public override string ToString() => GetStringValue(true);

    public override bool Equals(object obj)
    {
        MacroValue macroValue = obj as MacroValue;
        if (macroValue != null)
        {
            // Process and name must match exactly, and each value must differ by less than 0.0001.
            // For example, A = 1.00000 against 1.00005 counts as equal, but 1.0 against 1.0002
            // does not. Anything that is not a MacroValue, null included, gives false.
            return macroValue.process == process
                   && macroValue.macroName == macroName
                   && Math.Abs(macroValue.A - A) < 0.0001
                   && Math.Abs(macroValue.B - B) < 0.0001
                   && Math.Abs(macroValue.C - C) < 0.0001
                   && Math.Abs(macroValue.D - D) < 0.0001
                   && Math.Abs(macroValue.E - E) < 0.0001
                   && Math.Abs(macroValue.F - F) < 0.0001
                   && Math.Abs(macroValue.G - G) < 0.0001
                   && Math.Abs(macroValue.H - H) < 0.0001
                   && Math.Abs(macroValue.I - I) < 0.0001
                   && Math.Abs(macroValue.J - J) < 0.0001
                   && Math.Abs(macroValue.K - K) < 0.0001
                   && Math.Abs(macroValue.L - L) < 0.0001
                   && Math.Abs(macroValue.M - M) < 0.0001
                   && Math.Abs(macroValue.N - N) < 0.0001
                   && Math.Abs(macroValue.O - O) < 0.0001
                   && Math.Abs(macroValue.P - P) < 0.0001
                   && Math.Abs(macroValue.Q - Q) < 0.0001
                   && Math.Abs(macroValue.R - R) < 0.0001
                   && Math.Abs(macroValue.S - S) < 0.0001
                   && Math.Abs(macroValue.T - T) < 0.0001
                   && Math.Abs(macroValue.Alpha - Alpha) < 0.0001
                   && Math.Abs(macroValue.Beta - Beta) < 0.0001;
        }

        return false;
    }

    /// <summary>
    /// Values go through their setters, so each one that changes raises its notification, while
    /// process and macroName are written straight to the fields and raise none. The argument must
    /// not be null.
    /// </summary>
    public void CopyFrom(MacroValue macroValue)
    {
        A = macroValue.A;
        B = macroValue.B;
        C = macroValue.C;
        D = macroValue.D;
        E = macroValue.E;
        F = macroValue.F;
        G = macroValue.G;
        H = macroValue.H;
        I = macroValue.I;
        J = macroValue.J;
        K = macroValue.K;
        L = macroValue.L;
        M = macroValue.M;
        N = macroValue.N;
        O = macroValue.O;
        P = macroValue.P;
        Q = macroValue.Q;
        R = macroValue.R;
        S = macroValue.S;
        T = macroValue.T;
        Alpha = macroValue.Alpha;
        Beta = macroValue.Beta;
        process = macroValue.Process;
        macroName = macroValue.MacroName;
    }

    /// <summary>
    /// Returns a new instance with the same process, name and values; the subscribers of this
    /// instance are not carried over, since CopyFrom does not touch propertyChanged.
    /// </summary>
    public MacroValue Copy()
    {
        MacroValue macroValue = new MacroValue();
        macroValue.CopyFrom(this);
        return macroValue;
    }

    /// <summary>
    /// Asks &gt; before &lt;, returning 1 or -1, and returns 0 only when neither holds; an argument
    /// that is not a MacroValue, null included, gives -1.
    /// </summary>
    public int CompareTo(object obj)
    {
        MacroValue macroValue = obj as MacroValue;
        if (macroValue != null)
        {
            if (this > macroValue)
                return 1;
            if (this < macroValue)
                return -1;
            return 0;
        }

        return -1;
    }

    /// <summary>
    /// The is null pattern is used because writing == null here would call this operator again. Two
    /// nulls are equal, and one null is unequal to any instance, so Equals is reached only with a
    /// non-null left side.
    /// </summary>
    public static bool operator ==(MacroValue val1, MacroValue val2)
    {
        if (val1 is null && val2 is null)
            return true;
        if (!(val1 is null) && val2 is null)
            return false;
        if (val1 is null && !(val2 is null))
            return false;

        return val1.Equals(val2);
    }

    public static bool operator !=(MacroValue val1, MacroValue val2) => !(val1 == val2);

    /// <summary>
    /// Compares in the order Process, A to T, Alpha, Beta and returns at the first field that
    /// differs, with no tolerance. For example, with equal processes, A = 2 against A = 3 gives
    /// true at the A step without looking further. MacroName is not compared, and neither argument
    /// may be null.
    /// </summary>
    public static bool operator <(MacroValue val1, MacroValue val2)
    {
        if (val1.Process != val2.Process)
            return val1.Process < val2.Process;
        if (val1.A != val2.A)
            return val1.A < val2.A;
        if (val1.B != val2.B)
            return val1.B < val2.B;
        if (val1.C != val2.C)
            return val1.C < val2.C;
        if (val1.D != val2.D)
            return val1.D < val2.D;
        if (val1.E != val2.E)
            return val1.E < val2.E;
        if (val1.F != val2.F)
            return val1.F < val2.F;
        if (val1.G != val2.G)
            return val1.G < val2.G;
        if (val1.H != val2.H)
            return val1.H < val2.H;
        if (val1.I != val2.I)
            return val1.I < val2.I;
        if (val1.J != val2.J)
            return val1.J < val2.J;
        if (val1.K != val2.K)
            return val1.K < val2.K;
        if (val1.L != val2.L)
            return val1.L < val2.L;
        if (val1.M != val2.M)
            return val1.M < val2.M;
        if (val1.N != val2.N)
            return val1.N < val2.N;
        if (val1.O != val2.O)
            return val1.O < val2.O;
        if (val1.P != val2.P)
            return val1.P < val2.P;
        if (val1.Q != val2.Q)
            return val1.Q < val2.Q;
        if (val1.R != val2.R)
            return val1.R < val2.R;
        if (val1.S != val2.S)
            return val1.S < val2.S;
        if (val1.T != val2.T)
            return val1.T < val2.T;
        // When Alpha also matches, only a smaller Beta gives true, so two instances equal in every
        // compared field give false.
        return val1.Alpha == val2.Alpha ? val1.Beta != val2.Beta && val1.Beta < val2.Beta : val1.Alpha < val2.Alpha;
    }

    /// <summary>
    /// Instances equal under == and its tolerance are never greater; otherwise &gt; is the negation
    /// of &lt;.
    /// </summary>
    public static bool operator >(MacroValue val1, MacroValue val2)
    {
        if (val1 == val2)
            return false;
        return !(val1 < val2);
    }
}
