/*
 * Defines the data contracts that WCF's DataContractSerializer sends for reference lists:
 * projects, storages, translations, rounding modes, measurement units and languages. Round and
 * Unit build their content in their constructors. Each turns an enum value from
 * ValvoNia.Base.Enums into a fixed human-readable label, a translation key and the enum's integer
 * value. Rounds, Units and Languages wrap lists of these items so each list is serialized under
 * one named member. The other members are plain get/set wrappers over private fields, with no
 * validation.
 */
using ValvoNia.Base.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Jalvavel.Rest.FeedbackMobile.Model
{
    /// <summary>
    /// Serialized under the contract name Fabjob in the FeedbackMobile namespace, while its
    /// Description reads Project; an unset FabjobName goes out as null and an unset FabjobId as
    /// zero.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Fabjob")]
    [Description("Project")]
    public class Fabjob
    {
        private int _fabjobId;
        private string _fabjobName;



        /// <summary>
        /// Rest protocol FabjobId serviceItem property
        /// </summary>        
        [DataMember]
        public int FabjobId
        {
            get { return _fabjobId; }
            set { _fabjobId = value; }
        }

        /// <summary>
        /// Rest protocol FabjobName serviceItem property
        /// </summary>        
        [DataMember]
        public string FabjobName
        {
            get { return _fabjobName; }
            set { _fabjobName = value; }
        }

    }


    /// <summary>
    /// Rest protocol Storage serviceItem
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Storage))]
    [Description(nameof(Storage))]
    [System.Diagnostics.DebuggerDisplay("StorageId={this.StorageId}, StorageName={this.StorageName}, CompanyId={this.CompanyId}")]
    public class Storage
    {
        private int _storageId;
        private string _storageName;
        /// <summary>
        /// No unit or range is enforced, so the double is stored and serialized exactly as
        /// assigned.
        /// </summary>
        private double _storageMaxLength;
        private int _companyId;


        /// <summary>
        /// Rest protocol Id serviceItem property
        /// </summary>        
        [DataMember]
        public int StorageId
        {
            get { return _storageId; }
            set { _storageId = value; }
        }

        /// <summary>
        /// Rest protocol StorageName serviceItem property
        /// </summary>        
        [DataMember]
        public string StorageName
        {
            get { return _storageName; }
            set { _storageName = value; }
        }

        /// <summary>
        /// Rest protocol StorageMaxLength serviceItem property
        /// </summary>        
        [DataMember]
        public double StorageMaxLength
        {
            get { return _storageMaxLength; }
            set { _storageMaxLength = value; }
        }

        /// <summary>
        /// Rest protocol CompanyId serviceItem property.
        /// </summary>        
        [DataMember]
        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

    }

    /// <summary>
    /// Holds a culture name, a language number and a key-to-text dictionary; only Entries is set by
    /// the constructor, so Culture stays null and LangageNumber zero until assigned.
    /// </summary>
    public class Trad
    {
        private string _Culture;
        private int _LangageNumber;
        private Dictionary<string, string> _Entries;

        [DataMember]
        public string Culture
        {
            get { return _Culture; }
            set { _Culture = value; }
        }

        [DataMember]
        public int LangageNumber
        {
            get { return _LangageNumber; }
            set { _LangageNumber = value; }
        }

        [DataMember]
        public Dictionary<string, string> Entries
        {
            get { return _Entries; }
            set { _Entries = value; }
        }

        public Trad(Dictionary<string, string> entries)
        {
            // The caller's dictionary reference is stored as is, so later changes the caller makes
            // to that dictionary show through Entries, and a null argument leaves Entries null.
            Entries = entries;
        }
    }

    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Round))]
    [Description(nameof(Round))]
    public class Round
    {

        private string _label;
        private int _value;
        private string _hrLabel;
        private string _trad;

        /// <summary>
        /// Maps one ImperialRound value to a fixed HrLabel and TranslationKey, which are the same
        /// string in every case; Float maps to "FracturedRound", not to a name built from "Float".
        /// For example ImperialRound.Eight gives HrLabel and TranslationKey "EightRound", Label
        /// "Eight" and Value equal to the enum's underlying integer. A value not listed in the
        /// switch leaves HrLabel and TranslationKey null but still sets Label and Value.
        /// </summary>
        public Round(ImperialRound unitRound)
        {
            switch (unitRound)
            {
                case ImperialRound.Float:
                    HrLabel = "FracturedRound";
                    TranslationKey = "FracturedRound";
                    break;
                case ImperialRound.Eight:
                    HrLabel = "EightRound";
                    TranslationKey = "EightRound";
                    break;
                case ImperialRound.Sixteen:
                    HrLabel = "SixteenRound";
                    TranslationKey = "SixteenRound";
                    break;
                case ImperialRound.Thirtytwo:
                    HrLabel = "ThirtyTwoRound";
                    TranslationKey = "ThirtyTwoRound";
                    break;
                case ImperialRound.SixtyFour:
                    HrLabel = "SixtyFourRound";
                    TranslationKey = "SixtyFourRound";
                    break;
            }
            // Label is the enum member name from ToString, so renaming an ImperialRound member
            // changes what clients receive; a numeric value with no named member yields its digits
            // instead.
            Label = unitRound.ToString();
            Value = (int)unitRound;
        }

        [DataMember]
        [Description("Label")]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        [DataMember]
        [Description("Value")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
        [DataMember]
        [Description("HrLabel")]
        public string HrLabel
        {
            get { return _hrLabel; }
            set { _hrLabel = value; }
        }
        [DataMember]
        [Description("Key to get trad from dictionnary")]
        public string TranslationKey
        {
            get { return _trad; }
            set { _trad = value; }
        }
    }

    /// <summary>
    /// Wraps a list of Unit so it serializes as one member named Units; the DataMember sits on the
    /// public field itself because there is no property.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Units))]
    [Description(nameof(Units))]
    public class Units
    {
        [Description(nameof(Units))]
        [field: DataMember(Name = nameof(Units))]
        public List<Unit> units = new List<Unit>();

        public Units(List<Unit> units)
        {
            // Replaces the empty list from the field initializer with the caller's list reference,
            // so passing null leaves the field null.
            this.units = units;
        }
    }

    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Unit))]
    [Description(nameof(Unit))]
    public class Unit
    {
        private string _label;
        private int _value;
        private string _hrLabel;
        private string _trad;

        /// <summary>
        /// Example: Unite.Inch gives HrLabel "Inch", TranslationKey and Label "ConversionInch", and
        /// Value (int)Unite.Inch; any Unite value other than Metric or Inch leaves HrLabel,
        /// TranslationKey and Label null.
        /// </summary>
        public Unit(Unite unit)
        {
            switch (unit)
            {
                case Unite.Metric:
                    HrLabel = "Mm";
                    TranslationKey = "ConversionMillimeter";
                    break;
                case Unite.Inch:
                    HrLabel = "Inch";
                    TranslationKey = "ConversionInch";
                    break;
            }
            // Label copies TranslationKey, not the enum name as Round does, so this assignment
            // must stay after the switch that sets the key.
            Label = TranslationKey;
            Value = (int)unit;
        }

        [DataMember]
        [Description("Label")]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        [DataMember]
        [Description("Value")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
        [DataMember]
        [Description("Human readable value")]
        public string HrLabel
        {
            get { return _hrLabel; }
            set { _hrLabel = value; }
        }
        [DataMember]
        [Description("Key to get trad from dictionnary")]
        public string TranslationKey
        {
            get { return _trad; }
            set { _trad = value; }
        }
    }

    /// <summary>
    /// The contract name is Langage, not the class name, so clients see Langage on the wire; no
    /// constructor fills it, so callers set all four members themselves.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = "Langage")]
    [Description("Language")]
    public class Language
    {
        private string _label;
        private int _value;
        private string _culture;
        private string _hrLabel;

        [DataMember]
        [Description("Label of the language")]
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        [DataMember]
        [Description("Value of the enum")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [DataMember]
        [Description("Culture")]
        public string Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }
        [DataMember]
        [Description("Human readable value")]
        public string HrLabel
        {
            get { return _hrLabel; }
            set { _hrLabel = value; }
        }
    }

    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Rounds))]
    [Description(nameof(Rounds))]
    public class Rounds
    {
        /// <summary>
        /// When DataContractSerializer deserializes a data contract type it runs neither
        /// constructors nor field initializers, so a payload without the Rounds member leaves this
        /// list null, not empty.
        /// </summary>
        private List<Round> rounds = new List<Round>();

        /// <summary>
        /// Stores the caller's list reference through RoundsList, which replaces the initializer's
        /// empty list, including with null.
        /// </summary>
        public Rounds(List<Round> rounds)
        {
            RoundsList = rounds;
        }

        /// <summary>
        /// The member name on the wire is Rounds, not RoundsList, so clients must read the Rounds
        /// element.
        /// </summary>
        [Description(nameof(Rounds))]
        [DataMember(Name = nameof(Rounds))]
        public List<Round> RoundsList {
            get { return rounds; }
            set { rounds = value; }
        }
    }

    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Languages))]
    [Description(nameof(Languages))]
    public class Languages
    {
        /// <summary>
        /// Same pattern as Rounds: the empty default is replaced by the constructor argument, and
        /// on deserialization only the payload decides the value.
        /// </summary>
        private List<Language> languages = new List<Language>();

        public Languages(List<Language> languages)
        {
            LanguagesList = languages;
        }

        /// <summary>
        /// Serialized under the member name Languages instead of the property name LanguagesList.
        /// </summary>
        [Description(nameof(Languages))]
        [DataMember(Name = nameof(Languages))]
        public List<Language> LanguagesList
        {
            get { return languages; }
            set { languages = value; }
        }
    }
}
