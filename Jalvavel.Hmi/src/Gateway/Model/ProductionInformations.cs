/*
 * Holds one production record as a flat set of settable values: two long timestamps, sixty-four
 * RTM doubles, two groups of text fields for program, material, part and job data, double
 * dimensions and path lengths, and decimal counters. The constructor copies each optional argument
 * into its property, and two read-only DateTime properties pass the long timestamps to
 * Converter.DateTimeFromUnix on every read. DataContract and DataMember attributes fix the names
 * that ToJson writes through Newtonsoft.Json, while ToString builds a text dump with one line per
 * field. Equals and GetHashCode go through the same stored fields in the same order, so equal
 * records hash alike, and Validate reports no errors.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace Jalvavel.Hmi.Gateway.Model
{
    /// <summary>
    /// ProductionInformations class
    /// </summary>
    [DataContract(Name = "ProductionInformations")]
    public class ProductionInformations : IEquatable<ProductionInformations>, IValidatableObject
    {
        /// <summary>
        /// Computed from StartProductionDate on every read, so it always reflects the current long,
        /// even after that long is reassigned. It has no setter and no DataMember attribute.
        /// Json.NET follows the opt-in DataContract rules, so ToJson leaves this property out of
        /// its output. Equals and GetHashCode also ignore it and rely on the long. Whatever
        /// Converter.DateTimeFromUnix returns for the stored value is what callers see here,
        /// including for the 0 the constructor stores when no start date is given.
        /// </summary>
        public DateTime StartProductionDateTime
        {
            // Nothing is cached: each read repeats the conversion. The setter of
            // StartProductionDate accepts any long, so a value the converter cannot handle shows
            // up only when this getter runs, not when the value is assigned.
            get => Converter.DateTimeFromUnix(StartProductionDate);
        }

        /// <summary>
        /// Counterpart of StartProductionDateTime for the end timestamp, with the same conversion,
        /// the same absence from JSON output and the same absence from equality. Nothing here
        /// checks that the end lies after the start. A record whose EndProductionDate is smaller
        /// than StartProductionDate, or left at 0, is accepted and converted in the same way.
        /// </summary>
        public DateTime EndProductionDateTime
        {
            // Reads EndProductionDate at call time, so setting the long after construction changes
            // what this property returns on the next read.
            get => Converter.DateTimeFromUnix(EndProductionDate);
        }

        /// <summary>
        /// Every parameter is optional, so new ProductionInformations() gives a record with both
        /// timestamps and every number at 0 and every string null. Callers that set only a few
        /// fields should use named arguments: the long positional run of same-typed doubles makes a
        /// shifted RTM argument easy to miss, and the compiler cannot catch it. The parameter for
        /// Operator is spelled _operator because operator is a C# keyword, and cNC feeds CNC. No
        /// argument is checked, trimmed or normalised; each value is stored exactly as passed.
        /// </summary>
        public ProductionInformations(long startProductionDate = default,
                                      long endProductionDate = default,
                                      double rTM1 = default, 
                                      double rTM2 = default, 
                                      double rTM3 = default, 
                                      double rTM4 = default, 
                                      double rTM5 = default, 
                                      double rTM6 = default, 
                                      double rTM7 = default, 
                                      double rTM8 = default, 
                                      double rTM9 = default,
                                      double rTM10 = default, 
                                      double rTM11 = default, 
                                      double rTM12 = default, 
                                      double rTM13 = default, 
                                      double rTM14 = default, 
                                      double rTM15 = default, 
                                      double rTM16 = default, 
                                      double rTM17 = default, 
                                      double rTM18 = default, 
                                      double rTM19 = default,
                                      double rTM20 = default, 
                                      double rTM21 = default, 
                                      double rTM22 = default, 
                                      double rTM23 = default, 
                                      double rTM24 = default, 
                                      double rTM25 = default, 
                                      double rTM26 = default, 
                                      double rTM27 = default, 
                                      double rTM28 = default, 
                                      double rTM29 = default,
                                      double rTM30 = default, 
                                      double rTM31 = default, 
                                      double rTM32 = default, 
                                      double rTM33 = default, 
                                      double rTM34 = default, 
                                      double rTM35 = default, 
                                      double rTM36 = default, 
                                      double rTM37 = default, 
                                      double rTM38 = default, 
                                      double rTM39 = default,
                                      double rTM40 = default, 
                                      double rTM41 = default, 
                                      double rTM42 = default, 
                                      double rTM43 = default, 
                                      double rTM44 = default, 
                                      double rTM45 = default, 
                                      double rTM46 = default, 
                                      double rTM47 = default, 
                                      double rTM48 = default, 
                                      double rTM49 = default,
                                      double rTM50 = default, 
                                      double rTM51 = default, 
                                      double rTM52 = default, 
                                      double rTM53 = default, 
                                      double rTM54 = default, 
                                      double rTM55 = default, 
                                      double rTM56 = default, 
                                      double rTM57 = default, 
                                      double rTM58 = default, 
                                      double rTM59 = default,
                                      double rTM60 = default, 
                                      double rTM61 = default, 
                                      double rTM62 = default, 
                                      double rTM63 = default, 
                                      double rTM64 = default, 
                                      string programName = default,
                                      string materialType = default,
                                      string profileType = default,
                                      string materialCode = default,
                                      string part = default,
                                      string assembly = default,
                                      string drawing = default,
                                      string project = default,
                                      string contract = default,
                                      double thickness = default,
                                      double width = default,
                                      double length = default,
                                      double surface = default,
                                      double weight = default,
                                      double remnant = default,
                                      double cuttingPlaLength = default,
                                      double cuttingOxyLength = default,
                                      double scribingLength = default,
                                      double millingLength = default,
                                      decimal drillHolesCounter = default,
                                      decimal drillPointsCounter= default,
                                      decimal drillTapsCounter = default,
                                      decimal drillDeburrsCounter = default,
                                      decimal drillBoresCounter = default,
                                      decimal drillFlaresCounter = default,
                                      decimal drillDHoleCounter = default,
                                      decimal drillFHoleCounter = default,
                                      decimal punchingsCounter = default,
                                      decimal markingsCounter = default,
                                      decimal pieceQuantity = default,
                                      string supplier = default,
                                      string initialQuantity = default,
                                      string programType = default,
                                      string heatNumber = default,
                                      string cNC = default,
                                      string _operator = default
        )
        {
            // Timestamps are kept as raw longs, and the DateTime views above are computed from
            // them later. Whatever scale the caller uses here must therefore match what
            // Converter.DateTimeFromUnix expects, because nothing in this class converts or checks
            // it.
            StartProductionDate          = startProductionDate;
            // The end value is independent of the start value. Nothing orders or pairs them, so
            // either can be set alone and the other stays at 0.
            EndProductionDate            = endProductionDate;
            // Each parameter rTMn is assigned to RTMn, in numeric order from RTM1 to RTM64. The
            // same order is repeated in ToString, Equals and GetHashCode. Adding or renumbering
            // one slot therefore means touching all four places; otherwise the value is left out
            // of printing, comparison or hashing, and no compiler error points to the gap.
            RTM1                         = rTM1;
            RTM2                         = rTM2;
            RTM3                         = rTM3;
            RTM4                         = rTM4;
            RTM5                         = rTM5;
            RTM6                         = rTM6;
            RTM7                         = rTM7;
            RTM8                         = rTM8;
            RTM9                         = rTM9;
            RTM10                        = rTM10;
            RTM11                        = rTM11;
            RTM12                        = rTM12;
            RTM13                        = rTM13;
            RTM14                        = rTM14;
            RTM15                        = rTM15;
            RTM16                        = rTM16;
            RTM17                        = rTM17;
            RTM18                        = rTM18;
            RTM19                        = rTM19;
            RTM20                        = rTM20;
            RTM21                        = rTM21;
            RTM22                        = rTM22;
            RTM23                        = rTM23;
            RTM24                        = rTM24;
            RTM25                        = rTM25;
            RTM26                        = rTM26;
            RTM27                        = rTM27;
            RTM28                        = rTM28;
            RTM29                        = rTM29;
            RTM30                        = rTM30;
            RTM31                        = rTM31;
            RTM32                        = rTM32;
            RTM33                        = rTM33;
            RTM34                        = rTM34;
            RTM35                        = rTM35;
            RTM36                        = rTM36;
            RTM37                        = rTM37;
            RTM38                        = rTM38;
            RTM39                        = rTM39;
            RTM40                        = rTM40;
            RTM41                        = rTM41;
            RTM42                        = rTM42;
            RTM43                        = rTM43;
            RTM44                        = rTM44;
            RTM45                        = rTM45;
            RTM46                        = rTM46;
            RTM47                        = rTM47;
            RTM48                        = rTM48;
            RTM49                        = rTM49;
            RTM50                        = rTM50;
            RTM51                        = rTM51;
            RTM52                        = rTM52;
            RTM53                        = rTM53;
            RTM54                        = rTM54;
            RTM55                        = rTM55;
            RTM56                        = rTM56;
            RTM57                        = rTM57;
            RTM58                        = rTM58;
            RTM59                        = rTM59;
            RTM60                        = rTM60;
            RTM61                        = rTM61;
            RTM62                        = rTM62;
            RTM63                        = rTM63;
            RTM64                        = rTM64;
            // Text fields are stored by reference, with no trimming and no null check. A null
            // stays null here: ToString prints it as a blank value, ToJson writes it as JSON null
            // because EmitDefaultValue is true, and GetHashCode skips it.
            ProgramName                  = programName;
            MaterialType                 = materialType;
            ProfileType                  = profileType;
            // MaterialCode and MaterialType are separate strings and nothing ties one to the
            // other, so a record can carry a code with no type, or a type with no code.
            MaterialCode                 = materialCode;
            Part                         = part;
            Assembly                     = assembly;
            Drawing                      = drawing;
            Project                      = project;
            Contract                     = contract;
            // Dimensions are plain doubles with no range check, so negative values, infinities and
            // NaN are all stored. Equals still treats two NaN values as equal, as described where
            // it compares them.
            Thickness                    = thickness;
            Width                        = width;
            Length                       = length;
            // Surface and Weight are stored as supplied, not computed from Thickness, Width and
            // Length. They can disagree with the dimensions, and no member here recalculates them.
            Surface                      = surface;
            Weight                       = weight;
            Remnant                      = remnant;
            // The four path lengths follow the same pattern as the dimensions. Each is stored as
            // given, defaults to 0 when omitted, and takes part in equality and hashing.
            CuttingPlaLength             = cuttingPlaLength;
            CuttingOxyLength             = cuttingOxyLength;
            ScribingLength               = scribingLength;
            MillingLength                = millingLength;
            // Counters are decimal rather than integer, so fractional values such as 2.5 are
            // accepted. Decimal keeps the scale it was given: 3m and 3.00m are stored differently
            // and print differently in ToString, although == treats them as the same value.
            DrillHolesCounter            = drillHolesCounter;
            DrillPointsCounter           = drillPointsCounter;
            DrillTapsCounter             = drillTapsCounter;
            DrillDeburrsCounter          = drillDeburrsCounter;
            DrillBoresCounter            = drillBoresCounter;
            DrillFlaresCounter           = drillFlaresCounter;
            DrillDHoleCounter            = drillDHoleCounter;
            DrillFHoleCounter            = drillFHoleCounter;
            // PunchingsCounter and MarkingsCounter are stored decimals like the drill counters. No
            // member here increments any counter, so the counts come entirely from whoever builds
            // the instance or calls the setters.
            PunchingsCounter             = punchingsCounter;
            MarkingsCounter             = markingsCounter;
            // PieceQuantity is a decimal while InitialQuantity, assigned two lines below, is a
            // string. The two cannot be compared without parsing, and this constructor does not
            // convert between them.
            PieceQuantity                = pieceQuantity;
            Supplier                     = supplier;
            // InitialQuantity is taken as text, and any numeric meaning is left to the code that
            // reads it. Equals compares it character by character, so "5" and "5.0" count as
            // different records.
            InitialQuantity              = initialQuantity;
            // ProgramType is free text stored next to ProgramName. No member interprets either
            // value, and equality compares them exactly, including case.
            ProgramType                  = programType;
            HeatNumber                   = heatNumber;
            // CNC is stored as text, so a numeric-looking identifier is compared as characters:
            // "01" and "1" make two different records.
            CNC                          = cNC;
            // This is the last assignment. The constructor has no other side effects, so an
            // instance built here is fully described by its properties and can be compared, hashed
            // or printed at once.
            Operator                     = _operator;
        }

        /// <summary>
        ///   StartProductionDate
        /// </summary>
        /// <value>StartProductionDate</value>
        [DataMember(Name = "StartProductionDate", EmitDefaultValue = true)]
        public long StartProductionDate { get; set; }


        /// <summary>
        ///   EndProductionDate
        /// </summary>
        /// <value>EndProductionDate</value>
        [DataMember(Name = "EndProductionDate", EmitDefaultValue = true)]
        public long EndProductionDate { get; set; }

        /// <summary>
        ///   RTM1
        /// </summary>
        /// <value>RTM1</value>
        [DataMember(Name = "RTM1", EmitDefaultValue = true)]
        public double RTM1 { get; set; }

        /// <summary>
        ///   RTM2
        /// </summary>
        /// <value>RTM2</value>
        [DataMember(Name = "RTM2", EmitDefaultValue = true)]
        public double RTM2 { get; set; }

        /// <summary>
        ///   RTM3
        /// </summary>
        /// <value>RTM3</value>
        [DataMember(Name = "RTM3", EmitDefaultValue = true)]
        public double RTM3 { get; set; }

        /// <summary>
        ///   RTM4
        /// </summary>
        /// <value>RTM4</value>
        [DataMember(Name = "RTM4", EmitDefaultValue = true)]
        public double RTM4 { get; set; }

        /// <summary>
        ///   RTM5
        /// </summary>
        /// <value>RTM5</value>
        [DataMember(Name = "RTM5", EmitDefaultValue = true)]
        public double RTM5 { get; set; }

        /// <summary>
        ///   RTM6
        /// </summary>
        /// <value>RTM6</value>
        [DataMember(Name = "RTM6", EmitDefaultValue = true)]
        public double RTM6 { get; set; }

        /// <summary>
        ///   RTM7
        /// </summary>
        /// <value>RTM7</value>
        [DataMember(Name = "RTM7", EmitDefaultValue = true)]
        public double RTM7 { get; set; }

        /// <summary>
        ///   RTM8
        /// </summary>
        /// <value>RTM8</value>
        [DataMember(Name = "RTM8", EmitDefaultValue = true)]
        public double RTM8 { get; set; }

        /// <summary>
        ///   RTM9
        /// </summary>
        /// <value>RTM9</value>
        [DataMember(Name = "RTM9", EmitDefaultValue = true)]
        public double RTM9 { get; set; }

        /// <summary>
        ///   RTM10
        /// </summary>
        /// <value>RTM10</value>
        [DataMember(Name = "RTM10", EmitDefaultValue = true)]
        public double RTM10 { get; set; }

        /// <summary>
        ///   RTM11
        /// </summary>
        /// <value>RTM11</value>
        [DataMember(Name = "RTM11", EmitDefaultValue = true)]
        public double RTM11 { get; set; }

        /// <summary>
        ///   RTM12
        /// </summary>
        /// <value>RTM12</value>
        [DataMember(Name = "RTM12", EmitDefaultValue = true)]
        public double RTM12 { get; set; }

        /// <summary>
        ///   RTM13
        /// </summary>
        /// <value>RTM13</value>
        [DataMember(Name = "RTM13", EmitDefaultValue = true)]
        public double RTM13 { get; set; }

        /// <summary>
        ///   RTM14
        /// </summary>
        /// <value>RTM14</value>
        [DataMember(Name = "RTM14", EmitDefaultValue = true)]
        public double RTM14 { get; set; }

        /// <summary>
        ///   RTM15
        /// </summary>
        /// <value>RTM15</value>
        [DataMember(Name = "RTM15", EmitDefaultValue = true)]
        public double RTM15 { get; set; }

        /// <summary>
        ///   RTM16
        /// </summary>
        /// <value>RTM16</value>
        [DataMember(Name = "RTM16", EmitDefaultValue = true)]
        public double RTM16 { get; set; }

        /// <summary>
        ///   RTM17
        /// </summary>
        /// <value>RTM17</value>
        [DataMember(Name = "RTM17", EmitDefaultValue = true)]
        public double RTM17 { get; set; }

        /// <summary>
        ///   RTM18
        /// </summary>
        /// <value>RTM18</value>
        [DataMember(Name = "RTM18", EmitDefaultValue = true)]
        public double RTM18 { get; set; }

        /// <summary>
        ///   RTM19
        /// </summary>
        /// <value>RTM19</value>
        [DataMember(Name = "RTM19", EmitDefaultValue = true)]
        public double RTM19 { get; set; }

        /// <summary>
        ///   RTM20
        /// </summary>
        /// <value>RTM20</value>
        [DataMember(Name = "RTM20", EmitDefaultValue = true)]
        public double RTM20 { get; set; }

        /// <summary>
        ///   RTM21
        /// </summary>
        /// <value>RTM21</value>
        [DataMember(Name = "RTM21", EmitDefaultValue = true)]
        public double RTM21 { get; set; }

        /// <summary>
        ///   RTM22
        /// </summary>
        /// <value>RTM22</value>
        [DataMember(Name = "RTM22", EmitDefaultValue = true)]
        public double RTM22 { get; set; }

        /// <summary>
        ///   RTM23
        /// </summary>
        /// <value>RTM23</value>
        [DataMember(Name = "RTM23", EmitDefaultValue = true)]
        public double RTM23 { get; set; }

        /// <summary>
        ///   RTM24
        /// </summary>
        /// <value>RTM24</value>
        [DataMember(Name = "RTM24", EmitDefaultValue = true)]
        public double RTM24 { get; set; }

        /// <summary>
        ///   RTM25
        /// </summary>
        /// <value>RTM25</value>
        [DataMember(Name = "RTM25", EmitDefaultValue = true)]
        public double RTM25 { get; set; }

        /// <summary>
        ///   RTM26
        /// </summary>
        /// <value>RTM26</value>
        [DataMember(Name = "RTM26", EmitDefaultValue = true)]
        public double RTM26 { get; set; }

        /// <summary>
        ///   RTM27
        /// </summary>
        /// <value>RTM27</value>
        [DataMember(Name = "RTM27", EmitDefaultValue = true)]
        public double RTM27 { get; set; }

        /// <summary>
        ///   RTM28
        /// </summary>
        /// <value>RTM28</value>
        [DataMember(Name = "RTM28", EmitDefaultValue = true)]
        public double RTM28 { get; set; }

        /// <summary>
        ///   RTM29
        /// </summary>
        /// <value>RTM29</value>
        [DataMember(Name = "RTM29", EmitDefaultValue = true)]
        public double RTM29 { get; set; }

        /// <summary>
        ///   RTM30
        /// </summary>
        /// <value>RTM30</value>
        [DataMember(Name = "RTM30", EmitDefaultValue = true)]
        public double RTM30 { get; set; }

        /// <summary>
        ///   RTM31
        /// </summary>
        /// <value>RTM31</value>
        [DataMember(Name = "RTM31", EmitDefaultValue = true)]
        public double RTM31 { get; set; }

        /// <summary>
        ///   RTM32
        /// </summary>
        /// <value>RTM32</value>
        [DataMember(Name = "RTM32", EmitDefaultValue = true)]
        public double RTM32 { get; set; }

        /// <summary>
        ///   RTM33
        /// </summary>
        /// <value>RTM33</value>
        [DataMember(Name = "RTM33", EmitDefaultValue = true)]
        public double RTM33 { get; set; }

        /// <summary>
        ///   RTM34
        /// </summary>
        /// <value>RTM34</value>
        [DataMember(Name = "RTM34", EmitDefaultValue = true)]
        public double RTM34 { get; set; }

        /// <summary>
        ///   RTM35
        /// </summary>
        /// <value>RTM35</value>
        [DataMember(Name = "RTM35", EmitDefaultValue = true)]
        public double RTM35 { get; set; }

        /// <summary>
        ///   RTM36
        /// </summary>
        /// <value>RTM36</value>
        [DataMember(Name = "RTM36", EmitDefaultValue = true)]
        public double RTM36 { get; set; }

        /// <summary>
        ///   RTM37
        /// </summary>
        /// <value>RTM37</value>
        [DataMember(Name = "RTM37", EmitDefaultValue = true)]
        public double RTM37 { get; set; }

        /// <summary>
        ///   RTM38
        /// </summary>
        /// <value>RTM38</value>
        [DataMember(Name = "RTM38", EmitDefaultValue = true)]
        public double RTM38 { get; set; }

        /// <summary>
        ///   RTM39
        /// </summary>
        /// <value>RTM39</value>
        [DataMember(Name = "RTM39", EmitDefaultValue = true)]
        public double RTM39 { get; set; }

        /// <summary>
        ///   RTM40
        /// </summary>
        /// <value>RTM40</value>
        [DataMember(Name = "RTM40", EmitDefaultValue = true)]
        public double RTM40 { get; set; }

        /// <summary>
        ///   RTM41
        /// </summary>
        /// <value>RTM41</value>
        [DataMember(Name = "RTM41", EmitDefaultValue = true)]
        public double RTM41 { get; set; }

        /// <summary>
        ///   RTM42
        /// </summary>
        /// <value>RTM42</value>
        [DataMember(Name = "RTM42", EmitDefaultValue = true)]
        public double RTM42 { get; set; }

        /// <summary>
        ///   RTM43
        /// </summary>
        /// <value>RTM43</value>
        [DataMember(Name = "RTM43", EmitDefaultValue = true)]
        public double RTM43 { get; set; }

        /// <summary>
        ///   RTM44
        /// </summary>
        /// <value>RTM44</value>
        [DataMember(Name = "RTM44", EmitDefaultValue = true)]
        public double RTM44 { get; set; }

        /// <summary>
        ///   RTM45
        /// </summary>
        /// <value>RTM45</value>
        [DataMember(Name = "RTM45", EmitDefaultValue = true)]
        public double RTM45 { get; set; }

        /// <summary>
        ///   RTM46
        /// </summary>
        /// <value>RTM46</value>
        [DataMember(Name = "RTM46", EmitDefaultValue = true)]
        public double RTM46 { get; set; }

        /// <summary>
        ///   RTM47
        /// </summary>
        /// <value>RTM47</value>
        [DataMember(Name = "RTM47", EmitDefaultValue = true)]
        public double RTM47 { get; set; }

        /// <summary>
        ///   RTM48
        /// </summary>
        /// <value>RTM48</value>
        [DataMember(Name = "RTM48", EmitDefaultValue = true)]
        public double RTM48 { get; set; }

        /// <summary>
        ///   RTM49
        /// </summary>
        /// <value>RTM49</value>
        [DataMember(Name = "RTM49", EmitDefaultValue = true)]
        public double RTM49 { get; set; }

        /// <summary>
        ///   RTM50
        /// </summary>
        /// <value>RTM50</value>
        [DataMember(Name = "RTM50", EmitDefaultValue = true)]
        public double RTM50 { get; set; }

        /// <summary>
        ///   RTM51
        /// </summary>
        /// <value>RTM51</value>
        [DataMember(Name = "RTM51", EmitDefaultValue = true)]
        public double RTM51 { get; set; }

        /// <summary>
        ///   RTM52
        /// </summary>
        /// <value>RTM52</value>
        [DataMember(Name = "RTM52", EmitDefaultValue = true)]
        public double RTM52 { get; set; }

        /// <summary>
        ///   RTM53
        /// </summary>
        /// <value>RTM53</value>
        [DataMember(Name = "RTM53", EmitDefaultValue = true)]
        public double RTM53 { get; set; }

        /// <summary>
        ///   RTM54
        /// </summary>
        /// <value>RTM54</value>
        [DataMember(Name = "RTM54", EmitDefaultValue = true)]
        public double RTM54 { get; set; }

        /// <summary>
        ///   RTM55
        /// </summary>
        /// <value>RTM55</value>
        [DataMember(Name = "RTM55", EmitDefaultValue = true)]
        public double RTM55 { get; set; }

        /// <summary>
        ///   RTM56
        /// </summary>
        /// <value>RTM56</value>
        [DataMember(Name = "RTM56", EmitDefaultValue = true)]
        public double RTM56 { get; set; }

        /// <summary>
        ///   RTM57
        /// </summary>
        /// <value>RTM57</value>
        [DataMember(Name = "RTM57", EmitDefaultValue = true)]
        public double RTM57 { get; set; }

        /// <summary>
        ///   RTM58
        /// </summary>
        /// <value>RTM58</value>
        [DataMember(Name = "RTM58", EmitDefaultValue = true)]
        public double RTM58 { get; set; }

        /// <summary>
        ///   RTM59
        /// </summary>
        /// <value>RTM59</value>
        [DataMember(Name = "RTM59", EmitDefaultValue = true)]
        public double RTM59 { get; set; }

        /// <summary>
        ///   RTM60
        /// </summary>
        /// <value>RTM60</value>
        [DataMember(Name = "RTM60", EmitDefaultValue = true)]
        public double RTM60 { get; set; }

        /// <summary>
        ///   RTM61
        /// </summary>
        /// <value>RTM61</value>
        [DataMember(Name = "RTM61", EmitDefaultValue = true)]
        public double RTM61 { get; set; }

        /// <summary>
        ///   RTM62
        /// </summary>
        /// <value>RTM62</value>
        [DataMember(Name = "RTM62", EmitDefaultValue = true)]
        public double RTM62 { get; set; }

        /// <summary>
        ///   RTM63
        /// </summary>
        /// <value>RTM63</value>
        [DataMember(Name = "RTM63", EmitDefaultValue = true)]
        public double RTM63 { get; set; }

        /// <summary>
        ///   RTM64
        /// </summary>
        /// <value>RTM64</value>
        [DataMember(Name = "RTM64", EmitDefaultValue = true)]
        public double RTM64 { get; set; }

        /// <summary>
        ///   ProgramName
        /// </summary>
        /// <value>ProgramName</value>
        [DataMember(Name = "ProgramName", EmitDefaultValue = true)]
        public string ProgramName { get; set; }

        /// <summary>
        ///   MaterialType
        /// </summary>
        /// <value>MaterialType</value>
        [DataMember(Name = "MaterialType", EmitDefaultValue = true)]
        public string MaterialType { get; set; }

        /// <summary>
        ///   ProfileType
        /// </summary>
        /// <value>ProfileType</value>
        [DataMember(Name = "ProfileType", EmitDefaultValue = true)]
        public string ProfileType { get; set; }

        /// <summary>
        ///   MaterialCode
        /// </summary>
        /// <value>MaterialCode</value>
        [DataMember(Name = "MaterialCode", EmitDefaultValue = true)]
        public string MaterialCode { get; set; }

        /// <summary>
        ///   Part
        /// </summary>
        /// <value>Part</value>
        [DataMember(Name = "Part", EmitDefaultValue = true)]
        public string Part { get; set; }

        /// <summary>
        ///   Assembly
        /// </summary>
        /// <value>Assembly</value>
        [DataMember(Name = "Assembly", EmitDefaultValue = true)]
        public string Assembly { get; set; }

        /// <summary>
        ///   Drawing
        /// </summary>
        /// <value>Drawing</value>
        [DataMember(Name = "Drawing", EmitDefaultValue = true)]
        public string Drawing { get; set; }

        /// <summary>
        ///   Project
        /// </summary>
        /// <value>Project</value>
        [DataMember(Name = "Project", EmitDefaultValue = true)]
        public string Project { get; set; }

        /// <summary>
        ///   Contract
        /// </summary>
        /// <value>Contract</value>
        [DataMember(Name = "Contract", EmitDefaultValue = true)]
        public string Contract { get; set; }

        /// <summary>
        ///   Thickness
        /// </summary>
        /// <value>Thickness</value>
        [DataMember(Name = "Thickness", EmitDefaultValue = true)]
        public double Thickness { get; set; }
       
        /// <summary>
        ///   Width
        /// </summary>
        /// <value>Width</value>
        [DataMember(Name = "Width", EmitDefaultValue = true)]
        public double Width { get; set; }

        /// <summary>
        ///   Length
        /// </summary>
        /// <value>Length</value>
        [DataMember(Name = "Length", EmitDefaultValue = true)]
        public double Length { get; set; }

        /// <summary>
        ///   Surface
        /// </summary>
        /// <value>Surface</value>
        [DataMember(Name = "Surface", EmitDefaultValue = true)]
        public double Surface { get; set; }
    
        /// <summary>
        ///   Weight
        /// </summary>
        /// <value>Weight</value>
        [DataMember(Name = "Weight", EmitDefaultValue = true)]
        public double Weight { get; set; }

        /// <summary>
        ///   Remnant
        /// </summary>
        /// <value>Remnant</value>
        [DataMember(Name = "Remnant", EmitDefaultValue = true)]
        public double Remnant { get; set; }

        /// <summary>
        ///   CuttingPlaLength
        /// </summary>
        /// <value>CuttingPlaLength</value>
        [DataMember(Name = "CuttingPlaLength", EmitDefaultValue = true)]
        public double CuttingPlaLength { get; set; }

        /// <summary>
        ///   CuttingOxyLength
        /// </summary>
        /// <value>CuttingOxyLength</value>
        [DataMember(Name = "CuttingOxyLength", EmitDefaultValue = true)]
        public double CuttingOxyLength { get; set; }


        /// <summary>
        ///   ScribingLength
        /// </summary>
        /// <value>ScribingLength</value>
        [DataMember(Name = "ScribingLength", EmitDefaultValue = true)]
        public double ScribingLength { get; set; }

        /// <summary>
        ///   MillingLength
        /// </summary>
        /// <value>MillingLength</value>
        [DataMember(Name = "MillingLength", EmitDefaultValue = true)]
        public double MillingLength { get; set; }

        /// <summary>
        ///   DrillHolesCounter
        /// </summary>
        /// <value>DrillHolesCounter</value>
        [DataMember(Name = "DrillHolesCounter", EmitDefaultValue = true)]
        public decimal DrillHolesCounter { get; set; }

        /// <summary>
        ///   DrillPointsCounter
        /// </summary>
        /// <value>DrillPointsCounter</value>
        [DataMember(Name = "DrillPointsCounter", EmitDefaultValue = true)]
        public decimal DrillPointsCounter { get; set; }
        
        /// <summary>
        ///   DrillTapsCounter
        /// </summary>
        /// <value>DrillTapsCounter</value>
        [DataMember(Name = "DrillTapsCounter", EmitDefaultValue = true)]
        public decimal DrillTapsCounter { get; set; }

        /// <summary>
        ///   DrillDeburrsCounter
        /// </summary>
        /// <value>DrillDeburrsCounter</value>
        [DataMember(Name = "DrillDeburrsCounter", EmitDefaultValue = true)]
        public decimal DrillDeburrsCounter { get; set; }

        /// <summary>
        ///   DrillBoresCounter
        /// </summary>
        /// <value>DrillBoresCounter</value>
        [DataMember(Name = "DrillBoresCounter", EmitDefaultValue = true)]
        public decimal DrillBoresCounter { get; set; }

        /// <summary>
        ///   DrillFlaresCounter
        /// </summary>
        /// <value>DrillFlaresCounter</value>
        [DataMember(Name = "DrillFlaresCounter", EmitDefaultValue = true)]
        public decimal DrillFlaresCounter { get; set; }

        /// <summary>
        ///   DrillDHoleCounter
        /// </summary>
        /// <value>DrillDHoleCounter</value>
        [DataMember(Name = "DrillDHoleCounter", EmitDefaultValue = true)]
        public decimal DrillDHoleCounter { get; set; }

        /// <summary>
        ///   DrillFHoleCounter
        /// </summary>
        /// <value>DrillFHoleCounter</value>
        [DataMember(Name = "DrillFHoleCounter", EmitDefaultValue = true)]
        public decimal DrillFHoleCounter { get; set; }

        /// <summary>
        ///   PunchingsCounter
        /// </summary>
        /// <value>PunchingsCounter</value>
        [DataMember(Name = "PunchingsCounter", EmitDefaultValue = true)]
        public decimal PunchingsCounter { get; set; }

        /// <summary>
        ///   MarkingsCounter
        /// </summary>
        /// <value>MarkingsCounter</value>
        [DataMember(Name = "MarkingsCounter", EmitDefaultValue = true)]
        public decimal MarkingsCounter { get; set; }
        
        /// <summary>
        ///   PieceQuantity
        /// </summary>
        /// <value>PieceQuantity</value>
        [DataMember(Name = "PieceQuantity", EmitDefaultValue = true)]
        public decimal PieceQuantity { get; set; }
        
        /// <summary>
        ///   Supplier
        /// </summary>
        /// <value>Supplier</value>
        [DataMember(Name = "Supplier", EmitDefaultValue = true)]
        public string Supplier { get; set; }

        /// <summary>
        ///   InitialQuantity
        /// </summary>
        /// <value>InitialQuantity</value>
        [DataMember(Name = "InitialQuantity", EmitDefaultValue = true)]
        public string InitialQuantity { get; set; }
        
        /// <summary>
        ///   ProgramType
        /// </summary>
        /// <value>ProgramType</value>
        [DataMember(Name = "ProgramType", EmitDefaultValue = true)]
        public string ProgramType { get; set; }
        
        /// <summary>
        ///   HeatNumber
        /// </summary>
        /// <value>HeatNumber</value>
        [DataMember(Name = "HeatNumber", EmitDefaultValue = true)]
        public string HeatNumber { get; set; }
        
        /// <summary>
        ///   CNC
        /// </summary>
        /// <value>CNC</value>
        [DataMember(Name = "CNC", EmitDefaultValue = true)]
        public string CNC { get; set; }

        /// <summary>
        ///   Operator
        /// </summary>
        /// <value>Operator</value>
        [DataMember(Name = "Operator", EmitDefaultValue = true)]
        public string Operator { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a readable dump with one line per stored field, in constructor order. The two
            // DateTime views are not printed, only the raw longs, so a log shows the timestamps
            // unconverted. The builder is local to this call, and the method changes no state of
            // the instance.
            var sb = new StringBuilder();
            // The header line and the closing brace frame the block, so output from several
            // records can be told apart in a log. Each field line starts with two spaces and ends
            // with a bare newline character, not Environment.NewLine.
            sb.Append("class ProductionInformations {\n");
            // The two timestamp lines have no space after the colon, unlike the other field lines,
            // so text that parses this output must accept both forms. A long prints as plain
            // digits; for example, 12345 appears as 12345.
            sb.Append("  StartProductionDate:").Append(StartProductionDate).Append("\n");
            sb.Append("  EndProductionDate:").Append(EndProductionDate).Append("\n");
            // Doubles go through StringBuilder.Append(double), which formats with the current
            // culture. On a machine whose decimal separator is a comma, 1.5 can appear as 1,5, so
            // this text depends on the machine. ToJson writes culture-independent numbers and is
            // the form to use when the text must be parsed back.
            sb.Append("  RTM1: ").Append(RTM1).Append("\n");
            sb.Append("  RTM2: ").Append(RTM2).Append("\n");
            sb.Append("  RTM3: ").Append(RTM3).Append("\n");
            sb.Append("  RTM4: ").Append(RTM4).Append("\n");
            sb.Append("  RTM5: ").Append(RTM5).Append("\n");
            sb.Append("  RTM6: ").Append(RTM6).Append("\n");
            sb.Append("  RTM7: ").Append(RTM7).Append("\n");
            sb.Append("  RTM8: ").Append(RTM8).Append("\n");
            sb.Append("  RTM9: ").Append(RTM9).Append("\n");
            sb.Append("  RTM10: ").Append(RTM10).Append("\n");
            sb.Append("  RTM11: ").Append(RTM11).Append("\n");
            sb.Append("  RTM12: ").Append(RTM12).Append("\n");
            sb.Append("  RTM13: ").Append(RTM13).Append("\n");
            sb.Append("  RTM14: ").Append(RTM14).Append("\n");
            sb.Append("  RTM15: ").Append(RTM15).Append("\n");
            sb.Append("  RTM16: ").Append(RTM16).Append("\n");
            sb.Append("  RTM17: ").Append(RTM17).Append("\n");
            sb.Append("  RTM18: ").Append(RTM18).Append("\n");
            sb.Append("  RTM19: ").Append(RTM19).Append("\n");
            sb.Append("  RTM20: ").Append(RTM20).Append("\n");
            sb.Append("  RTM21: ").Append(RTM21).Append("\n");
            sb.Append("  RTM22: ").Append(RTM22).Append("\n");
            sb.Append("  RTM23: ").Append(RTM23).Append("\n");
            sb.Append("  RTM24: ").Append(RTM24).Append("\n");
            sb.Append("  RTM25: ").Append(RTM25).Append("\n");
            sb.Append("  RTM26: ").Append(RTM26).Append("\n");
            sb.Append("  RTM27: ").Append(RTM27).Append("\n");
            sb.Append("  RTM28: ").Append(RTM28).Append("\n");
            sb.Append("  RTM29: ").Append(RTM29).Append("\n");
            sb.Append("  RTM30: ").Append(RTM30).Append("\n");
            sb.Append("  RTM31: ").Append(RTM31).Append("\n");
            sb.Append("  RTM32: ").Append(RTM32).Append("\n");
            sb.Append("  RTM33: ").Append(RTM33).Append("\n");
            sb.Append("  RTM34: ").Append(RTM34).Append("\n");
            sb.Append("  RTM35: ").Append(RTM35).Append("\n");
            sb.Append("  RTM36: ").Append(RTM36).Append("\n");
            sb.Append("  RTM37: ").Append(RTM37).Append("\n");
            sb.Append("  RTM38: ").Append(RTM38).Append("\n");
            sb.Append("  RTM39: ").Append(RTM39).Append("\n");
            sb.Append("  RTM40: ").Append(RTM40).Append("\n");
            sb.Append("  RTM41: ").Append(RTM41).Append("\n");
            sb.Append("  RTM42: ").Append(RTM42).Append("\n");
            sb.Append("  RTM43: ").Append(RTM43).Append("\n");
            sb.Append("  RTM44: ").Append(RTM44).Append("\n");
            sb.Append("  RTM45: ").Append(RTM45).Append("\n");
            sb.Append("  RTM46: ").Append(RTM46).Append("\n");
            sb.Append("  RTM47: ").Append(RTM47).Append("\n");
            sb.Append("  RTM48: ").Append(RTM48).Append("\n");
            sb.Append("  RTM49: ").Append(RTM49).Append("\n");
            sb.Append("  RTM50: ").Append(RTM50).Append("\n");
            sb.Append("  RTM51: ").Append(RTM51).Append("\n");
            sb.Append("  RTM52: ").Append(RTM52).Append("\n");
            sb.Append("  RTM53: ").Append(RTM53).Append("\n");
            sb.Append("  RTM54: ").Append(RTM54).Append("\n");
            sb.Append("  RTM55: ").Append(RTM55).Append("\n");
            sb.Append("  RTM56: ").Append(RTM56).Append("\n");
            sb.Append("  RTM57: ").Append(RTM57).Append("\n");
            sb.Append("  RTM58: ").Append(RTM58).Append("\n");
            sb.Append("  RTM59: ").Append(RTM59).Append("\n");
            sb.Append("  RTM60: ").Append(RTM60).Append("\n");
            sb.Append("  RTM61: ").Append(RTM61).Append("\n");
            sb.Append("  RTM62: ").Append(RTM62).Append("\n");
            sb.Append("  RTM63: ").Append(RTM63).Append("\n");
            sb.Append("  RTM64: ").Append(RTM64).Append("\n");
            // Appending a null string adds nothing, so a missing ProgramName prints as the label
            // followed directly by the newline. That looks the same as an empty string, so this
            // output cannot show the difference between null and "".
            sb.Append("  ProgramName: ").Append(ProgramName).Append("\n");
            sb.Append("  MaterialType: ").Append(MaterialType).Append("\n");
            sb.Append("  ProfileType: ").Append(ProfileType).Append("\n");
            sb.Append("  MaterialCode: ").Append(MaterialCode).Append("\n");
            sb.Append("  Part: ").Append(Part).Append("\n");
            sb.Append("  Assembly: ").Append(Assembly).Append("\n");
            sb.Append("  Drawing: ").Append(Drawing).Append("\n");
            sb.Append("  Project: ").Append(Project).Append("\n");
            sb.Append("  Contract: ").Append(Contract).Append("\n");
            // The dimension doubles use the same culture-sensitive formatting as the RTM lines, so
            // NaN and infinities print as the current culture's symbols for them.
            sb.Append("  Thickness: ").Append(Thickness).Append("\n");
            sb.Append("  Width: ").Append(Width).Append("\n");
            sb.Append("  Length: ").Append(Length).Append("\n");
            sb.Append("  Surface: ").Append(Surface).Append("\n");
            sb.Append("  Weight: ").Append(Weight).Append("\n");
            sb.Append("  Remnant: ").Append(Remnant).Append("\n");
            // Lengths and counters print in declaration order, so two dumps line up field by field
            // when compared side by side.
            sb.Append("  CuttingPlaLength: ").Append(CuttingPlaLength).Append("\n");
            sb.Append("  CuttingOxyLength: ").Append(CuttingOxyLength).Append("\n");
            sb.Append("  ScribingLength: ").Append(ScribingLength).Append("\n");
            sb.Append("  MillingLength: ").Append(MillingLength).Append("\n");
            // Decimal counters print with their stored scale. A counter set to 4.00m shows as 4.00
            // while 4m shows as 4, even though Equals treats both as the same value.
            sb.Append("  DrillHolesCounter: ").Append(DrillHolesCounter).Append("\n");
            sb.Append("  DrillPointsCounter: ").Append(DrillPointsCounter).Append("\n");
            sb.Append("  DrillTapsCounter: ").Append(DrillTapsCounter).Append("\n");
            sb.Append("  DrillDeburrsCounter: ").Append(DrillDeburrsCounter).Append("\n");
            sb.Append("  DrillBoresCounter: ").Append(DrillBoresCounter).Append("\n");
            sb.Append("  DrillFlaresCounter: ").Append(DrillFlaresCounter).Append("\n");
            sb.Append("  DrillDHoleCounter: ").Append(DrillDHoleCounter).Append("\n");
            sb.Append("  DrillFHoleCounter: ").Append(DrillFHoleCounter).Append("\n");
            sb.Append("  PunchingsCounter: ").Append(PunchingsCounter).Append("\n");
            sb.Append("  MarkingsCounter: ").Append(MarkingsCounter).Append("\n");
            sb.Append("  PieceQuantity: ").Append(PieceQuantity).Append("\n");
            // The trailing string fields follow the same rule as the earlier ones: a null prints
            // as a blank value.
            sb.Append("  Supplier: ").Append(Supplier).Append("\n");
            sb.Append("  InitialQuantity: ").Append(InitialQuantity).Append("\n");
            sb.Append("  ProgramType: ").Append(ProgramType).Append("\n");
            sb.Append("  HeatNumber: ").Append(HeatNumber).Append("\n");
            sb.Append("  CNC: ").Append(CNC).Append("\n");
            // Operator is the last field line. A property added to the class but not here would be
            // missing from log output, while still reaching JSON through its DataMember attribute.
            sb.Append("  Operator: ").Append(Operator).Append("\n");
            sb.Append("}\n");
            // The closing brace and final newline end the block, so joining the output of several
            // records keeps each one on its own lines.
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Serialises this instance with Newtonsoft.Json, indented. Because the class carries
            // DataContractAttribute, Json.NET writes only members marked DataMember, under the
            // Name given there, so the two DateTime properties are left out. EmitDefaultValue =
            // true keeps zeros and nulls in the output, so every field always appears. Numbers are
            // written in invariant form, unlike ToString. The method is virtual, so a subclass can
            // replace the format.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast gives null for a null argument or for any object that is not a
            // ProductionInformations or a subclass of it. The typed overload then returns false
            // for that null, so comparing with a string or a boxed number never throws. Equality
            // therefore depends only on stored values, never on reference identity.
            return this.Equals(input as ProductionInformations);
        }

        /// <summary>
        /// Returns true if ProductionInformations instances are equal
        /// </summary>
        /// <param name="input">Instance of ProductionInformations to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ProductionInformations input)
        {
            // A null argument is never equal to an existing instance, and this early return keeps
            // every input access below from dereferencing null. String terms below use == first,
            // which is true when both sides are null or hold the same characters. The != null
            // guard keeps Equals from running on a null left side. string.Equals is ordinal and
            // case-sensitive, so "Steel" and "steel" differ.
            if (input == null)
                return false;

            // A single chain of && covers every stored field in constructor order. Evaluation
            // stops at the first mismatch, so records that differ in StartProductionDate are
            // rejected after one comparison. Each numeric term pairs == with Equals. For long and
            // decimal the two agree, but for double they differ on NaN: NaN == NaN is false while
            // NaN.Equals(NaN) is true, so two records that both hold NaN in RTM5 still compare
            // equal. For 0.0 and -0.0, == is already true. The computed DateTime properties are
            // not compared.
            return
                (
                    StartProductionDate == input.StartProductionDate ||
                    (StartProductionDate.Equals(input.StartProductionDate))
                )
                &&
                (
                    EndProductionDate == input.EndProductionDate ||
                    (EndProductionDate.Equals(input.EndProductionDate))
                )
                &&
                (
                    RTM1 == input.RTM1 ||
                    (RTM1.Equals(input.RTM1))
                )
                && 
                (
                    RTM2 == input.RTM2 || 
                    (RTM2.Equals(input.RTM2))
                )
                &&
                (
                    RTM3 == input.RTM3 ||
                    (RTM3.Equals(input.RTM3))
                )
                &&
                (
                    RTM4 == input.RTM4 ||
                    (RTM4.Equals(input.RTM4))
                )
                &&
                (
                    RTM5 == input.RTM5 ||
                    (RTM5.Equals(input.RTM5))
                )
                &&
                (
                    RTM6 == input.RTM6 ||
                    (RTM6.Equals(input.RTM6))
                )
                &&
                (
                    RTM7 == input.RTM7 ||
                    (RTM7.Equals(input.RTM7))
                )
                &&
                (
                    RTM8 == input.RTM8 ||
                    (RTM8.Equals(input.RTM8))
                )
                &&
                (
                    RTM9 == input.RTM9 ||
                    (RTM9.Equals(input.RTM9))
                )
                &&
                (
                    RTM10 == input.RTM10 ||
                    (RTM10.Equals(input.RTM10))
                )
                &&
                (
                    RTM11 == input.RTM11 ||
                    (RTM11.Equals(input.RTM11))
                )
                &&
                (
                    RTM12 == input.RTM12 ||
                    (RTM12.Equals(input.RTM12))
                )
                &&
                (
                    RTM13 == input.RTM13 ||
                    (RTM13.Equals(input.RTM13))
                )
                &&
                (
                    RTM14 == input.RTM14 ||
                    (RTM14.Equals(input.RTM14))
                )
                &&
                (
                    RTM15 == input.RTM15 ||
                    (RTM15.Equals(input.RTM15))
                )
                &&
                (
                    RTM16 == input.RTM16 ||
                    (RTM16.Equals(input.RTM16))
                )
                &&
                (
                    RTM17 == input.RTM17 ||
                    (RTM17.Equals(input.RTM17))
                )
                &&
                (
                    RTM18 == input.RTM18 ||
                    (RTM18.Equals(input.RTM18))
                )
                &&
                (
                    RTM19 == input.RTM19 ||
                    (RTM19.Equals(input.RTM19))
                )
                &&
                (
                    RTM20 == input.RTM20 ||
                    (RTM20.Equals(input.RTM20))
                )
                &&
                (
                    RTM21 == input.RTM21 ||
                    (RTM21.Equals(input.RTM21))
                )
                &&
                (
                    RTM22 == input.RTM22 ||
                    (RTM22.Equals(input.RTM22))
                )
                &&
                (
                    RTM23 == input.RTM23 ||
                    (RTM23.Equals(input.RTM23))
                )
                &&
                (
                    RTM24 == input.RTM24 ||
                    (RTM24.Equals(input.RTM24))
                )
                &&
                (
                    RTM25 == input.RTM25 ||
                    (RTM25.Equals(input.RTM25))
                )
                &&
                (
                    RTM26 == input.RTM26 ||
                    (RTM26.Equals(input.RTM26))
                )
                &&
                (
                    RTM27 == input.RTM27 ||
                    (RTM27.Equals(input.RTM27))
                )
                &&
                (
                    RTM28 == input.RTM28 ||
                    (RTM28.Equals(input.RTM28))
                )
                &&
                (
                    RTM29 == input.RTM29 ||
                    (RTM29.Equals(input.RTM29))
                )
                &&
                (
                    RTM30 == input.RTM30 ||
                    (RTM30.Equals(input.RTM30))
                )
                &&
                (
                    RTM31 == input.RTM31 ||
                    (RTM31.Equals(input.RTM31))
                )
                &&
                (
                    RTM32 == input.RTM32 ||
                    (RTM32.Equals(input.RTM32))
                )
                &&
                (
                    RTM33 == input.RTM33 ||
                    (RTM33.Equals(input.RTM33))
                )
                &&
                (
                    RTM34 == input.RTM34 ||
                    (RTM34.Equals(input.RTM34))
                )
                &&
                (
                    RTM35 == input.RTM35 ||
                    (RTM35.Equals(input.RTM35))
                )
                &&
                (
                    RTM36 == input.RTM36 ||
                    (RTM36.Equals(input.RTM36))
                )
                &&
                (
                    RTM37 == input.RTM37 ||
                    (RTM37.Equals(input.RTM37))
                )
                &&
                (
                    RTM38 == input.RTM38 ||
                    (RTM38.Equals(input.RTM38))
                )
                &&
                (
                    RTM39 == input.RTM39 ||
                    (RTM39.Equals(input.RTM39))
                )
                &&
                (
                    RTM40 == input.RTM40 ||
                    (RTM40.Equals(input.RTM40))
                )
                &&
                (
                    RTM41 == input.RTM41 ||
                    (RTM41.Equals(input.RTM41))
                )
                &&
                (
                    RTM42 == input.RTM42 ||
                    (RTM42.Equals(input.RTM42))
                )
                &&
                (
                    RTM43 == input.RTM43 ||
                    (RTM43.Equals(input.RTM43))
                )
                &&
                (
                    RTM44 == input.RTM44 ||
                    (RTM44.Equals(input.RTM44))
                )
                &&
                (
                    RTM45 == input.RTM45 ||
                    (RTM45.Equals(input.RTM45))
                )
                &&
                (
                    RTM46 == input.RTM46 ||
                    (RTM46.Equals(input.RTM46))
                )
                &&
                (
                    RTM47 == input.RTM47 ||
                    (RTM47.Equals(input.RTM47))
                )
                &&
                (
                    RTM48 == input.RTM48 ||
                    (RTM48.Equals(input.RTM48))
                )
                &&
                (
                    RTM49 == input.RTM49 ||
                    (RTM49.Equals(input.RTM49))
                )
                &&
                (
                    RTM50 == input.RTM50 ||
                    (RTM50.Equals(input.RTM50))
                )
                &&
                (
                    RTM51 == input.RTM51 ||
                    (RTM51.Equals(input.RTM51))
                )
                &&
                (
                    RTM52 == input.RTM52 ||
                    (RTM52.Equals(input.RTM52))
                )
                &&
                (
                    RTM53 == input.RTM53 ||
                    (RTM53.Equals(input.RTM53))
                )
                &&
                (
                    RTM54 == input.RTM54 ||
                    (RTM54.Equals(input.RTM54))
                )
                &&
                (
                    RTM55 == input.RTM55 ||
                    (RTM55.Equals(input.RTM55))
                )
                &&
                (
                    RTM56 == input.RTM56 ||
                    (RTM56.Equals(input.RTM56))
                )
                &&
                (
                    RTM57 == input.RTM57 ||
                    (RTM57.Equals(input.RTM57))
                )
                &&
                (
                    RTM58 == input.RTM58 ||
                    (RTM58.Equals(input.RTM58))
                )
                &&
                (
                    RTM59 == input.RTM59 ||
                    (RTM59.Equals(input.RTM59))
                )
                &&
                (
                    RTM60 == input.RTM60 ||
                    (RTM60.Equals(input.RTM60))
                )
                &&
                (
                    RTM61 == input.RTM61 ||
                    (RTM61.Equals(input.RTM61))
                )
                &&
                (
                    RTM62 == input.RTM62 ||
                    (RTM62.Equals(input.RTM62))
                )
                &&
                (
                    RTM63 == input.RTM63 ||
                    (RTM63.Equals(input.RTM63))
                )
                &&
                (
                    RTM64 == input.RTM64 ||
                    (RTM64.Equals(input.RTM64))
                )
                &&
                (
                    ProgramName == input.ProgramName ||
                    (ProgramName != null &&
                    ProgramName.Equals(input.ProgramName))
                )
                &&
                (
                    MaterialType == input.MaterialType ||
                    (MaterialType != null &&
                    MaterialType.Equals(input.MaterialType))
                )
                &&
                (
                    ProfileType == input.ProfileType ||
                    (ProfileType != null &&
                    ProfileType.Equals(input.ProfileType))
                )
                &&
                (
                    MaterialCode == input.MaterialCode ||
                    (MaterialCode != null &&
                    MaterialCode.Equals(input.MaterialCode))
                )
                &&
                (
                    Part == input.Part ||
                    (Part != null &&
                    Part.Equals(input.Part))
                )
                &&
                (
                    Assembly == input.Assembly ||
                    (Assembly != null &&
                    Assembly.Equals(input.Assembly))
                )
                &&
                (
                    Drawing == input.Drawing ||
                    (Drawing != null &&
                    Drawing.Equals(input.Drawing))
                )
                &&
                (
                    Project == input.Project ||
                    (Project != null &&
                    Project.Equals(input.Project))
                )
                &&
                (
                    Contract == input.Contract ||
                    (Contract != null &&
                    Contract.Equals(input.Contract))
                )
                &&
                (
                    Thickness == input.Thickness ||
                    (Thickness.Equals(input.Thickness))
                )
                &&
                (
                    Width == input.Width ||
                    (Width.Equals(input.Width))
                )
                &&
                (
                    Length == input.Length ||
                    (Length.Equals(input.Length))
                )
                &&
                (
                    Surface == input.Surface ||
                    (Surface.Equals(input.Surface))
                )
                &&
                (
                    Weight == input.Weight ||
                    (Weight.Equals(input.Weight))
                )
                &&
                (
                    Remnant == input.Remnant ||
                    (Remnant.Equals(input.Remnant))
                )
                &&
                (
                    CuttingPlaLength == input.CuttingPlaLength ||
                    (CuttingPlaLength.Equals(input.CuttingPlaLength))
                )
                &&
                (
                    CuttingOxyLength == input.CuttingOxyLength ||
                    (CuttingOxyLength.Equals(input.CuttingOxyLength))
                )
                &&
                (
                    ScribingLength == input.ScribingLength ||
                    (ScribingLength.Equals(input.ScribingLength))
                )
                &&
                (
                    MillingLength == input.MillingLength ||
                    (MillingLength.Equals(input.MillingLength))
                )
                &&
                (
                    DrillHolesCounter == input.DrillHolesCounter ||
                    (DrillHolesCounter.Equals(input.DrillHolesCounter))
                )
                &&
                (
                    DrillPointsCounter == input.DrillPointsCounter ||
                    (DrillPointsCounter.Equals(input.DrillPointsCounter))
                )
                &&
                (
                    DrillTapsCounter == input.DrillTapsCounter ||
                    (DrillTapsCounter.Equals(input.DrillTapsCounter))
                )
                &&
                (
                    DrillDeburrsCounter == input.DrillDeburrsCounter ||
                    (DrillDeburrsCounter.Equals(input.DrillDeburrsCounter))
                )
                &&
                (
                    DrillBoresCounter == input.DrillBoresCounter ||
                    (DrillBoresCounter.Equals(input.DrillBoresCounter))
                )
                &&
                (
                    DrillFlaresCounter == input.DrillFlaresCounter ||
                    (DrillFlaresCounter.Equals(input.DrillFlaresCounter))
                )
                &&
                (
                    DrillDHoleCounter == input.DrillDHoleCounter ||
                    (DrillDHoleCounter.Equals(input.DrillDHoleCounter))
                )
                &&
                (
                    DrillFHoleCounter == input.DrillFHoleCounter ||
                    (DrillFHoleCounter.Equals(input.DrillFHoleCounter))
                )
                &&
                (
                    PunchingsCounter == input.PunchingsCounter ||
                    (PunchingsCounter.Equals(input.PunchingsCounter))
                )
                &&
                (
                    MarkingsCounter == input.MarkingsCounter ||
                    (MarkingsCounter.Equals(input.MarkingsCounter))
                )
                &&
                (
                    PieceQuantity == input.PieceQuantity ||
                    (PieceQuantity.Equals(input.PieceQuantity))
                )
                &&
                (
                    Supplier == input.Supplier ||
                    (Supplier != null &&
                    Supplier.Equals(input.Supplier))
                )
                &&
                (
                    InitialQuantity == input.InitialQuantity ||
                    (InitialQuantity != null &&
                    InitialQuantity.Equals(input.InitialQuantity))
                )
                &&
                (
                    ProgramType == input.ProgramType ||
                    (ProgramType != null &&
                    ProgramType.Equals(input.ProgramType))
                )
                &&
                (
                    HeatNumber == input.HeatNumber ||
                    (HeatNumber != null &&
                    HeatNumber.Equals(input.HeatNumber))
                )
                &&
                (
                    CNC == input.CNC ||
                    (CNC != null &&
                    CNC.Equals(input.CNC))
                )
                &&
                (
                    Operator == input.Operator ||
                    (Operator != null &&
                    Operator.Equals(input.Operator))
                )
                ;

        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked lets the repeated multiply-by-59 wrap around instead of throwing when the
            // project is built with overflow checking turned on. Wrapping happens almost at once,
            // as the trace on the next lines shows.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41, and each field then does hash = hash * 59 + field hash,
                // in the same field order as Equals. When both timestamps and the first three RTM
                // values are 0 (each hashing to 0), the running value goes 41, 2419, 142721,
                // 8420539, 496811801 and then 29311896259. That last value does not fit in an int
                // and wraps to -752874813, and later steps keep wrapping in the same way.
                var hashCode = 41;
                // A long hashes by XOR-ing its two 32-bit halves, so a small value hashes to
                // itself. With StartProductionDate = 5, this step gives 41 * 59 + 5 = 2424.
                hashCode = (hashCode * 59) + StartProductionDate.GetHashCode();
                // The end timestamp is mixed in second, and each step multiplies the running value
                // by 59 before adding, so swapping start and end usually changes the hash. Start 1
                // and end 2 give (2420 * 59) + 2 = 142782, while start 2 and end 1 give (2421 *
                // 59) + 1 = 142840.
                hashCode = (hashCode * 59) + EndProductionDate.GetHashCode();
                // Doubles contribute double.GetHashCode. A field left at its default 0.0 adds 0,
                // so only the multiply by 59 changes the running value, as in the trace above.
                hashCode = (hashCode * 59) + RTM1.GetHashCode();
                hashCode = (hashCode * 59) + RTM2.GetHashCode();
                hashCode = (hashCode * 59) + RTM3.GetHashCode();
                hashCode = (hashCode * 59) + RTM4.GetHashCode();
                hashCode = (hashCode * 59) + RTM5.GetHashCode();
                hashCode = (hashCode * 59) + RTM6.GetHashCode();
                hashCode = (hashCode * 59) + RTM7.GetHashCode();
                hashCode = (hashCode * 59) + RTM8.GetHashCode();
                hashCode = (hashCode * 59) + RTM9.GetHashCode();
                hashCode = (hashCode * 59) + RTM10.GetHashCode();
                hashCode = (hashCode * 59) + RTM11.GetHashCode();
                hashCode = (hashCode * 59) + RTM12.GetHashCode();
                hashCode = (hashCode * 59) + RTM13.GetHashCode();
                hashCode = (hashCode * 59) + RTM14.GetHashCode();
                hashCode = (hashCode * 59) + RTM15.GetHashCode();
                hashCode = (hashCode * 59) + RTM16.GetHashCode();
                hashCode = (hashCode * 59) + RTM17.GetHashCode();
                hashCode = (hashCode * 59) + RTM18.GetHashCode();
                hashCode = (hashCode * 59) + RTM19.GetHashCode();
                hashCode = (hashCode * 59) + RTM20.GetHashCode();
                hashCode = (hashCode * 59) + RTM21.GetHashCode();
                hashCode = (hashCode * 59) + RTM22.GetHashCode();
                hashCode = (hashCode * 59) + RTM23.GetHashCode();
                hashCode = (hashCode * 59) + RTM24.GetHashCode();
                hashCode = (hashCode * 59) + RTM25.GetHashCode();
                hashCode = (hashCode * 59) + RTM26.GetHashCode();
                hashCode = (hashCode * 59) + RTM27.GetHashCode();
                hashCode = (hashCode * 59) + RTM28.GetHashCode();
                hashCode = (hashCode * 59) + RTM29.GetHashCode();
                hashCode = (hashCode * 59) + RTM30.GetHashCode();
                hashCode = (hashCode * 59) + RTM31.GetHashCode();
                hashCode = (hashCode * 59) + RTM32.GetHashCode();
                hashCode = (hashCode * 59) + RTM33.GetHashCode();
                hashCode = (hashCode * 59) + RTM34.GetHashCode();
                hashCode = (hashCode * 59) + RTM35.GetHashCode();
                hashCode = (hashCode * 59) + RTM36.GetHashCode();
                hashCode = (hashCode * 59) + RTM37.GetHashCode();
                hashCode = (hashCode * 59) + RTM38.GetHashCode();
                hashCode = (hashCode * 59) + RTM39.GetHashCode();
                hashCode = (hashCode * 59) + RTM40.GetHashCode();
                hashCode = (hashCode * 59) + RTM41.GetHashCode();
                hashCode = (hashCode * 59) + RTM42.GetHashCode();
                hashCode = (hashCode * 59) + RTM43.GetHashCode();
                hashCode = (hashCode * 59) + RTM44.GetHashCode();
                hashCode = (hashCode * 59) + RTM45.GetHashCode();
                hashCode = (hashCode * 59) + RTM46.GetHashCode();
                hashCode = (hashCode * 59) + RTM47.GetHashCode();
                hashCode = (hashCode * 59) + RTM48.GetHashCode();
                hashCode = (hashCode * 59) + RTM49.GetHashCode();
                hashCode = (hashCode * 59) + RTM50.GetHashCode();
                hashCode = (hashCode * 59) + RTM51.GetHashCode();
                hashCode = (hashCode * 59) + RTM52.GetHashCode();
                hashCode = (hashCode * 59) + RTM53.GetHashCode();
                hashCode = (hashCode * 59) + RTM54.GetHashCode();
                hashCode = (hashCode * 59) + RTM55.GetHashCode();
                hashCode = (hashCode * 59) + RTM56.GetHashCode();
                hashCode = (hashCode * 59) + RTM57.GetHashCode();
                hashCode = (hashCode * 59) + RTM58.GetHashCode();
                hashCode = (hashCode * 59) + RTM59.GetHashCode();
                hashCode = (hashCode * 59) + RTM60.GetHashCode();
                hashCode = (hashCode * 59) + RTM61.GetHashCode();
                hashCode = (hashCode * 59) + RTM62.GetHashCode();
                hashCode = (hashCode * 59) + RTM63.GetHashCode();
                // RTM64 closes the fixed run of sixty-six numeric steps that every record takes,
                // two timestamps plus sixty-four RTM values, before the optional string steps
                // begin.
                hashCode = (hashCode * 59) + RTM64.GetHashCode();
                // A null string adds no step at all, not a multiply by 59, so the number of steps
                // shrinks. Equal records always take the same steps and get the same hash. Unequal
                // records can still hash alike, for example ProgramName "A" with MaterialType null
                // against ProgramName null with MaterialType "A". Hash tables accept that as an
                // ordinary collision.
                if (ProgramName != null)
                    hashCode = (hashCode * 59) + ProgramName.GetHashCode();
                if (MaterialType != null)
                    hashCode = (hashCode * 59) + MaterialType.GetHashCode();
                if (ProfileType != null)
                    hashCode = (hashCode * 59) + ProfileType.GetHashCode();
                if (MaterialCode != null)
                    hashCode = (hashCode * 59) + MaterialCode.GetHashCode();
                if (Part != null)
                    hashCode = (hashCode * 59) + Part.GetHashCode();
                if (Assembly != null)
                    hashCode = (hashCode * 59) + Assembly.GetHashCode();
                if (Drawing != null)
                    hashCode = (hashCode * 59) + Drawing.GetHashCode();
                if (Project != null)
                    hashCode = (hashCode * 59) + Project.GetHashCode();
                // Contract is the last of the first nine nullable strings. After it, the number of
                // steps taken so far ranges from 66 to 75, depending on how many of those strings
                // are set.
                if (Contract != null)
                    hashCode = (hashCode * 59) + Contract.GetHashCode();
                // The numeric block after the strings has no null checks, because double and
                // decimal values cannot be null. Each field adds one step even when its value is
                // 0.
                hashCode = (hashCode * 59) + Thickness.GetHashCode();
                
                hashCode = (hashCode * 59) + Width.GetHashCode();

                hashCode = (hashCode * 59) + Length.GetHashCode();

                hashCode = (hashCode * 59) + Surface.GetHashCode();
              
                hashCode = (hashCode * 59) + Weight.GetHashCode();
              
                hashCode = (hashCode * 59) + Remnant.GetHashCode();
              
                hashCode = (hashCode * 59) + CuttingPlaLength.GetHashCode();

                hashCode = (hashCode * 59) + CuttingOxyLength.GetHashCode();
              
                hashCode = (hashCode * 59) + ScribingLength.GetHashCode();

                hashCode = (hashCode * 59) + MillingLength.GetHashCode();
                
                // Counters are hashed through decimal.GetHashCode, in the same order Equals
                // compares them. Keeping these two lists aligned field for field keeps equal
                // records in the same hash bucket.
                hashCode = (hashCode * 59) + DrillHolesCounter.GetHashCode();

                hashCode = (hashCode * 59) + DrillPointsCounter.GetHashCode();

                hashCode = (hashCode * 59) + DrillTapsCounter.GetHashCode();
              
                hashCode = (hashCode * 59) + DrillDeburrsCounter.GetHashCode();
                
                hashCode = (hashCode * 59) + DrillBoresCounter.GetHashCode();
               
                hashCode = (hashCode * 59) + DrillFlaresCounter.GetHashCode();
               
                hashCode = (hashCode * 59) + DrillDHoleCounter.GetHashCode();
               
                hashCode = (hashCode * 59) + DrillFHoleCounter.GetHashCode();
               
                hashCode = (hashCode * 59) + PunchingsCounter.GetHashCode();
               
                hashCode = (hashCode * 59) + MarkingsCounter.GetHashCode();

                // PieceQuantity ends the numeric block. From the seed to here, a record takes
                // between 87 and 96 steps, and the six optional strings that follow can add up to
                // six more.
                hashCode = (hashCode * 59) + PieceQuantity.GetHashCode();
              
                // This last group of strings is again skipped when null. Operator closes the
                // sequence, matching the final term in Equals.
                if (Supplier != null)
                    hashCode = (hashCode * 59) + Supplier.GetHashCode();
                if (InitialQuantity != null)
                    hashCode = (hashCode * 59) + InitialQuantity.GetHashCode();
                if (ProgramType != null)
                    hashCode = (hashCode * 59) + ProgramType.GetHashCode();
                if (HeatNumber != null)
                    hashCode = (hashCode * 59) + HeatNumber.GetHashCode();
                if (CNC != null)
                    hashCode = (hashCode * 59) + CNC.GetHashCode();
                if (Operator != null)
                    hashCode = (hashCode * 59) + Operator.GetHashCode();
                // The wrapped int is returned unchanged and can be negative. Every input is a
                // settable property, so changing any field after the record is used as a
                // dictionary key or stored in a HashSet changes this value, and the collection
                // will no longer find the entry.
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
            // yield break ends the iterator at once, so enumerating the result gives an empty
            // sequence. Callers of IValidatableObject.Validate therefore get no errors from this
            // record, and no property is checked against any rule here.
            yield break;
        }
    }
}
