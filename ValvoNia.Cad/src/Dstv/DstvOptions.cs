/*
 * Holds the settings for DSTV import and export: import toggles, links from profile prefixes to
 * categories, hole mapping rules and the four header comment choices. Each DstvOptions setter
 * stores a new value and raises PropertyChanged only when the value differs, so bound views get no
 * redundant events. PrefixCategoryLink stores its category as one character for XML. Each
 * DrillingMappingRule reports through IDataErrorInfo.Error whether its source-to-target mapping is
 * complete and unique, which needs the owning rule list given first through SetList. The int-typed
 * comment properties are left out of XML and convert to and from the enum.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Dstv.Export;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using DstvHoleConstant = ValvoNia.Cad.Dstv.Import.DstvConstant.HOLE;

namespace ValvoNia.Cad.Dstv
{
    /// <summary>
    /// Fields without initializers start false or null, so which lists exist depends on the
    /// constructor that built the object.
    /// </summary>
    [Serializable]
    public class DstvOptions : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers pass the public property name as a literal string, so renaming a property means
        /// changing the matching string too, or bound views stop refreshing.
        /// </summary>
        private void OnPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion INotifyPropertyChanged

        #region Prefix Apprentissage

        private SortableBindingList<PrefixCategoryLink> prefixCategoryLinkList;
        public SortableBindingList<PrefixCategoryLink> PrefixCategoryLinkList
        {
            get { return prefixCategoryLinkList; }
            set
            {
                // The list is compared by reference, so assigning the same instance again raises
                // nothing, and items added or removed inside the list are not reported by this
                // setter.
                if (prefixCategoryLinkList != value)
                {
                    prefixCategoryLinkList = value;
                    OnPropertyChanged("PrefixCategoryLinkList");
                }
            }
        }

        #endregion

        #region DSTV Import

        /// <summary>
        /// Scribing is the only import toggle that starts true; ScribingKo,
        /// TopFlangeClockwiseRadius, DeletePointing, DeleteMarking and IgnoreChamfers start false.
        /// </summary>
        private bool scribing = true;

        /// <summary>
        /// Determines if the file trems must be scribed or not when using DSTV import
        /// </summary>
        public bool Scribing
        {
            get { return scribing; }
            set
            {
                if (scribing != value)
                {
                    scribing = value;
                    OnPropertyChanged("Scribing");
                }
            }
        }

        /// <summary>
        /// A flag separate from Scribing that has the same summary; the parameterized constructor
        /// sets both from one argument, while the parameterless one leaves this one false.
        /// </summary>
        private bool scribingKo;

        /// <summary>
        /// Determines if the file trems must be scribed or not when using DSTV import
        /// </summary>
        public bool ScribingKo
        {
            get { return scribingKo; }
            set
            {
                if (scribingKo != value)
                {
                    scribingKo = value;
                    OnPropertyChanged("ScribingKo");
                }
            }
        }

        /// <summary>
        /// False after the parameterless constructor but true by default in the parameterized one,
        /// so its starting value depends on which constructor was used.
        /// </summary>
        private bool topFlangeClockwiseRadius;
        public bool TopFlangeClockwiseRadius
        {
            get { return topFlangeClockwiseRadius; }
            set
            {
                if (topFlangeClockwiseRadius != value)
                {
                    topFlangeClockwiseRadius = value;
                    OnPropertyChanged("TopFlangeClockwiseRadius");
                }
            }
        }

        private bool deletePointing;
        /// <summary>
        /// Determines if the drawing for pointing must be deleted
        /// </summary>
        public bool DeletePointing
        {
            get { return deletePointing; }
            set
            {
                if (deletePointing != value)
                {
                    deletePointing = value;
                    OnPropertyChanged("DeletePointing");
                }
            }
        }

        private bool deleteMarking;
        /// <summary>
        /// Determines if the drawing for marking must be deleted
        /// </summary>
        public bool DeleteMarking
        {
            get { return deleteMarking; }
            set
            {
                if (deleteMarking != value)
                {
                    deleteMarking = value;
                    OnPropertyChanged("DeleteMarking");
                }
            }
        }

        private bool ignoreChamfers;
        /// <summary>
        /// Determines if the chamfers must be ignored and the profile ends should be cut perpendicularly.
        /// </summary>
        public bool IgnoreChamfers
        {
            get { return ignoreChamfers; }
            set
            {
                if (ignoreChamfers != value)
                {
                    ignoreChamfers = value;
                    OnPropertyChanged("IgnoreChamfers");
                }
            }
        }

        #endregion DSTV Import

        #region DSTV - Drillings Mapping

        /// <summary>
        /// For its duplicate check, each rule must be handed, through SetList or its list
        /// constructor, the same list it sits in.
        /// </summary>
        private SortableBindingList<DrillingMappingRule> drillingMappingRules;
        public SortableBindingList<DrillingMappingRule> DrillingMappingRules
        {
            get { return drillingMappingRules; }
            set
            {
                if (drillingMappingRules != value)
                {
                    drillingMappingRules = value;
                    OnPropertyChanged("DrillingMappingRules");
                }
            }
        }

        #endregion DSTV - Drillings Mapping

        #region DSTV Export Header

        private DstvHeaderComment comment1;
        /// <summary>
        /// Dstv 1st comment definition for a new Profile
        /// </summary>
        public DstvHeaderComment Comment1
        {
            get { return comment1; }
            set
            {
                if (comment1 != value)
                {
                    comment1 = value;
                    OnPropertyChanged("Comment1");
                }
            }
        }

        /// <summary>
        /// Dstv 1st comment definition for a new Profile
        /// </summary>
        [XmlIgnore]
        public int Comment1Value
        {
            get { return (int)comment1; }
            set
            {
                if ((int)comment1 != value)
                {
                    // Enum.ToObject accepts any integer, even one with no named DstvHeaderComment
                    // member, and the assignment goes through Comment1, so the event raised is
                    // named Comment1, not Comment1Value.
                    Comment1 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }

        private DstvHeaderComment comment2;
        /// <summary>
        /// Dstv 2nd comment definition for a new Profile
        /// </summary>
        public DstvHeaderComment Comment2
        {
            get { return comment2; }
            set
            {
                if (comment2 != value)
                {
                    comment2 = value;
                    OnPropertyChanged("Comment2");
                }
            }
        }

        /// <summary>
        /// An integer view of Comment2, like Comment1Value; XML serialization skips it because
        /// Comment2 already carries the value.
        /// </summary>
        [XmlIgnore]
        public int Comment2Value
        {
            get { return (int)comment2; }
            set
            {
                if ((int)comment2 != value)
                {
                    Comment2 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }

        private DstvHeaderComment comment3;
        /// <summary>
        /// Dstv 3rd comment definition for a new Profile
        /// </summary>
        public DstvHeaderComment Comment3
        {
            get { return comment3; }
            set
            {
                if (comment3 != value)
                {
                    comment3 = value;
                    OnPropertyChanged("Comment3");
                }
            }
        }

        [XmlIgnore]
        public int Comment3Value
        {
            get { return (int)comment3; }
            set
            {
                if ((int)comment3 != value)
                {
                    Comment3 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }

        private DstvHeaderComment comment4;
        /// <summary>
        /// Dstv 4th comment definition for a new Profile
        /// </summary>
        public DstvHeaderComment Comment4
        {
            get { return comment4; }
            set
            {
                if (comment4 != value)
                {
                    comment4 = value;
                    OnPropertyChanged("Comment4");
                }
            }
        }

        [XmlIgnore]
        public int Comment4Value
        {
            get { return (int)comment4; }
            set
            {
                if ((int)comment4 != value)
                {
                    Comment4 = (DstvHeaderComment)Enum.ToObject(typeof(DstvHeaderComment), value);
                }
            }
        }

        #endregion DSTV Export Header

        #region Constructor

        /// <summary>
        /// Serves as the public parameterless constructor that XmlSerializer requires; it creates
        /// an empty mapping list but leaves PrefixCategoryLinkList null, and orders the header
        /// comments as description, then comments one to three.
        /// </summary>
        public DstvOptions()
        {
            drillingMappingRules = new SortableBindingList<DrillingMappingRule>();
            comment1 = DstvHeaderComment.Description;
            comment2 = DstvHeaderComment.Comment1;
            comment3 = DstvHeaderComment.Comment2;
            comment4 = DstvHeaderComment.Comment3;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so both list fields are still null when
        /// the ?? fallbacks run, and passing null leaves that list null. ScribingKo copies the
        /// scribing argument, and DeletePointing, DeleteMarking and IgnoreChamfers stay false.
        /// </summary>
        public DstvOptions(bool scribing, bool topFlangeClockwiseRadius = true,
            SortableBindingList<PrefixCategoryLink> prefixCategoryLinkList = null,
            SortableBindingList<DrillingMappingRule> drillingMappingRules = null,
            DstvHeaderComment cmt1 = DstvHeaderComment.Description, DstvHeaderComment cmt2 = DstvHeaderComment.Comment1,
            DstvHeaderComment cmt3 = DstvHeaderComment.Comment2, DstvHeaderComment cmt4 = DstvHeaderComment.Comment3)
        {
            this.scribing = scribing;
            this.scribingKo = scribing;
            this.topFlangeClockwiseRadius = topFlangeClockwiseRadius;
            this.prefixCategoryLinkList = prefixCategoryLinkList ?? this.prefixCategoryLinkList;
            this.drillingMappingRules = drillingMappingRules ?? this.drillingMappingRules;
            this.comment1 = cmt1;
            this.comment2 = cmt2;
            this.comment3 = cmt3;
            this.comment4 = cmt4;
        }

        // A copy of the given options (Jalvavel.Viewer (114) edits a copy of its DSTV options in its options dialog); the
        // lists are shared with the source.
        public DstvOptions(DstvOptions options)
        {
            // Fields are copied directly rather than through the setters, so no PropertyChanged is
            // raised and the copy starts with no subscribers; a null argument throws
            // NullReferenceException here.
            this.prefixCategoryLinkList = options.prefixCategoryLinkList;
            this.scribing = options.scribing;
            this.scribingKo = options.scribingKo;
            this.topFlangeClockwiseRadius = options.topFlangeClockwiseRadius;
            this.deletePointing = options.deletePointing;
            this.deleteMarking = options.deleteMarking;
            this.ignoreChamfers = options.ignoreChamfers;
            this.drillingMappingRules = options.drillingMappingRules;
            this.comment1 = options.comment1;
            this.comment2 = options.comment2;
            this.comment3 = options.comment3;
            this.comment4 = options.comment4;
        }

        #endregion Constructor
    }

    /// <summary>
    /// Maps a profile name prefix to a category; only the prefix and the category letter reach XML,
    /// since the enum property is ignored.
    /// </summary>
    [Serializable]
    public class PrefixCategoryLink
    {
        private string profilePrefix;
        public string ProfilePrefix
        {
            get { return profilePrefix; }
            set { profilePrefix = value; }
        }

        private Profile_Category profileCategory = Profile_Category.NON_REQUEST;
        [XmlIgnore]
        public Profile_Category ProfileCategory
        {
            get { return profileCategory; }
            set { profileCategory = value; }
        }

        public string ProfileCategoryLetter
        {
            // The cast to char reads the member's numeric value as a character code, so the text
            // is that single character.
            get { return ((char)profileCategory).ToString(); }
            set
            {
                try
                {
                    // Any single character is cast straight to Profile_Category, even one with no
                    // named member, while null, empty or longer strings fall back to NON_REQUEST;
                    // for example "AB" gives NON_REQUEST.
                    if (value != null && value.Length == 1)
                        profileCategory = (Profile_Category)value[0];
                    else
                        profileCategory = Profile_Category.NON_REQUEST;
                }
                catch
                {
                    profileCategory = Profile_Category.NON_REQUEST;
                }
            }
        }

        public PrefixCategoryLink()
        { }
        public PrefixCategoryLink(string profilePrefix, Profile_Category profileCategory)
        {
            this.profilePrefix = profilePrefix;
            this.profileCategory = profileCategory;
        }

    }

    /// <summary>
    /// Maps one drilling description, Source, to another, Target. Validation for grids comes
    /// through IDataErrorInfo, where every column reports no error and the row-level Error does all
    /// the checking.
    /// </summary>
    [Serializable]
    public class DrillingMappingRule : INotifyPropertyChanged, IDataErrorInfo
    {
        #region Properties

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string info)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(info));
        }

        #endregion

        #region Source

        private ValvoNia.Cad.Cam.ToolingValue.DrillingValue source;

        public ValvoNia.Cad.Cam.ToolingValue.DrillingValue Source
        {
            get { return source; }
            set
            {
                if (source != value)
                {
                    source = value;
                    OnPropertyChanged("Source");
                }
            }
        }

        #endregion Source

        #region Target

        private ValvoNia.Cad.Cam.ToolingValue.DrillingValue target;
        public ValvoNia.Cad.Cam.ToolingValue.DrillingValue Target
        {
            get { return target; }
            set
            {
                if (target != value)
                {
                    target = value;
                    OnPropertyChanged("Target");
                }
            }
        }

        #endregion Target

        #endregion Properties

        #region Constructor

        public DrillingMappingRule()
        {
            // Both sides start with hole type NULL and every size zero, so a new rule reports
            // ERRORMapImport from Error until both hole types are set.
            source = new ValvoNia.Cad.Cam.ToolingValue.DrillingValue(
                true,
                Base.Param.Unite,
                Cam.Blocs.CamHoleType.NULL,
                diameter: 0,
                entraxeX: 0,
                entraxeY: 0,
                deep: 0,
                opDiameter: 0,
                opDeep: 0);

            target = new ValvoNia.Cad.Cam.ToolingValue.DrillingValue(
                true,
                Base.Param.Unite,
                Cam.Blocs.CamHoleType.NULL,
                diameter: 0,
                entraxeX: 0,
                entraxeY: 0,
                deep: 0,
                opDiameter: 0,
                opDeep: 0);
        }

        /// <summary>
        /// Builds the blank rule and binds it to the list used for duplicate detection.
        /// </summary>
        public DrillingMappingRule(SortableBindingList<DrillingMappingRule> rules) : this()
        {
            SetList(rules);
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so the given values are stored as
        /// passed, null included, and no list is attached until SetList is called.
        /// </summary>
        public DrillingMappingRule(ValvoNia.Cad.Cam.ToolingValue.DrillingValue source, ValvoNia.Cad.Cam.ToolingValue.DrillingValue target)
        {
            this.source = source;
            this.target = target;
        }

        #endregion Constructor

        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Only the first non-null list is kept; later calls with another list, or with null,
        /// change nothing, so a rule moved to another list still checks against the first one.
        /// </summary>
        public void SetList(SortableBindingList<DrillingMappingRule> rules)
        {
            if (rules != null)
                if (this.rules == null)
                    this.rules = rules;
        }

        /// <summary>
        /// Column-level validation: every column name gets an empty string, leaving all checks to
        /// Error.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The list this rule belongs to; while it is null, Error skips the duplicate check and
        /// judges the rule on its own.
        /// </summary>
        private SortableBindingList<DrillingMappingRule> rules;
        public string Error
        {
            get
            {
                bool dupl = false;

                // Control reaches the final error return when either side is null, either hole
                // type is NULL, or Source and Target are equal by DrillingValue's == and !=
                // operators.
                if ((source != null) && (target != null))
                {
                    if (source.DrillingType != Cam.Blocs.CamHoleType.NULL && target.DrillingType != Cam.Blocs.CamHoleType.NULL && source != target)
                    {
                        if (rules != null)
                            if (rules.Count > 0)
                            {
                                // IndexOf gives -1 when this rule is not in the list, and then the
                                // loop below runs zero times.
                                int actual = rules.IndexOf(this); // Which one is being parsed

                                // Only earlier rules are checked, so the first rule with a given
                                // Source is valid and later ones are flagged. Example: for rules
                                // [A, B, C] where C.Source equals A.Source, evaluating C gives
                                // actual 2; at i = 0 the sources match and dupl stays true, so C
                                // returns the error while A does not.
                                for (int i = 0; i < actual; ++i)
                                {
                                    dupl = true;
                                    if (rules[i].Source == Source)
                                        break;
                                    
                                    dupl = false;
                                }

                                if (dupl) return DstvHoleConstant.ERRORMapImport;
                            }

                        // An empty string tells the binding grid the rule is valid.
                        return string.Empty;
                    }
                }

                return DstvHoleConstant.ERRORMapImport;
            }
        }
    }
}
