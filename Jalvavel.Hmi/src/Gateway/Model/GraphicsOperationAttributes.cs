/*
 * Holds the numeric and text parameters of one operation as a mutable property bag that can be
 * built, serialized, printed, compared and hashed. The constructor copies each optional argument
 * into a public auto-property, and the DataMember attributes decide the name each property carries
 * when a DataContract-aware serializer, Json.NET included, reads or writes it. ToString and ToJson
 * turn the current property values into text, Equals compares them field by field, and GetHashCode
 * folds most of them into one integer. The properties are the only state, and no method needs to
 * be called before another.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Hmi.Gateway.Model
{ 
    /// <summary>
    /// metodo per generare la classe di attributi di grafica
    /// </summary>
    [DataContract(Name = "GraphicsOperationAttributes")]
    public class GraphicsOperationAttributes : IEquatable<GraphicsOperationAttributes>, IValidatableObject
    { 
        /// <summary>
        /// Initializes a new instance of the <see cref="GraphicsOperationAttributes" /> class.
        /// </summary>
        /// <param name="x">x.</param>
        /// <param name="y">y.</param>
        /// <param name="angle">angle.</param>
        /// <param name="side">side.</param>
        /// <param name="diameter">diameter.</param>
        /// <param name="radius">radius.</param>
        /// <param name="length">length.</param>
        /// <param name="patternAngle">patternAngle.</param>
        /// <param name="pattern">pattern.</param>
        /// <param name="patternPPH">patternPPH.</param>
        /// <param name="patternRPH">patternRPH.</param>
        /// <param name="patternPPK">patternPPK.</param>
        /// <param name="patternRPK">patternRPK.</param>
        /// <param name="fontType">fontType.</param>
        /// <param name="markingCodeString">markingCodeString.</param>
        /// <param name="deltaY">deltaY.</param>
        /// <param name="deltaW">deltaW.</param>
        /// <param name="deltaK">deltaK.</param>
        /// <param name="macroName">macroName.</param>
        /// <param name="macroPosition">macroPosition.</param>
        /// <param name="a">a.</param>
        /// <param name="b">b.</param>
        /// <param name="c">c.</param>
        /// <param name="d">d.</param>
        /// <param name="e">e.</param>
        /// <param name="f">f.</param>
        /// <param name="g">g.</param>
        /// <param name="h">h.</param>
        /// <param name="i">i.</param>
        /// <param name="j">j.</param>
        /// <param name="k">k.</param>
        /// <param name="l">l.</param>
        /// <param name="m">m.</param>
        /// <param name="n">n.</param>
        /// <param name="o">o.</param>
        /// <param name="p">p.</param>
        /// <param name="q">q.</param>
        /// <param name="r">r.</param>
        /// <param name="s">s.</param>
        /// <param name="t">t.</param>
        /// <param name="alfa">alfa.</param>
        /// <param name="beta">beta.</param>
        /// <param name="dia">dia.</param>
        /// <param name="dN">dN.</param>
        /// <param name="repetitionOnX">repetitionOnX.</param>
        /// <param name="repetitionOnY">repetitionOnY.</param>
        /// <param name="repetitionDistance">repetitionDistance.</param>
        /// <param name="markX">markX.</param>
        /// <param name="markY">markY.</param>
        /// <param name="markAngle">markAngle.</param>
        /// <param name="depth">depth.</param>
        /// <param name="counterSinkAngle">counterSinkAngle.</param>
        /// <param name="ts">ts.</param>
        public GraphicsOperationAttributes(double x = default(double), double y = default(double), double angle = default(double), string side = default(string), double diameter = default(double), double radius = default(double), double length = default(double), double patternAngle = default(double), double pattern = default(double), double patternPPH = default(double), double patternRPH = default(double), double patternPPK = default(double), double patternRPK = default(double), string fontType = default(string), string markingCodeString = default(string), double deltaY = default(double), double deltaW = default(double), double deltaK = default(double), string macroName = default(string), string macroPosition = default(string), double a = default(double), double b = default(double), double c = default(double), double d = default(double), double e = default(double), double f = default(double), double g = default(double), double h = default(double), double i = default(double), double j = default(double), double k = default(double), double l = default(double), double m = default(double), double n = default(double), double o = default(double), double p = default(double), double q = default(double), double r = default(double), double s = default(double), double t = default(double), double alfa = default(double), double beta = default(double), double dia = default(double), double dN = default(double), double repetitionOnX = default(double), double repetitionOnY = default(double), double repetitionDistance = default(double), double markX = default(double), double markY = default(double), double markAngle = default(double), double depth = default(double), double counterSinkAngle = default(double), string ts = default(string), string cod = default(string))
        {
            // Every parameter is optional, so a bare call gives 0 for every double and null for
            // every string. The arguments are positional in a long list of mostly double
            // parameters, so a positional call with one value too few or in the wrong place still
            // compiles but lands in the wrong property. Named arguments avoid that.
            this.X = x;
            this.Y = y;
            this.Angle = angle;
            // String properties are stored as given. Null is kept as null, not turned into an
            // empty string, and Equals, GetHashCode and ToString each handle that null case on
            // their own terms.
            this.Side = side;
            this.Diameter = diameter;
            this.Radius = radius;
            this.Length = length;
            this.PatternAngle = patternAngle;
            this.Pattern = pattern;
            this.PatternPPH = patternPPH;
            this.PatternRPH = patternRPH;
            this.PatternPPK = patternPPK;
            this.PatternRPK = patternRPK;
            // FontType and MarkingCodeString are plain strings with no length or format check here
            // or in Validate, so any text, including empty or null, is accepted.
            this.FontType = fontType;
            this.MarkingCodeString = markingCodeString;
            this.DeltaY = deltaY;
            this.DeltaW = deltaW;
            this.DeltaK = deltaK;
            // MacroName and MacroPosition are both stored, but only MacroName feeds GetHashCode.
            // Both are compared in Equals.
            this.MacroName = macroName;
            this.MacroPosition = macroPosition;
            // The single-letter parameters a to t map one-to-one onto the upper-case properties A
            // to T. Changing the parameter order changes which value each positional caller sets.
            this.A = a;
            this.B = b;
            this.C = c;
            this.D = d;
            this.E = e;
            this.F = f;
            this.G = g;
            this.H = h;
            this.I = i;
            this.J = j;
            this.K = k;
            this.L = l;
            this.M = m;
            this.N = n;
            this.O = o;
            this.P = p;
            this.Q = q;
            this.R = r;
            this.S = s;
            this.T = t;
            // Alfa, Beta, Dia and DN are copied as given. No range or sign check is applied to
            // these or to any other double, so negative values, NaN and infinities are all stored
            // unchanged.
            this.Alfa = alfa;
            this.Beta = beta;
            this.Dia = dia;
            this.DN = dN;
            // The repetition values are doubles, not integers, so a fractional count such as 2.5
            // is accepted and stored as is.
            this.RepetitionOnX = repetitionOnX;
            this.RepetitionOnY = repetitionOnY;
            this.RepetitionDistance = repetitionDistance;
            this.MarkX = markX;
            this.MarkY = markY;
            this.MarkAngle = markAngle;
            this.Depth = depth;
            this.CounterSinkAngle = counterSinkAngle;
            // TS and COD are the last two string properties. They are set after all the doubles,
            // and like the other strings they default to null.
            this.TS = ts;
            // COD is filled only from the final parameter. A caller that passes every earlier
            // argument positionally must still add one more value to set it.
            this.COD = cod;
        }
        
        /// <summary>
        /// Gets or Sets X
        /// </summary>
        [DataMember(Name = "X", EmitDefaultValue = true)]
        public double X { get; set; }

        /// <summary>
        /// Gets or Sets Y
        /// </summary>
        [DataMember(Name = "Y", EmitDefaultValue = true)]
        public double Y { get; set; }

        /// <summary>
        /// Gets or Sets Angle
        /// </summary>
        [DataMember(Name = "Angle", EmitDefaultValue = true)]
        public double Angle { get; set; }

        /// <summary>
        /// Gets or Sets Side
        /// </summary>
        [DataMember(Name = "Side", EmitDefaultValue = true)]
        public string Side { get; set; }

        /// <summary>
        /// Gets or Sets Diameter
        /// </summary>
        [DataMember(Name = "Diameter", EmitDefaultValue = true)]
        public double Diameter { get; set; }

        /// <summary>
        /// Gets or Sets Radius
        /// </summary>
        [DataMember(Name = "Radius", EmitDefaultValue = true)]
        public double Radius { get; set; }

        /// <summary>
        /// Gets or Sets Length
        /// </summary>
        [DataMember(Name = "Length", EmitDefaultValue = true)]
        public double Length { get; set; }

        /// <summary>
        /// Gets or Sets PatternAngle
        /// </summary>
        [DataMember(Name = "Pattern angle", EmitDefaultValue = true)]
        public double PatternAngle { get; set; }

        /// <summary>
        /// Gets or Sets Pattern
        /// </summary>
        [DataMember(Name = "Pattern", EmitDefaultValue = true)]
        public double Pattern { get; set; }

        /// <summary>
        /// Gets or Sets PatternPPH
        /// </summary>
        [DataMember(Name = "PatternPPH", EmitDefaultValue = true)]
        public double PatternPPH { get; set; }

        /// <summary>
        /// Gets or Sets PatternRPH
        /// </summary>
        [DataMember(Name = "PatternRPH", EmitDefaultValue = true)]
        public double PatternRPH { get; set; }

        /// <summary>
        /// Gets or Sets PatternPPK
        /// </summary>
        [DataMember(Name = "PatternPPK", EmitDefaultValue = true)]
        public double PatternPPK { get; set; }

        /// <summary>
        /// Gets or Sets PatternRPK
        /// </summary>
        [DataMember(Name = "PatternRPK", EmitDefaultValue = true)]
        public double PatternRPK { get; set; }

        /// <summary>
        /// Gets or Sets FontType
        /// </summary>
        [DataMember(Name = "FontType", EmitDefaultValue = true)]
        public string FontType { get; set; }

        /// <summary>
        /// Gets or Sets MarkingCodeString
        /// </summary>
        [DataMember(Name = "MarkingCodeString", EmitDefaultValue = true)]
        public string MarkingCodeString { get; set; }

        /// <summary>
        /// Gets or Sets DeltaY
        /// </summary>
        [DataMember(Name = "DeltaY", EmitDefaultValue = true)]
        public double DeltaY { get; set; }

        /// <summary>
        /// Gets or Sets DeltaW
        /// </summary>
        [DataMember(Name = "DeltaW", EmitDefaultValue = true)]
        public double DeltaW { get; set; }

        /// <summary>
        /// Gets or Sets DeltaK
        /// </summary>
        [DataMember(Name = "DeltaK", EmitDefaultValue = true)]
        public double DeltaK { get; set; }

        /// <summary>
        /// Gets or Sets MacroName
        /// </summary>
        [DataMember(Name = "MacroName", EmitDefaultValue = true)]
        public string MacroName { get; set; }

        /// <summary>
        /// Gets or Sets MacroPosition
        /// </summary>
        [DataMember(Name = "MacroPosition", EmitDefaultValue = true)]
        public string MacroPosition { get; set; }

        /// <summary>
        /// Gets or Sets A
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = true)]
        public double A { get; set; }

        /// <summary>
        /// Gets or Sets B
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = true)]
        public double B { get; set; }

        /// <summary>
        /// Gets or Sets C
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = true)]
        public double C { get; set; }

        /// <summary>
        /// Gets or Sets D
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = true)]
        public double D { get; set; }

        /// <summary>
        /// Gets or Sets E
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = true)]
        public double E { get; set; }

        /// <summary>
        /// Gets or Sets F
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = true)]
        public double F { get; set; }

        /// <summary>
        /// Gets or Sets G
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = true)]
        public double G { get; set; }

        /// <summary>
        /// Gets or Sets H
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = true)]
        public double H { get; set; }

        /// <summary>
        /// Gets or Sets I
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = true)]
        public double I { get; set; }

        /// <summary>
        /// Gets or Sets J
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = true)]
        public double J { get; set; }

        /// <summary>
        /// Gets or Sets K
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = true)]
        public double K { get; set; }

        /// <summary>
        /// Gets or Sets L
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = true)]
        public double L { get; set; }

        /// <summary>
        /// Gets or Sets M
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = true)]
        public double M { get; set; }

        /// <summary>
        /// Gets or Sets N
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = true)]
        public double N { get; set; }

        /// <summary>
        /// Gets or Sets O
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = true)]
        public double O { get; set; }

        /// <summary>
        /// Gets or Sets P
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = true)]
        public double P { get; set; }

        /// <summary>
        /// Gets or Sets Q
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = true)]
        public double Q { get; set; }

        /// <summary>
        /// Gets or Sets R
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = true)]
        public double R { get; set; }

        /// <summary>
        /// Gets or Sets S
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = true)]
        public double S { get; set; }

        /// <summary>
        /// Gets or Sets T
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = true)]
        public double T { get; set; }

        /// <summary>
        /// Gets or Sets Alfa
        /// </summary>
        [DataMember(Name = "Alfa", EmitDefaultValue = true)]
        public double Alfa { get; set; }

        /// <summary>
        /// Gets or Sets Beta
        /// </summary>
        [DataMember(Name = "Beta", EmitDefaultValue = true)]
        public double Beta { get; set; }

        /// <summary>
        /// Gets or Sets Dia
        /// </summary>
        [DataMember(Name = "Dia", EmitDefaultValue = true)]
        public double Dia { get; set; }

        /// <summary>
        /// Gets or Sets DN
        /// </summary>
        [DataMember(Name = "DN", EmitDefaultValue = true)]
        public double DN { get; set; }

        /// <summary>
        /// Gets or Sets RepetitionOnX
        /// </summary>
        [DataMember(Name = "RepetitionOnX", EmitDefaultValue = true)]
        public double RepetitionOnX { get; set; }

        /// <summary>
        /// Gets or Sets RepetitionOnY
        /// </summary>
        [DataMember(Name = "RepetitionOnY", EmitDefaultValue = true)]
        public double RepetitionOnY { get; set; }

        /// <summary>
        /// Gets or Sets RepetitionDistance
        /// </summary>
        [DataMember(Name = "RepetitionDistance", EmitDefaultValue = true)]
        public double RepetitionDistance { get; set; }

        /// <summary>
        /// Gets or Sets MarkX
        /// </summary>
        [DataMember(Name = "MarkX", EmitDefaultValue = true)]
        public double MarkX { get; set; }

        /// <summary>
        /// Gets or Sets MarkY
        /// </summary>
        [DataMember(Name = "MarkY", EmitDefaultValue = true)]
        public double MarkY { get; set; }

        /// <summary>
        /// Gets or Sets MarkAngle
        /// </summary>
        [DataMember(Name = "MarkAngle", EmitDefaultValue = true)]
        public double MarkAngle { get; set; }

        /// <summary>
        /// Gets or Sets Depth
        /// </summary>
        [DataMember(Name = "Depth", EmitDefaultValue = true)]
        public double Depth { get; set; }

        /// <summary>
        /// Gets or Sets CounterSinkAngle
        /// </summary>
        [DataMember(Name = "CounterSinkAngle", EmitDefaultValue = true)]
        public double CounterSinkAngle { get; set; }

        /// <summary>
        /// Gets or Sets TS
        /// </summary>
        [DataMember(Name = "TS", EmitDefaultValue = true)]
        public string TS { get; set; }

        /// <summary>
        /// Gets or Sets COD
        /// </summary>
        [DataMember(Name = "COD", EmitDefaultValue = true)]
        public string COD { get; set; }
        
        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line, human-readable dump with one "Name: value" line per property,
            // in declaration order, wrapped in a "class GraphicsOperationAttributes {" header and
            // a closing brace.
            StringBuilder sb = new StringBuilder();
            // Lines end with a bare "\n", not Environment.NewLine, so the output looks the same on
            // every platform.
            sb.Append("class GraphicsOperationAttributes {\n");
            // StringBuilder.Append(double) formats with the current culture, so X = 1.5 prints as
            // "1.5" under an English culture and "1,5" under an Italian one. This text is suited
            // to logs, not to machine parsing.
            sb.Append("  X: ").Append(X).Append("\n");
            sb.Append("  Y: ").Append(Y).Append("\n");
            sb.Append("  Angle: ").Append(Angle).Append("\n");
            // Appending a null string adds nothing, so a null Side prints as "  Side: " with
            // nothing after the colon. It cannot be told apart from an empty string in this
            // output.
            sb.Append("  Side: ").Append(Side).Append("\n");
            sb.Append("  Diameter: ").Append(Diameter).Append("\n");
            sb.Append("  Radius: ").Append(Radius).Append("\n");
            sb.Append("  Length: ").Append(Length).Append("\n");
            // The label here is "PatternAngle", while the DataMember name is "Pattern angle" with
            // a space. ToString labels follow the property names, not the serialized names.
            sb.Append("  PatternAngle: ").Append(PatternAngle).Append("\n");
            sb.Append("  Pattern: ").Append(Pattern).Append("\n");
            sb.Append("  PatternPPH: ").Append(PatternPPH).Append("\n");
            sb.Append("  PatternRPH: ").Append(PatternRPH).Append("\n");
            sb.Append("  PatternPPK: ").Append(PatternPPK).Append("\n");
            sb.Append("  PatternRPK: ").Append(PatternRPK).Append("\n");
            // FontType and MarkingCodeString are appended verbatim, so a value containing "\n"
            // breaks the one-property-per-line layout.
            sb.Append("  FontType: ").Append(FontType).Append("\n");
            sb.Append("  MarkingCodeString: ").Append(MarkingCodeString).Append("\n");
            sb.Append("  DeltaY: ").Append(DeltaY).Append("\n");
            sb.Append("  DeltaW: ").Append(DeltaW).Append("\n");
            sb.Append("  DeltaK: ").Append(DeltaK).Append("\n");
            sb.Append("  MacroName: ").Append(MacroName).Append("\n");
            sb.Append("  MacroPosition: ").Append(MacroPosition).Append("\n");
            // Each single-letter property gets its own line in alphabetical order, matching the
            // declaration order above.
            sb.Append("  A: ").Append(A).Append("\n");
            sb.Append("  B: ").Append(B).Append("\n");
            sb.Append("  C: ").Append(C).Append("\n");
            sb.Append("  D: ").Append(D).Append("\n");
            sb.Append("  E: ").Append(E).Append("\n");
            sb.Append("  F: ").Append(F).Append("\n");
            sb.Append("  G: ").Append(G).Append("\n");
            sb.Append("  H: ").Append(H).Append("\n");
            sb.Append("  I: ").Append(I).Append("\n");
            sb.Append("  J: ").Append(J).Append("\n");
            sb.Append("  K: ").Append(K).Append("\n");
            sb.Append("  L: ").Append(L).Append("\n");
            sb.Append("  M: ").Append(M).Append("\n");
            sb.Append("  N: ").Append(N).Append("\n");
            sb.Append("  O: ").Append(O).Append("\n");
            sb.Append("  P: ").Append(P).Append("\n");
            sb.Append("  Q: ").Append(Q).Append("\n");
            sb.Append("  R: ").Append(R).Append("\n");
            sb.Append("  S: ").Append(S).Append("\n");
            sb.Append("  T: ").Append(T).Append("\n");
            // NaN and infinities print using the culture's symbols, because no special case is
            // applied before appending.
            sb.Append("  Alfa: ").Append(Alfa).Append("\n");
            sb.Append("  Beta: ").Append(Beta).Append("\n");
            sb.Append("  Dia: ").Append(Dia).Append("\n");
            sb.Append("  DN: ").Append(DN).Append("\n");
            sb.Append("  RepetitionOnX: ").Append(RepetitionOnX).Append("\n");
            sb.Append("  RepetitionOnY: ").Append(RepetitionOnY).Append("\n");
            sb.Append("  RepetitionDistance: ").Append(RepetitionDistance).Append("\n");
            sb.Append("  MarkX: ").Append(MarkX).Append("\n");
            sb.Append("  MarkY: ").Append(MarkY).Append("\n");
            sb.Append("  MarkAngle: ").Append(MarkAngle).Append("\n");
            sb.Append("  Depth: ").Append(Depth).Append("\n");
            // CounterSinkAngle is the last double. The two string properties follow it.
            sb.Append("  CounterSinkAngle: ").Append(CounterSinkAngle).Append("\n");
            // The text ends with the timestamp-style field, the code field and a closing brace line.
            sb.Append("  TS: ").Append(TS).Append("\n");
            sb.Append("  COD: ").Append(COD).Append("\n");
            // The closing brace is followed by a newline, so the returned text always ends with
            // "}\n", even when every property is at its default.
            sb.Append("}\n");
            // Returns a new string on each call. Nothing is cached, so later property changes show
            // up in the next call.
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET honours the DataContract and DataMember attributes, so keys use the
            // DataMember names, for example "Pattern angle" with its space, and EmitDefaultValue =
            // true keeps zero doubles and null strings in the output. Formatting.Indented gives
            // multi-line JSON. The method is virtual, so a derived type can change the format.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A non-GraphicsOperationAttributes argument, or null, becomes null through the "as"
            // cast, and the typed overload then returns false for it. An instance of a derived
            // type is cast successfully and compared on these properties only.
            return this.Equals(input as GraphicsOperationAttributes);
        }

        /// <summary>
        /// Returns true if GraphicsOperationAttributes instances are equal
        /// </summary>
        /// <param name="input">Instance of GraphicsOperationAttributes to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(GraphicsOperationAttributes input)
        {
            // Null input is unequal. Comparing an instance with itself needs no special case,
            // because every field test below succeeds for equal references.
            if (input == null)
                return false;

            // The result is true only when every property matches, and the && chain stops at the
            // first mismatch. For doubles, "==" handles ordinary values and double.Equals catches
            // NaN: NaN == NaN is false, but NaN.Equals(NaN) is true, so two objects both holding
            // NaN in X are equal. For strings, "==" is true when both are null or have the same
            // characters. Otherwise the non-null check stops a null this-side from throwing, and
            // string.Equals does an ordinal, case-sensitive comparison, so "Top" and "top" differ.
            return 
                (
                    this.X == input.X ||
                    this.X.Equals(input.X)
                ) && 
                (
                    this.Y == input.Y ||
                    this.Y.Equals(input.Y)
                ) && 
                (
                    this.Angle == input.Angle ||
                    this.Angle.Equals(input.Angle)
                ) && 
                (
                    this.Side == input.Side ||
                    (this.Side != null &&
                    this.Side.Equals(input.Side))
                ) && 
                (
                    this.Diameter == input.Diameter ||
                    this.Diameter.Equals(input.Diameter)
                ) && 
                (
                    this.Radius == input.Radius ||
                    this.Radius.Equals(input.Radius)
                ) && 
                (
                    this.Length == input.Length ||
                    this.Length.Equals(input.Length)
                ) && 
                (
                    this.PatternAngle == input.PatternAngle ||
                    this.PatternAngle.Equals(input.PatternAngle)
                ) && 
                (
                    this.Pattern == input.Pattern ||
                    this.Pattern.Equals(input.Pattern)
                ) && 
                (
                    this.PatternPPH == input.PatternPPH ||
                    this.PatternPPH.Equals(input.PatternPPH)
                ) && 
                (
                    this.PatternRPH == input.PatternRPH ||
                    this.PatternRPH.Equals(input.PatternRPH)
                ) && 
                (
                    this.PatternPPK == input.PatternPPK ||
                    this.PatternPPK.Equals(input.PatternPPK)
                ) && 
                (
                    this.PatternRPK == input.PatternRPK ||
                    this.PatternRPK.Equals(input.PatternRPK)
                ) && 
                (
                    this.FontType == input.FontType ||
                    (this.FontType != null &&
                    this.FontType.Equals(input.FontType))
                ) && 
                (
                    this.MarkingCodeString == input.MarkingCodeString ||
                    (this.MarkingCodeString != null &&
                    this.MarkingCodeString.Equals(input.MarkingCodeString))
                ) && 
                (
                    this.DeltaY == input.DeltaY ||
                    this.DeltaY.Equals(input.DeltaY)
                ) && 
                (
                    this.DeltaW == input.DeltaW ||
                    this.DeltaW.Equals(input.DeltaW)
                ) && 
                (
                    this.DeltaK == input.DeltaK ||
                    this.DeltaK.Equals(input.DeltaK)
                ) && 
                (
                    this.MacroName == input.MacroName ||
                    (this.MacroName != null &&
                    this.MacroName.Equals(input.MacroName))
                ) && 
                (
                    this.MacroPosition == input.MacroPosition ||
                    (this.MacroPosition != null &&
                    this.MacroPosition.Equals(input.MacroPosition))
                ) && 
                (
                    this.A == input.A ||
                    this.A.Equals(input.A)
                ) && 
                (
                    this.B == input.B ||
                    this.B.Equals(input.B)
                ) && 
                (
                    this.C == input.C ||
                    this.C.Equals(input.C)
                ) && 
                (
                    this.D == input.D ||
                    this.D.Equals(input.D)
                ) && 
                (
                    this.E == input.E ||
                    this.E.Equals(input.E)
                ) && 
                (
                    this.F == input.F ||
                    this.F.Equals(input.F)
                ) && 
                (
                    this.G == input.G ||
                    this.G.Equals(input.G)
                ) && 
                (
                    this.H == input.H ||
                    this.H.Equals(input.H)
                ) && 
                (
                    this.I == input.I ||
                    this.I.Equals(input.I)
                ) && 
                (
                    this.J == input.J ||
                    this.J.Equals(input.J)
                ) && 
                (
                    this.K == input.K ||
                    this.K.Equals(input.K)
                ) && 
                (
                    this.L == input.L ||
                    this.L.Equals(input.L)
                ) && 
                (
                    this.M == input.M ||
                    this.M.Equals(input.M)
                ) && 
                (
                    this.N == input.N ||
                    this.N.Equals(input.N)
                ) && 
                (
                    this.O == input.O ||
                    this.O.Equals(input.O)
                ) && 
                (
                    this.P == input.P ||
                    this.P.Equals(input.P)
                ) && 
                (
                    this.Q == input.Q ||
                    this.Q.Equals(input.Q)
                ) && 
                (
                    this.R == input.R ||
                    this.R.Equals(input.R)
                ) && 
                (
                    this.S == input.S ||
                    this.S.Equals(input.S)
                ) && 
                (
                    this.T == input.T ||
                    this.T.Equals(input.T)
                ) && 
                (
                    this.Alfa == input.Alfa ||
                    this.Alfa.Equals(input.Alfa)
                ) && 
                (
                    this.Beta == input.Beta ||
                    this.Beta.Equals(input.Beta)
                ) && 
                (
                    this.Dia == input.Dia ||
                    this.Dia.Equals(input.Dia)
                ) && 
                (
                    this.DN == input.DN ||
                    this.DN.Equals(input.DN)
                ) && 
                (
                    this.RepetitionOnX == input.RepetitionOnX ||
                    this.RepetitionOnX.Equals(input.RepetitionOnX)
                ) && 
                (
                    this.RepetitionOnY == input.RepetitionOnY ||
                    this.RepetitionOnY.Equals(input.RepetitionOnY)
                ) && 
                (
                    this.RepetitionDistance == input.RepetitionDistance ||
                    this.RepetitionDistance.Equals(input.RepetitionDistance)
                ) && 
                (
                    this.MarkX == input.MarkX ||
                    this.MarkX.Equals(input.MarkX)
                ) && 
                (
                    this.MarkY == input.MarkY ||
                    this.MarkY.Equals(input.MarkY)
                ) && 
                (
                    this.MarkAngle == input.MarkAngle ||
                    this.MarkAngle.Equals(input.MarkAngle)
                ) && 
                (
                    this.Depth == input.Depth ||
                    this.Depth.Equals(input.Depth)
                ) && 
                (
                    this.CounterSinkAngle == input.CounterSinkAngle ||
                    this.CounterSinkAngle.Equals(input.CounterSinkAngle)
                ) && 
                (
                    this.TS == input.TS ||
                    (this.TS != null &&
                    this.TS.Equals(input.TS))
                )&& 
                (
                    this.COD == input.COD ||
                    this.COD != null && 
                    this.COD.Equals(input.COD)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Multiplying by 59 on every step soon exceeds the int range. The unchecked block lets
            // the arithmetic wrap instead of throwing OverflowException even when the project
            // compiles with overflow checking on.
            unchecked // Overflow is fine, just wrap
            {
                // Seeds the hash with 41. Each step multiplies the running value by 59 and adds
                // one field's hash, so after two fields with hashes h1 and h2 the value is (41 *
                // 59 + h1) * 59 + h2, that is (2419 + h1) * 59 + h2. Field order therefore affects
                // the result.
                int hashCode = 41;
                // Double hashes come from double.GetHashCode. Two doubles that Equals treats as
                // equal, including NaN against NaN, give the same contribution here.
                hashCode = (hashCode * 59) + this.X.GetHashCode();
                hashCode = (hashCode * 59) + this.Y.GetHashCode();
                hashCode = (hashCode * 59) + this.Angle.GetHashCode();
                // A null string is skipped rather than mixed in with a placeholder. A null Side
                // therefore leaves the running value unchanged, and the next field is folded on
                // top of whatever came before.
                if (this.Side != null)
                    hashCode = (hashCode * 59) + this.Side.GetHashCode();

                // The numeric fields from Diameter to PatternRPK are folded in the same order they
                // are declared. Reordering these lines changes every hash value, which matters
                // only if hashes are stored or compared across runs.
                hashCode = (hashCode * 59) + this.Diameter.GetHashCode();
                hashCode = (hashCode * 59) + this.Radius.GetHashCode();
                hashCode = (hashCode * 59) + this.Length.GetHashCode();
                hashCode = (hashCode * 59) + this.PatternAngle.GetHashCode();
                hashCode = (hashCode * 59) + this.Pattern.GetHashCode();
                hashCode = (hashCode * 59) + this.PatternPPH.GetHashCode();
                hashCode = (hashCode * 59) + this.PatternRPH.GetHashCode();
                hashCode = (hashCode * 59) + this.PatternPPK.GetHashCode();
                hashCode = (hashCode * 59) + this.PatternRPK.GetHashCode();
                // FontType and MarkingCodeString follow the same skip-if-null rule as Side.
                // string.GetHashCode matches the ordinal comparison used in Equals, so strings
                // that compare equal hash the same.
                if (this.FontType != null)
                    hashCode = (hashCode * 59) + this.FontType.GetHashCode();
                if (this.MarkingCodeString != null)
                    hashCode = (hashCode * 59) + this.MarkingCodeString.GetHashCode();
                hashCode = (hashCode * 59) + this.DeltaY.GetHashCode();
                hashCode = (hashCode * 59) + this.DeltaW.GetHashCode();
                hashCode = (hashCode * 59) + this.DeltaK.GetHashCode();
                // MacroPosition is not folded in after MacroName. The hash reads only fields that
                // Equals also compares, so two instances that are equal still produce equal
                // hashes, and instances that differ only in MacroPosition collide.
                if (this.MacroName != null)
                    hashCode = (hashCode * 59) + this.MacroName.GetHashCode();
                // The single-letter fields A to T, then the remaining doubles, are each folded
                // unconditionally, because a double is never null.
                hashCode = (hashCode * 59) + this.A.GetHashCode();
                hashCode = (hashCode * 59) + this.B.GetHashCode();
                hashCode = (hashCode * 59) + this.C.GetHashCode();
                hashCode = (hashCode * 59) + this.D.GetHashCode();
                hashCode = (hashCode * 59) + this.E.GetHashCode();
                hashCode = (hashCode * 59) + this.F.GetHashCode();
                hashCode = (hashCode * 59) + this.G.GetHashCode();
                hashCode = (hashCode * 59) + this.H.GetHashCode();
                hashCode = (hashCode * 59) + this.I.GetHashCode();
                hashCode = (hashCode * 59) + this.J.GetHashCode();
                hashCode = (hashCode * 59) + this.K.GetHashCode();
                hashCode = (hashCode * 59) + this.L.GetHashCode();
                hashCode = (hashCode * 59) + this.M.GetHashCode();
                hashCode = (hashCode * 59) + this.N.GetHashCode();
                hashCode = (hashCode * 59) + this.O.GetHashCode();
                hashCode = (hashCode * 59) + this.P.GetHashCode();
                hashCode = (hashCode * 59) + this.Q.GetHashCode();
                hashCode = (hashCode * 59) + this.R.GetHashCode();
                hashCode = (hashCode * 59) + this.S.GetHashCode();
                hashCode = (hashCode * 59) + this.T.GetHashCode();
                hashCode = (hashCode * 59) + this.Alfa.GetHashCode();
                hashCode = (hashCode * 59) + this.Beta.GetHashCode();
                hashCode = (hashCode * 59) + this.Dia.GetHashCode();
                hashCode = (hashCode * 59) + this.DN.GetHashCode();
                hashCode = (hashCode * 59) + this.RepetitionOnX.GetHashCode();
                hashCode = (hashCode * 59) + this.RepetitionOnY.GetHashCode();
                hashCode = (hashCode * 59) + this.RepetitionDistance.GetHashCode();
                hashCode = (hashCode * 59) + this.MarkX.GetHashCode();
                hashCode = (hashCode * 59) + this.MarkY.GetHashCode();
                hashCode = (hashCode * 59) + this.MarkAngle.GetHashCode();
                hashCode = (hashCode * 59) + this.Depth.GetHashCode();
                hashCode = (hashCode * 59) + this.CounterSinkAngle.GetHashCode();
                // TS and COD are the last inputs. A null value in either leaves the hash as it
                // stood after CounterSinkAngle or TS.
                if (this.TS != null)
                    hashCode = (hashCode * 59) + this.TS.GetHashCode();
                // All properties have public setters, so changing any hashed property after the
                // object is put in a HashSet or used as a Dictionary key changes this value, and
                // the collection may then fail to find the entry.
                if (this.COD != null)
                    hashCode = (hashCode * 59) + this.COD.GetHashCode();
                // The hash is recomputed from the current properties on every call. Nothing is
                // cached.
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        public IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> Validate(ValidationContext validationContext)
        {
            // Returns an empty sequence, so IValidatableObject callers such as
            // Validator.TryValidateObject find no errors here for any property values, including
            // NaN or null. Because this is an iterator, the body runs only when the result is
            // enumerated.
            yield break;
        }

    }
}
