/*
 * Carries one tool-table record as a flat set of 53 settable properties: 13 strings, 4 integers
 * and 36 doubles, each with a data-contract name equal to the property name. The constructor fills
 * every property from optional arguments. ToString and ToJson turn the record into text, and
 * Equals and GetHashCode give it value semantics over the same field set. No call order is needed
 * and no state is shared between instances. Adding a field means touching the constructor, the
 * property list, ToString, Equals and GetHashCode together, or the record will print, compare or
 * hash without it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Jalvavel.Hmi.Machine.Model
{
    /// <summary>
    /// Ogetto con i dati previsti per la riga di tabella in database
    /// </summary>
    [DataContract(Name = "ToolTableRecordAttributes")]
    public class ToolTableRecordAttributes : IEquatable<ToolTableRecordAttributes>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolTableRecordAttributes" /> class.
        /// </summary>
        public ToolTableRecordAttributes(string tS = null, string dN = null, string cOD = null, string aM = null, string nozzleShape = null, string nS = null, double forwardSpeed = 0d, double cuttingSpeed = 0d, int lubrificationType = 0, int lubrificationFrequency = 0, double peckFeed = 0d, double firstChipBreakagePosition = 0d, double chipPitchPosition = 0d, double approachPositionNominalSpeed = 0d, double endPositionFinalSpeed = 0d, double startForwardSpeed = 0d, double torqueFeedRate = 0d, double toolLifeCoefficient = 0d, string shieldRetCap = null, string shield = null, double arcVoltageNominal = 0d, string nozzleRetCap = null, string nozzle = null, string swirlRing = null, string electrode = null, string watertube = null, double tangentialSpeed = 0d, double kerf = 0d, double cutHt = 0d, double pierceDelay = 0d, double pierceHt = 0d, double pierceExitDistance = 0d, double shieldPiercePressure = 0d, double creepTime = 0d, double transferHt = 0d, int shieldGas = 0, double equivalentTimePierce = 0d, int plasmaGas = 0, double nozzleConsumption = 0d, double arcVoltageFinal = 0d, double xprProcessID = 0d, double mixGas3 = 0d, double mixGas2 = 0d, double creepSpeed = 0d, double mixGas1 = 0d, double shieldCutflowPressure = 0d, double plasmaCutflowPressure = 0d, double preHeatTime = 0d, double oxygenCutPressure = 0d, double gasCutPressure = 0d, double oxygenPreHeatingHighPressure = 0d, double oxygenPreHeatingPressure = 0d, double gasPreHeatingPressure = 0d)
        {
            // Every parameter is optional, so new ToolTableRecordAttributes() yields a record with
            // all strings null and all numbers 0. The 53 parameters are positional and many share
            // a type. Reordering or inserting one would silently shift values at positional call
            // sites, so callers are better off using named arguments. Nothing here checks or
            // normalizes a value, and every property stays publicly settable afterwards, so the
            // constructor sets up no invariant.
            this.TS = tS;
            this.DN = dN;
            this.COD = cOD;
            this.AM = aM;
            this.NozzleShape = nozzleShape;
            this.NS = nS;
            // The numeric properties are plain double and int, not nullable. A value that was
            // never supplied and an explicit 0 are therefore the same value, and Equals,
            // GetHashCode, ToString and ToJson cannot tell them apart.
            this.ForwardSpeed = forwardSpeed;
            this.CuttingSpeed = cuttingSpeed;
            // Lubrication type and frequency are stored as the integers given. No mapping or range
            // check is applied, so a negative or out-of-range code passes through unchanged.
            this.LubrificationType = lubrificationType;
            this.LubrificationFrequency = lubrificationFrequency;
            this.PeckFeed = peckFeed;
            this.FirstChipBreakagePosition = firstChipBreakagePosition;
            this.ChipPitchPosition = chipPitchPosition;
            this.ApproachPositionNominalSpeed = approachPositionNominalSpeed;
            this.EndPositionFinalSpeed = endPositionFinalSpeed;
            this.StartForwardSpeed = startForwardSpeed;
            this.TorqueFeedRate = torqueFeedRate;
            this.ToolLifeCoefficient = toolLifeCoefficient;
            // String fields continue here, in between numeric ones. The property order and the
            // parameter order match, so a positional caller has to follow this interleaving
            // exactly.
            this.ShieldRetCap = shieldRetCap;
            this.Shield = shield;
            this.ArcVoltageNominal = arcVoltageNominal;
            this.NozzleRetCap = nozzleRetCap;
            this.Nozzle = nozzle;
            this.SwirlRing = swirlRing;
            this.Electrode = electrode;
            this.Watertube = watertube;
            this.TangentialSpeed = tangentialSpeed;
            this.Kerf = kerf;
            this.CutHt = cutHt;
            this.PierceDelay = pierceDelay;
            this.PierceHt = pierceHt;
            this.PierceExitDistance = pierceExitDistance;
            this.ShieldPiercePressure = shieldPiercePressure;
            this.CreepTime = creepTime;
            this.TransferHt = transferHt;
            // ShieldGas and PlasmaGas are the integer codes among the gas settings, while MixGas1
            // to MixGas3 and the pressures are doubles. A caller passing a double here by position
            // would not compile, but a swapped pair of same-typed doubles would.
            this.ShieldGas = shieldGas;
            this.EquivalentTimePierce = equivalentTimePierce;
            this.PlasmaGas = plasmaGas;
            this.NozzleConsumption = nozzleConsumption;
            this.ArcVoltageFinal = arcVoltageFinal;
            this.XprProcessID = xprProcessID;
            this.MixGas3 = mixGas3;
            this.MixGas2 = mixGas2;
            this.CreepSpeed = creepSpeed;
            this.MixGas1 = mixGas1;
            this.ShieldCutflowPressure = shieldCutflowPressure;
            this.PlasmaCutflowPressure = plasmaCutflowPressure;
            this.PreHeatTime = preHeatTime;
            this.OxygenCutPressure = oxygenCutPressure;
            this.GasCutPressure = gasCutPressure;
            this.OxygenPreHeatingHighPressure = oxygenPreHeatingHighPressure;
            this.OxygenPreHeatingPressure = oxygenPreHeatingPressure;
            // Last assignment. After it every property holds exactly the argument passed, or its
            // default of null or 0.
            this.GasPreHeatingPressure = gasPreHeatingPressure;
        }

        /// <summary>Gets or Sets TS</summary>
        [DataMember(Name = "TS", EmitDefaultValue = true)]
        public string TS { get; set; }
        /// <summary>Gets or Sets DN</summary>
        [DataMember(Name = "DN", EmitDefaultValue = true)]
        public string DN { get; set; }
        /// <summary>Gets or Sets COD</summary>
        [DataMember(Name = "COD", EmitDefaultValue = true)]
        public string COD { get; set; }
        /// <summary>Gets or Sets AM</summary>
        [DataMember(Name = "AM", EmitDefaultValue = true)]
        public string AM { get; set; }
        /// <summary>Gets or Sets NozzleShape</summary>
        [DataMember(Name = "NozzleShape", EmitDefaultValue = true)]
        public string NozzleShape { get; set; }
        /// <summary>Gets or Sets NS</summary>
        [DataMember(Name = "NS", EmitDefaultValue = true)]
        public string NS { get; set; }
        /// <summary>Gets or Sets ForwardSpeed</summary>
        [DataMember(Name = "ForwardSpeed", EmitDefaultValue = true)]
        public double ForwardSpeed { get; set; }
        /// <summary>Gets or Sets CuttingSpeed</summary>
        [DataMember(Name = "CuttingSpeed", EmitDefaultValue = true)]
        public double CuttingSpeed { get; set; }
        /// <summary>Gets or Sets LubrificationType</summary>
        [DataMember(Name = "LubrificationType", EmitDefaultValue = true)]
        public int LubrificationType { get; set; }
        /// <summary>Gets or Sets LubrificationFrequency</summary>
        [DataMember(Name = "LubrificationFrequency", EmitDefaultValue = true)]
        public int LubrificationFrequency { get; set; }
        /// <summary>Gets or Sets PeckFeed</summary>
        [DataMember(Name = "PeckFeed", EmitDefaultValue = true)]
        public double PeckFeed { get; set; }
        /// <summary>Gets or Sets FirstChipBreakagePosition</summary>
        [DataMember(Name = "FirstChipBreakagePosition", EmitDefaultValue = true)]
        public double FirstChipBreakagePosition { get; set; }
        /// <summary>Gets or Sets ChipPitchPosition</summary>
        [DataMember(Name = "ChipPitchPosition", EmitDefaultValue = true)]
        public double ChipPitchPosition { get; set; }
        /// <summary>Gets or Sets ApproachPositionNominalSpeed</summary>
        [DataMember(Name = "ApproachPositionNominalSpeed", EmitDefaultValue = true)]
        public double ApproachPositionNominalSpeed { get; set; }
        /// <summary>Gets or Sets EndPositionFinalSpeed</summary>
        [DataMember(Name = "EndPositionFinalSpeed", EmitDefaultValue = true)]
        public double EndPositionFinalSpeed { get; set; }
        /// <summary>Gets or Sets StartForwardSpeed</summary>
        [DataMember(Name = "StartForwardSpeed", EmitDefaultValue = true)]
        public double StartForwardSpeed { get; set; }
        /// <summary>Gets or Sets TorqueFeedRate</summary>
        [DataMember(Name = "TorqueFeedRate", EmitDefaultValue = true)]
        public double TorqueFeedRate { get; set; }
        /// <summary>Gets or Sets ToolLifeCoefficient</summary>
        [DataMember(Name = "ToolLifeCoefficient", EmitDefaultValue = true)]
        public double ToolLifeCoefficient { get; set; }
        /// <summary>Gets or Sets ShieldRetCap</summary>
        [DataMember(Name = "ShieldRetCap", EmitDefaultValue = true)]
        public string ShieldRetCap { get; set; }
        /// <summary>Gets or Sets Shield</summary>
        [DataMember(Name = "Shield", EmitDefaultValue = true)]
        public string Shield { get; set; }
        /// <summary>Gets or Sets ArcVoltageNominal</summary>
        [DataMember(Name = "ArcVoltageNominal", EmitDefaultValue = true)]
        public double ArcVoltageNominal { get; set; }
        /// <summary>Gets or Sets NozzleRetCap</summary>
        [DataMember(Name = "NozzleRetCap", EmitDefaultValue = true)]
        public string NozzleRetCap { get; set; }
        /// <summary>Gets or Sets Nozzle</summary>
        [DataMember(Name = "Nozzle", EmitDefaultValue = true)]
        public string Nozzle { get; set; }
        /// <summary>Gets or Sets SwirlRing</summary>
        [DataMember(Name = "SwirlRing", EmitDefaultValue = true)]
        public string SwirlRing { get; set; }
        /// <summary>Gets or Sets Electrode</summary>
        [DataMember(Name = "Electrode", EmitDefaultValue = true)]
        public string Electrode { get; set; }
        /// <summary>Gets or Sets Watertube</summary>
        [DataMember(Name = "Watertube", EmitDefaultValue = true)]
        public string Watertube { get; set; }
        /// <summary>Gets or Sets TangentialSpeed</summary>
        [DataMember(Name = "TangentialSpeed", EmitDefaultValue = true)]
        public double TangentialSpeed { get; set; }
        /// <summary>Gets or Sets Kerf</summary>
        [DataMember(Name = "Kerf", EmitDefaultValue = true)]
        public double Kerf { get; set; }
        /// <summary>Gets or Sets CutHt</summary>
        [DataMember(Name = "CutHt", EmitDefaultValue = true)]
        public double CutHt { get; set; }
        /// <summary>Gets or Sets PierceDelay</summary>
        [DataMember(Name = "PierceDelay", EmitDefaultValue = true)]
        public double PierceDelay { get; set; }
        /// <summary>Gets or Sets PierceHt</summary>
        [DataMember(Name = "PierceHt", EmitDefaultValue = true)]
        public double PierceHt { get; set; }
        /// <summary>Gets or Sets PierceExitDistance</summary>
        [DataMember(Name = "PierceExitDistance", EmitDefaultValue = true)]
        public double PierceExitDistance { get; set; }
        /// <summary>Gets or Sets ShieldPiercePressure</summary>
        [DataMember(Name = "ShieldPiercePressure", EmitDefaultValue = true)]
        public double ShieldPiercePressure { get; set; }
        /// <summary>Gets or Sets CreepTime</summary>
        [DataMember(Name = "CreepTime", EmitDefaultValue = true)]
        public double CreepTime { get; set; }
        /// <summary>Gets or Sets TransferHt</summary>
        [DataMember(Name = "TransferHt", EmitDefaultValue = true)]
        public double TransferHt { get; set; }
        /// <summary>Gets or Sets ShieldGas</summary>
        [DataMember(Name = "ShieldGas", EmitDefaultValue = true)]
        public int ShieldGas { get; set; }
        /// <summary>Gets or Sets EquivalentTimePierce</summary>
        [DataMember(Name = "EquivalentTimePierce", EmitDefaultValue = true)]
        public double EquivalentTimePierce { get; set; }
        /// <summary>Gets or Sets PlasmaGas</summary>
        [DataMember(Name = "PlasmaGas", EmitDefaultValue = true)]
        public int PlasmaGas { get; set; }
        /// <summary>Gets or Sets NozzleConsumption</summary>
        [DataMember(Name = "NozzleConsumption", EmitDefaultValue = true)]
        public double NozzleConsumption { get; set; }
        /// <summary>Gets or Sets ArcVoltageFinal</summary>
        [DataMember(Name = "ArcVoltageFinal", EmitDefaultValue = true)]
        public double ArcVoltageFinal { get; set; }
        /// <summary>Gets or Sets XprProcessID</summary>
        [DataMember(Name = "XprProcessID", EmitDefaultValue = true)]
        public double XprProcessID { get; set; }
        /// <summary>Gets or Sets MixGas3</summary>
        [DataMember(Name = "MixGas3", EmitDefaultValue = true)]
        public double MixGas3 { get; set; }
        /// <summary>Gets or Sets MixGas2</summary>
        [DataMember(Name = "MixGas2", EmitDefaultValue = true)]
        public double MixGas2 { get; set; }
        /// <summary>Gets or Sets CreepSpeed</summary>
        [DataMember(Name = "CreepSpeed", EmitDefaultValue = true)]
        public double CreepSpeed { get; set; }
        /// <summary>Gets or Sets MixGas1</summary>
        [DataMember(Name = "MixGas1", EmitDefaultValue = true)]
        public double MixGas1 { get; set; }
        /// <summary>Gets or Sets ShieldCutflowPressure</summary>
        [DataMember(Name = "ShieldCutflowPressure", EmitDefaultValue = true)]
        public double ShieldCutflowPressure { get; set; }
        /// <summary>Gets or Sets PlasmaCutflowPressure</summary>
        [DataMember(Name = "PlasmaCutflowPressure", EmitDefaultValue = true)]
        public double PlasmaCutflowPressure { get; set; }
        /// <summary>Gets or Sets PreHeatTime</summary>
        [DataMember(Name = "PreHeatTime", EmitDefaultValue = true)]
        public double PreHeatTime { get; set; }
        /// <summary>Gets or Sets OxygenCutPressure</summary>
        [DataMember(Name = "OxygenCutPressure", EmitDefaultValue = true)]
        public double OxygenCutPressure { get; set; }
        /// <summary>Gets or Sets GasCutPressure</summary>
        [DataMember(Name = "GasCutPressure", EmitDefaultValue = true)]
        public double GasCutPressure { get; set; }
        /// <summary>Gets or Sets OxygenPreHeatingHighPressure</summary>
        [DataMember(Name = "OxygenPreHeatingHighPressure", EmitDefaultValue = true)]
        public double OxygenPreHeatingHighPressure { get; set; }
        /// <summary>Gets or Sets OxygenPreHeatingPressure</summary>
        [DataMember(Name = "OxygenPreHeatingPressure", EmitDefaultValue = true)]
        public double OxygenPreHeatingPressure { get; set; }
        /// <summary>Gets or Sets GasPreHeatingPressure</summary>
        [DataMember(Name = "GasPreHeatingPressure", EmitDefaultValue = true)]
        public double GasPreHeatingPressure { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
          // Builds a human-readable dump with one line per property, in declaration order,
          // indented by two spaces and ending with a closing brace line. The result is meant for
          // logs and debugging. ToJson is the form to use when the text has to be read back.
          StringBuilder sb = new StringBuilder();
          sb.Append("class ToolTableRecordAttributes {\n");
          // StringBuilder.Append with a null string appends nothing. A null TS therefore prints as
          // "  TS: " with an empty value, exactly like an empty string, so this output cannot
          // distinguish null from "".
          sb.Append("  TS: ").Append(this.TS).Append("\n");
          sb.Append("  DN: ").Append(this.DN).Append("\n");
          sb.Append("  COD: ").Append(this.COD).Append("\n");
          sb.Append("  AM: ").Append(this.AM).Append("\n");
          sb.Append("  NozzleShape: ").Append(this.NozzleShape).Append("\n");
          sb.Append("  NS: ").Append(this.NS).Append("\n");
          // Append(double) formats with the current culture. The same 1.5 may print as "1.5" or as
          // "1,5" depending on the thread culture, which is another reason not to parse this text.
          sb.Append("  ForwardSpeed: ").Append(this.ForwardSpeed).Append("\n");
          sb.Append("  CuttingSpeed: ").Append(this.CuttingSpeed).Append("\n");
          // Integers are appended as plain decimal digits, so a LubrificationType of 3 prints as "
          // LubrificationType: 3".
          sb.Append("  LubrificationType: ").Append(this.LubrificationType).Append("\n");
          sb.Append("  LubrificationFrequency: ").Append(this.LubrificationFrequency).Append("\n");
          sb.Append("  PeckFeed: ").Append(this.PeckFeed).Append("\n");
          sb.Append("  FirstChipBreakagePosition: ").Append(this.FirstChipBreakagePosition).Append("\n");
          sb.Append("  ChipPitchPosition: ").Append(this.ChipPitchPosition).Append("\n");
          sb.Append("  ApproachPositionNominalSpeed: ").Append(this.ApproachPositionNominalSpeed).Append("\n");
          sb.Append("  EndPositionFinalSpeed: ").Append(this.EndPositionFinalSpeed).Append("\n");
          sb.Append("  StartForwardSpeed: ").Append(this.StartForwardSpeed).Append("\n");
          sb.Append("  TorqueFeedRate: ").Append(this.TorqueFeedRate).Append("\n");
          sb.Append("  ToolLifeCoefficient: ").Append(this.ToolLifeCoefficient).Append("\n");
          // String fields resume here. As with TS, a null value shows as an empty value after the
          // colon.
          sb.Append("  ShieldRetCap: ").Append(this.ShieldRetCap).Append("\n");
          sb.Append("  Shield: ").Append(this.Shield).Append("\n");
          sb.Append("  ArcVoltageNominal: ").Append(this.ArcVoltageNominal).Append("\n");
          sb.Append("  NozzleRetCap: ").Append(this.NozzleRetCap).Append("\n");
          sb.Append("  Nozzle: ").Append(this.Nozzle).Append("\n");
          sb.Append("  SwirlRing: ").Append(this.SwirlRing).Append("\n");
          sb.Append("  Electrode: ").Append(this.Electrode).Append("\n");
          sb.Append("  Watertube: ").Append(this.Watertube).Append("\n");
          sb.Append("  TangentialSpeed: ").Append(this.TangentialSpeed).Append("\n");
          sb.Append("  Kerf: ").Append(this.Kerf).Append("\n");
          sb.Append("  CutHt: ").Append(this.CutHt).Append("\n");
          sb.Append("  PierceDelay: ").Append(this.PierceDelay).Append("\n");
          sb.Append("  PierceHt: ").Append(this.PierceHt).Append("\n");
          sb.Append("  PierceExitDistance: ").Append(this.PierceExitDistance).Append("\n");
          sb.Append("  ShieldPiercePressure: ").Append(this.ShieldPiercePressure).Append("\n");
          sb.Append("  CreepTime: ").Append(this.CreepTime).Append("\n");
          sb.Append("  TransferHt: ").Append(this.TransferHt).Append("\n");
          // ShieldGas and PlasmaGas print as raw integer codes. No name or description is looked
          // up.
          sb.Append("  ShieldGas: ").Append(this.ShieldGas).Append("\n");
          sb.Append("  EquivalentTimePierce: ").Append(this.EquivalentTimePierce).Append("\n");
          sb.Append("  PlasmaGas: ").Append(this.PlasmaGas).Append("\n");
          sb.Append("  NozzleConsumption: ").Append(this.NozzleConsumption).Append("\n");
          sb.Append("  ArcVoltageFinal: ").Append(this.ArcVoltageFinal).Append("\n");
          sb.Append("  XprProcessID: ").Append(this.XprProcessID).Append("\n");
          sb.Append("  MixGas3: ").Append(this.MixGas3).Append("\n");
          sb.Append("  MixGas2: ").Append(this.MixGas2).Append("\n");
          sb.Append("  CreepSpeed: ").Append(this.CreepSpeed).Append("\n");
          sb.Append("  MixGas1: ").Append(this.MixGas1).Append("\n");
          sb.Append("  ShieldCutflowPressure: ").Append(this.ShieldCutflowPressure).Append("\n");
          sb.Append("  PlasmaCutflowPressure: ").Append(this.PlasmaCutflowPressure).Append("\n");
          sb.Append("  PreHeatTime: ").Append(this.PreHeatTime).Append("\n");
          sb.Append("  OxygenCutPressure: ").Append(this.OxygenCutPressure).Append("\n");
          sb.Append("  GasCutPressure: ").Append(this.GasCutPressure).Append("\n");
          sb.Append("  OxygenPreHeatingHighPressure: ").Append(this.OxygenPreHeatingHighPressure).Append("\n");
          sb.Append("  OxygenPreHeatingPressure: ").Append(this.OxygenPreHeatingPressure).Append("\n");
          sb.Append("  GasPreHeatingPressure: ").Append(this.GasPreHeatingPressure).Append("\n");
          // The closing brace line ends with "\n" too, so the whole string ends in a newline and
          // concatenating several dumps keeps each record on its own lines.
          sb.Append("}\n");
          // A new string is built on every call. Nothing is cached, so a change to any property
          // shows up on the next call.
          return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Json.NET honours the DataContract and DataMember attributes, so only members marked
            // DataMember are written, under their DataMember names. Those names equal the property
            // names here. Null strings are written as null under the default settings, and doubles
            // are written in invariant form such as 1.5, unlike ToString. The method is virtual,
            // so a derived record can change the output.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

      /// <summary>
      /// Returns true if objects are equal
      /// </summary>
      /// <param name="input">Object to be compared</param>
      /// <returns>Boolean</returns>
      public override bool Equals(object input)
      {
          // The as cast turns null, or an object of any unrelated type, into null, and the typed
          // overload then returns false. An instance of a derived type passes the cast and is
          // compared on these fields only.
          return this.Equals(input as ToolTableRecordAttributes);
      }

      /// <summary>
      /// Returns true if ToolTableRecordAttributes instances are equal
      /// </summary>
      /// <param name="input">Instance of ToolTableRecordAttributes to be compared</param>
      /// <returns>Boolean</returns>
      public bool Equals(ToolTableRecordAttributes input)
      {
          // Without this early return, the first field access on input would throw a
          // NullReferenceException. With it, x.Equals(null) is false for every record.
          if (input == null) return false;
          // The fields are combined with && in declaration order, so the comparison stops at the
          // first field that differs. For strings, both null counts as equal, and otherwise the
          // ordinal, case-sensitive string equality applies, so "abc" and "ABC" differ. For ints
          // and doubles the null test is always true, so a value that fails == still gets a second
          // chance through Equals. That matters for NaN: NaN == NaN is false, but NaN.Equals(NaN)
          // is true, so two records with NaN in the same field compare equal. Meanwhile 0.0 and
          // -0.0 are equal through ==.
          return 
          (
              this.TS == input.TS ||
              (this.TS != null &&
              this.TS.Equals(input.TS))
          ) &&
          (
              this.DN == input.DN ||
              (this.DN != null &&
              this.DN.Equals(input.DN))
          ) &&
          (
              this.COD == input.COD ||
              (this.COD != null &&
              this.COD.Equals(input.COD))
          ) &&
          (
              this.AM == input.AM ||
              (this.AM != null &&
              this.AM.Equals(input.AM))
          ) &&
          (
              this.NozzleShape == input.NozzleShape ||
              (this.NozzleShape != null &&
              this.NozzleShape.Equals(input.NozzleShape))
          ) &&
          (
              this.NS == input.NS ||
              (this.NS != null &&
              this.NS.Equals(input.NS))
          ) &&
          (
              this.ForwardSpeed == input.ForwardSpeed ||
              (this.ForwardSpeed != null &&
              this.ForwardSpeed.Equals(input.ForwardSpeed))
          ) &&
          (
              this.CuttingSpeed == input.CuttingSpeed ||
              (this.CuttingSpeed != null &&
              this.CuttingSpeed.Equals(input.CuttingSpeed))
          ) &&
          (
              this.LubrificationType == input.LubrificationType ||
              (this.LubrificationType != null &&
              this.LubrificationType.Equals(input.LubrificationType))
          ) &&
          (
              this.LubrificationFrequency == input.LubrificationFrequency ||
              (this.LubrificationFrequency != null &&
              this.LubrificationFrequency.Equals(input.LubrificationFrequency))
          ) &&
          (
              this.PeckFeed == input.PeckFeed ||
              (this.PeckFeed != null &&
              this.PeckFeed.Equals(input.PeckFeed))
          ) &&
          (
              this.FirstChipBreakagePosition == input.FirstChipBreakagePosition ||
              (this.FirstChipBreakagePosition != null &&
              this.FirstChipBreakagePosition.Equals(input.FirstChipBreakagePosition))
          ) &&
          (
              this.ChipPitchPosition == input.ChipPitchPosition ||
              (this.ChipPitchPosition != null &&
              this.ChipPitchPosition.Equals(input.ChipPitchPosition))
          ) &&
          (
              this.ApproachPositionNominalSpeed == input.ApproachPositionNominalSpeed ||
              (this.ApproachPositionNominalSpeed != null &&
              this.ApproachPositionNominalSpeed.Equals(input.ApproachPositionNominalSpeed))
          ) &&
          (
              this.EndPositionFinalSpeed == input.EndPositionFinalSpeed ||
              (this.EndPositionFinalSpeed != null &&
              this.EndPositionFinalSpeed.Equals(input.EndPositionFinalSpeed))
          ) &&
          (
              this.StartForwardSpeed == input.StartForwardSpeed ||
              (this.StartForwardSpeed != null &&
              this.StartForwardSpeed.Equals(input.StartForwardSpeed))
          ) &&
          (
              this.TorqueFeedRate == input.TorqueFeedRate ||
              (this.TorqueFeedRate != null &&
              this.TorqueFeedRate.Equals(input.TorqueFeedRate))
          ) &&
          (
              this.ToolLifeCoefficient == input.ToolLifeCoefficient ||
              (this.ToolLifeCoefficient != null &&
              this.ToolLifeCoefficient.Equals(input.ToolLifeCoefficient))
          ) &&
          (
              this.ShieldRetCap == input.ShieldRetCap ||
              (this.ShieldRetCap != null &&
              this.ShieldRetCap.Equals(input.ShieldRetCap))
          ) &&
          (
              this.Shield == input.Shield ||
              (this.Shield != null &&
              this.Shield.Equals(input.Shield))
          ) &&
          (
              this.ArcVoltageNominal == input.ArcVoltageNominal ||
              (this.ArcVoltageNominal != null &&
              this.ArcVoltageNominal.Equals(input.ArcVoltageNominal))
          ) &&
          (
              this.NozzleRetCap == input.NozzleRetCap ||
              (this.NozzleRetCap != null &&
              this.NozzleRetCap.Equals(input.NozzleRetCap))
          ) &&
          (
              this.Nozzle == input.Nozzle ||
              (this.Nozzle != null &&
              this.Nozzle.Equals(input.Nozzle))
          ) &&
          (
              this.SwirlRing == input.SwirlRing ||
              (this.SwirlRing != null &&
              this.SwirlRing.Equals(input.SwirlRing))
          ) &&
          (
              this.Electrode == input.Electrode ||
              (this.Electrode != null &&
              this.Electrode.Equals(input.Electrode))
          ) &&
          (
              this.Watertube == input.Watertube ||
              (this.Watertube != null &&
              this.Watertube.Equals(input.Watertube))
          ) &&
          (
              this.TangentialSpeed == input.TangentialSpeed ||
              (this.TangentialSpeed != null &&
              this.TangentialSpeed.Equals(input.TangentialSpeed))
          ) &&
          (
              this.Kerf == input.Kerf ||
              (this.Kerf != null &&
              this.Kerf.Equals(input.Kerf))
          ) &&
          (
              this.CutHt == input.CutHt ||
              (this.CutHt != null &&
              this.CutHt.Equals(input.CutHt))
          ) &&
          (
              this.PierceDelay == input.PierceDelay ||
              (this.PierceDelay != null &&
              this.PierceDelay.Equals(input.PierceDelay))
          ) &&
          (
              this.PierceHt == input.PierceHt ||
              (this.PierceHt != null &&
              this.PierceHt.Equals(input.PierceHt))
          ) &&
          (
              this.PierceExitDistance == input.PierceExitDistance ||
              (this.PierceExitDistance != null &&
              this.PierceExitDistance.Equals(input.PierceExitDistance))
          ) &&
          (
              this.ShieldPiercePressure == input.ShieldPiercePressure ||
              (this.ShieldPiercePressure != null &&
              this.ShieldPiercePressure.Equals(input.ShieldPiercePressure))
          ) &&
          (
              this.CreepTime == input.CreepTime ||
              (this.CreepTime != null &&
              this.CreepTime.Equals(input.CreepTime))
          ) &&
          (
              this.TransferHt == input.TransferHt ||
              (this.TransferHt != null &&
              this.TransferHt.Equals(input.TransferHt))
          ) &&
          (
              this.ShieldGas == input.ShieldGas ||
              (this.ShieldGas != null &&
              this.ShieldGas.Equals(input.ShieldGas))
          ) &&
          (
              this.EquivalentTimePierce == input.EquivalentTimePierce ||
              (this.EquivalentTimePierce != null &&
              this.EquivalentTimePierce.Equals(input.EquivalentTimePierce))
          ) &&
          (
              this.PlasmaGas == input.PlasmaGas ||
              (this.PlasmaGas != null &&
              this.PlasmaGas.Equals(input.PlasmaGas))
          ) &&
          (
              this.NozzleConsumption == input.NozzleConsumption ||
              (this.NozzleConsumption != null &&
              this.NozzleConsumption.Equals(input.NozzleConsumption))
          ) &&
          (
              this.ArcVoltageFinal == input.ArcVoltageFinal ||
              (this.ArcVoltageFinal != null &&
              this.ArcVoltageFinal.Equals(input.ArcVoltageFinal))
          ) &&
          (
              this.XprProcessID == input.XprProcessID ||
              (this.XprProcessID != null &&
              this.XprProcessID.Equals(input.XprProcessID))
          ) &&
          (
              this.MixGas3 == input.MixGas3 ||
              (this.MixGas3 != null &&
              this.MixGas3.Equals(input.MixGas3))
          ) &&
          (
              this.MixGas2 == input.MixGas2 ||
              (this.MixGas2 != null &&
              this.MixGas2.Equals(input.MixGas2))
          ) &&
          (
              this.CreepSpeed == input.CreepSpeed ||
              (this.CreepSpeed != null &&
              this.CreepSpeed.Equals(input.CreepSpeed))
          ) &&
          (
              this.MixGas1 == input.MixGas1 ||
              (this.MixGas1 != null &&
              this.MixGas1.Equals(input.MixGas1))
          ) &&
          (
              this.ShieldCutflowPressure == input.ShieldCutflowPressure ||
              (this.ShieldCutflowPressure != null &&
              this.ShieldCutflowPressure.Equals(input.ShieldCutflowPressure))
          ) &&
          (
              this.PlasmaCutflowPressure == input.PlasmaCutflowPressure ||
              (this.PlasmaCutflowPressure != null &&
              this.PlasmaCutflowPressure.Equals(input.PlasmaCutflowPressure))
          ) &&
          (
              this.PreHeatTime == input.PreHeatTime ||
              (this.PreHeatTime != null &&
              this.PreHeatTime.Equals(input.PreHeatTime))
          ) &&
          (
              this.OxygenCutPressure == input.OxygenCutPressure ||
              (this.OxygenCutPressure != null &&
              this.OxygenCutPressure.Equals(input.OxygenCutPressure))
          ) &&
          (
              this.GasCutPressure == input.GasCutPressure ||
              (this.GasCutPressure != null &&
              this.GasCutPressure.Equals(input.GasCutPressure))
          ) &&
          (
              this.OxygenPreHeatingHighPressure == input.OxygenPreHeatingHighPressure ||
              (this.OxygenPreHeatingHighPressure != null &&
              this.OxygenPreHeatingHighPressure.Equals(input.OxygenPreHeatingHighPressure))
          ) &&
          (
              this.OxygenPreHeatingPressure == input.OxygenPreHeatingPressure ||
              (this.OxygenPreHeatingPressure != null &&
              this.OxygenPreHeatingPressure.Equals(input.OxygenPreHeatingPressure))
          ) &&
          (
              this.GasPreHeatingPressure == input.GasPreHeatingPressure ||
              (this.GasPreHeatingPressure != null &&
              this.GasPreHeatingPressure.Equals(input.GasPreHeatingPressure))
          );
      }

      /// <summary>
      /// Gets the hash code
      /// </summary>
      /// <returns>Hash code</returns>
      public override int GetHashCode()
      {
          // The unchecked block lets the repeated multiply-and-add wrap around on int overflow
          // instead of throwing an OverflowException. This holds even if the project is built with
          // overflow checking turned on, and with over fifty fields the running value overflows
          // almost at once.
          unchecked // Overflow is fine, just wrap
          {
              // The running value starts at 41, and each included field does hashCode = hashCode *
              // 59 + fieldHash. If only TS were mixed in, with a hash of 7, the result would be 41
              // * 59 + 7 = 2426. Each later field then multiplies the running value by 59 again
              // before adding its own hash. Because every property is mutable, changing a field
              // after the record has been put into a hash-based collection changes this value and
              // breaks lookups for that entry.
              int hashCode = 41;
              // A null string is skipped entirely, with no multiply and no add. A record with TS
              // null and DN "x" therefore hashes the same as one with TS "x" and DN null. Equals
              // still tells them apart, so this only causes a hash collision and never a false
              // match.
              if (this.TS != null)
                  hashCode = hashCode * 59 + this.TS.GetHashCode();
              if (this.DN != null)
                  hashCode = hashCode * 59 + this.DN.GetHashCode();
              if (this.COD != null)
                  hashCode = hashCode * 59 + this.COD.GetHashCode();
              if (this.AM != null)
                  hashCode = hashCode * 59 + this.AM.GetHashCode();
              if (this.NozzleShape != null)
                  hashCode = hashCode * 59 + this.NozzleShape.GetHashCode();
              if (this.NS != null)
                  hashCode = hashCode * 59 + this.NS.GetHashCode();
                  // From here the numeric fields are always mixed in, with no null test, including
                  // zeros. 0.0.GetHashCode() and 0.GetHashCode() are 0, so a zero field still
                  // multiplies the running value by 59 and adds nothing.
                  hashCode = hashCode * 59 + this.ForwardSpeed.GetHashCode();
                  hashCode = hashCode * 59 + this.CuttingSpeed.GetHashCode();
                  // Int32.GetHashCode returns the value itself, so a LubrificationType of 3 adds
                  // exactly 3 after the multiply.
                  hashCode = hashCode * 59 + this.LubrificationType.GetHashCode();
                  hashCode = hashCode * 59 + this.LubrificationFrequency.GetHashCode();
                  hashCode = hashCode * 59 + this.PeckFeed.GetHashCode();
                  hashCode = hashCode * 59 + this.FirstChipBreakagePosition.GetHashCode();
                  hashCode = hashCode * 59 + this.ChipPitchPosition.GetHashCode();
                  hashCode = hashCode * 59 + this.ApproachPositionNominalSpeed.GetHashCode();
                  hashCode = hashCode * 59 + this.EndPositionFinalSpeed.GetHashCode();
                  hashCode = hashCode * 59 + this.StartForwardSpeed.GetHashCode();
                  hashCode = hashCode * 59 + this.TorqueFeedRate.GetHashCode();
                  hashCode = hashCode * 59 + this.ToolLifeCoefficient.GetHashCode();
              // String null-skipping resumes for the ShieldRetCap and Shield fields, which sit
              // between numeric groups in the declaration order.
              if (this.ShieldRetCap != null)
                  hashCode = hashCode * 59 + this.ShieldRetCap.GetHashCode();
              if (this.Shield != null)
                  hashCode = hashCode * 59 + this.Shield.GetHashCode();
                  // ArcVoltageNominal is a double, so it is mixed in without a null test even
                  // though it sits among string fields. The mixing order only affects the hash
                  // value itself, not whether equal records get equal hashes.
                  hashCode = hashCode * 59 + this.ArcVoltageNominal.GetHashCode();
              if (this.NozzleRetCap != null)
                  hashCode = hashCode * 59 + this.NozzleRetCap.GetHashCode();
              if (this.Nozzle != null)
                  hashCode = hashCode * 59 + this.Nozzle.GetHashCode();
              if (this.SwirlRing != null)
                  hashCode = hashCode * 59 + this.SwirlRing.GetHashCode();
              if (this.Electrode != null)
                  hashCode = hashCode * 59 + this.Electrode.GetHashCode();
              if (this.Watertube != null)
                  hashCode = hashCode * 59 + this.Watertube.GetHashCode();
                  // The remaining numeric fields run in declaration order down to
                  // GasPreHeatingPressure. Every field that Equals compares is also mixed in here,
                  // which keeps equal records at equal hash codes.
                  hashCode = hashCode * 59 + this.TangentialSpeed.GetHashCode();
                  hashCode = hashCode * 59 + this.Kerf.GetHashCode();
                  hashCode = hashCode * 59 + this.CutHt.GetHashCode();
                  hashCode = hashCode * 59 + this.PierceDelay.GetHashCode();
                  hashCode = hashCode * 59 + this.PierceHt.GetHashCode();
                  hashCode = hashCode * 59 + this.PierceExitDistance.GetHashCode();
                  hashCode = hashCode * 59 + this.ShieldPiercePressure.GetHashCode();
                  hashCode = hashCode * 59 + this.CreepTime.GetHashCode();
                  hashCode = hashCode * 59 + this.TransferHt.GetHashCode();
                  hashCode = hashCode * 59 + this.ShieldGas.GetHashCode();
                  hashCode = hashCode * 59 + this.EquivalentTimePierce.GetHashCode();
                  hashCode = hashCode * 59 + this.PlasmaGas.GetHashCode();
                  hashCode = hashCode * 59 + this.NozzleConsumption.GetHashCode();
                  hashCode = hashCode * 59 + this.ArcVoltageFinal.GetHashCode();
                  hashCode = hashCode * 59 + this.XprProcessID.GetHashCode();
                  hashCode = hashCode * 59 + this.MixGas3.GetHashCode();
                  hashCode = hashCode * 59 + this.MixGas2.GetHashCode();
                  hashCode = hashCode * 59 + this.CreepSpeed.GetHashCode();
                  hashCode = hashCode * 59 + this.MixGas1.GetHashCode();
                  hashCode = hashCode * 59 + this.ShieldCutflowPressure.GetHashCode();
                  hashCode = hashCode * 59 + this.PlasmaCutflowPressure.GetHashCode();
                  hashCode = hashCode * 59 + this.PreHeatTime.GetHashCode();
                  hashCode = hashCode * 59 + this.OxygenCutPressure.GetHashCode();
                  hashCode = hashCode * 59 + this.GasCutPressure.GetHashCode();
                  hashCode = hashCode * 59 + this.OxygenPreHeatingHighPressure.GetHashCode();
                  hashCode = hashCode * 59 + this.OxygenPreHeatingPressure.GetHashCode();
                  hashCode = hashCode * 59 + this.GasPreHeatingPressure.GetHashCode();
              // The final wrapped value is returned as is, and it may be negative after overflow.
              // A negative result is a valid hash code.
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
            // The iterator yields no results, so object-level validation of a record always passes
            // and nothing here enforces ranges on speeds, pressures, times or gas codes. Any rule
            // on those values has to be added here as a yielded ValidationResult for a validator
            // to report it.
            yield break;
        }
    }
}
