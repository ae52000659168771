/*
 * Holds the serializable settings for automatic part marking and builds the marking text from
 * them. NameOrder and NameOrder2 list mark fields in output order, and NameMaxSize and NameAsParam
 * add a per-field length limit and a "write the parameter name" flag. ToTextMarking renders a list
 * in one of two modes: with no values it builds a Preview from label texts passed through
 * StringFunctions.ToHtmlString, and with values it joins the real values. Changes to the four
 * lists and to Separator, Multiline and FreeText raise a "Preview" notification so bound views
 * refresh. Validate prunes the secondary lists to the fields in NameOrder, and GetMarkText renders
 * both orders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Cam.Blocs;
using Core = ValvoNia;





namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    /// <summary>
    /// The int *Bindable wrappers and Preview carry XmlIgnore, so XML serialization writes only the
    /// enum-typed and plain properties and the wrappers exist only for binding.
    /// </summary>
    [Serializable]
    public class AutoMarkTypeOptions : INotifyPropertyChanged
    {
        #region Propriétés bindables

        [System.Xml.Serialization.XmlIgnore]
        [Bindable(true)]
        public int MarkProcessBindable
        {
            get
            { return (int)this.MarkProcess; }
            // Enum.TryParse accepts a numeric string, so an int such as 7 becomes (MarkProcess)7
            // whether or not a member has that value; the result then goes through the MarkProcess
            // setter so change notification still fires.
            set
            {
                MarkProcess newEnumValue;
                if (!Enum.TryParse(value.ToString(), out newEnumValue))
                    throw new InvalidCastException();
                MarkProcess = newEnumValue;
            }
        }
        #endregion

        [System.Xml.Serialization.XmlIgnore]
        [Bindable(true)]
        public string Preview
        {
            // Computed on each read from NameOrder only, in preview mode (values null), so field
            // labels stand in for real data; an empty NameOrder gives an empty string without
            // calling ToTextMarking.
            get
            {
                if (this.nameOrder.Count > 0)
                    return ToTextMarking(nameOrder, null);
                else
                    return string.Empty;

            }
        }

        /// <summary>
        /// This initializer's list never gets the ListChanged handler; the constructor replaces it
        /// through the NameOrder setter, which is what subscribes it.
        /// </summary>
        private BindingList<MarkNameType> nameOrder = new BindingList<MarkNameType>();
        [Bindable(true)]
        public BindingList<MarkNameType> NameOrder
        {
            get { return nameOrder; }
            set
            {
                // Reference comparison: assigning the same list again does nothing, which keeps
                // the handler from being attached twice.
                if (this.nameOrder != value)
                {
                    if (nameOrder != null)
                    {
                        // Detaching from the old list stops it from raising Preview on this object
                        // after it has been replaced; removing a handler that was never attached
                        // is harmless.
                        nameOrder.ListChanged -= nameOrder_ListChanged;
                    }
                    nameOrder = value;
                    if (nameOrder != null)
                    {
                        nameOrder.ListChanged += nameOrder_ListChanged;
                    }
                    this.OnPropertyChanged("NameOrder");
                }
            }
        }

        /// <summary>
        /// Second field order, rendered by GetMarkText next to NameOrder; Validate keeps it a
        /// subset of NameOrder. Preview does not render it, yet its changes still raise Preview.
        /// </summary>
        private BindingList<MarkNameType> nameOrder2 = new BindingList<MarkNameType>();
        [Bindable(true)]
        public BindingList<MarkNameType> NameOrder2
        {
            get { return nameOrder2; }
            set
            {
                if (this.nameOrder2 != value)
                {
                    if (nameOrder2 != null)
                    {
                        nameOrder2.ListChanged -= nameOrder2_ListChanged;
                    }
                    nameOrder2 = value;
                    if (nameOrder2 != null)
                    {
                        nameOrder2.ListChanged += nameOrder2_ListChanged;
                    }
                    this.OnPropertyChanged("NameOrder2");
                }
            }
        }

        /// <summary>
        /// Per-field length limit read by GetMaxSizeByName: a positive value keeps leading
        /// characters, a negative one keeps trailing characters, and zero or no entry means no
        /// limit.
        /// </summary>
        private BindingList<Core.Base.Collections.SerializableKeyValuePair<MarkNameType, int>> nameMaxSize = new BindingList<SerializableKeyValuePair<MarkNameType, int>>();
        [Bindable(true)]
        public BindingList<SerializableKeyValuePair<MarkNameType, int>> NameMaxSize
        {
            get { return nameMaxSize; }
            set
            {
                if (this.nameMaxSize != value)
                {
                    if (nameMaxSize != null)
                    {
                        nameMaxSize.ListChanged -= nameMaxSize_ListChanged;
                    }
                    nameMaxSize = value;
                    if (nameMaxSize != null)
                    {
                        nameMaxSize.ListChanged += nameMaxSize_ListChanged;
                    }
                    this.OnPropertyChanged("NameMaxSize");
                }
            }
        }

        /// <summary>
        /// Per-field flag read by ParameterAsParameter: true makes ToTextMarking output the field's
        /// MarkNameInfo.ParameterValue instead of its value.
        /// </summary>
        private BindingList<SerializableKeyValuePair<MarkNameType, bool>> nameAsParam = new BindingList<SerializableKeyValuePair<MarkNameType, bool>>();
        [Bindable(true)]
        public BindingList<SerializableKeyValuePair<MarkNameType, bool>> NameAsParam
        {
            get { return nameAsParam; }
            set
            {
                if (this.nameAsParam != value)
                {
                    if (nameAsParam != null)
                    {
                        nameAsParam.ListChanged -= nameAsParam_ListChanged;
                    }
                    nameAsParam = value;
                    if (nameAsParam != null)
                    {
                        nameAsParam.ListChanged += nameAsParam_ListChanged;
                    }
                    this.OnPropertyChanged("NameAsParam");
                }
            }
        }

        #region évèvenements
        /// <summary>
        /// Each of the four list handlers only raises Preview, so any add, remove or item change in
        /// a list refreshes the preview binding.
        /// </summary>
        private void nameOrder_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnPropertyChanged("Preview");
        }

        private void nameOrder2_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnPropertyChanged("Preview");
        }

        private void nameMaxSize_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnPropertyChanged("Preview");
        }

        private void nameAsParam_ListChanged(object sender, ListChangedEventArgs e)
        {
            this.OnPropertyChanged("Preview");
        }

        #endregion

        #region Methodes 

        /// <summary>
        /// Linear scan that returns the value of the first pair whose key matches, so with
        /// duplicate keys only the earliest counts; no match returns 0, meaning no truncation.
        /// </summary>
        private int GetMaxSizeByName(MarkNameType markNameType)
        {
            int maxsize = 0;

            foreach (SerializableKeyValuePair<MarkNameType, int> pair in nameMaxSize)
            {
                if (pair.Key == markNameType)
                {
                    maxsize = pair.Value;
                    break;
                }
            }

            return maxsize;
        }

        /// <summary>
        /// Same first-match scan as GetMaxSizeByName; a field with no entry is treated as false and
        /// its value is used.
        /// </summary>
        private bool ParameterAsParameter(MarkNameType markNameType)
        {
            bool asparameter = false;
            foreach (SerializableKeyValuePair<MarkNameType, bool> pair in nameAsParam)
            {
                if (pair.Key == markNameType)
                {
                    asparameter = pair.Value;
                    break;
                }
            }

            return asparameter;
        }

        /// <summary>
        /// Convert l'objet en string
        /// </summary>
        /// <returns></returns>
        private string ToTextMarking(BindingList<MarkNameType> nameOrderList, AutoMarkValues values = null)
        {
            // Builds one marking string from nameOrderList; values null selects preview mode
            // (labels, HTML conversion) and non-null selects real output.
            if (nameOrderList == null)
                throw new ArgumentNullException("nameOrderList");
            // Real output requires both Project and Part to be present and non-blank; the second
            // exception carries the name "partname". Preview mode skips both checks.
            if (values != null && (!values.ContainsKey(MarkNameType.Project) || string.IsNullOrWhiteSpace(values[MarkNameType.Project])))
                throw new ArgumentNullException("Project");
            if (values != null && (!values.ContainsKey(MarkNameType.Part) || string.IsNullOrWhiteSpace(values[MarkNameType.Part])))
                throw new ArgumentNullException("partname");

            string ret = string.Empty;

            // Each field resolves to a string val by one of three routes (parameter name, free
            // text, value or label); a blank val is dropped together with its separator.
            foreach (MarkNameType markinfotype in nameOrderList)
            {
                String val = null;
                // Parameter route: the name from GetParameterName is used as is, without the
                // trimming and NameMaxSize truncation applied in the else branch.
                if (this.ParameterAsParameter(markinfotype))
                {
                    bool needvalue = true;
                    // PartGUID writes its parameter name only in preview mode or when values maps
                    // PartGUID to exactly String.Empty; with a non-empty GUID or no PartGUID key,
                    // val stays null and the field is skipped.
                    if (markinfotype == MarkNameType.PartGUID)
                    {
                        needvalue = false;
                        if (values == null || (values.ContainsKey(markinfotype) && (values[markinfotype] == String.Empty)))
                            needvalue = true;
                    }

                    if (needvalue)
                        val = GetParameterName(markinfotype);
                }
                else
                {
                    // FreeText always uses the freeText field in both modes and ignores any
                    // FreeText entry in values.
                    if (markinfotype == MarkNameType.FreeText)
                        val = freeText;
                    else
                    {
                        // Real output: a field with no key in values leaves val null and is
                        // skipped, so it does not throw.
                        if (values != null)
                        {
                            if (values.ContainsKey(markinfotype))
                                val = values[markinfotype];
                        }
                        else
                        {
                            //En dernier recours, on utilise le premier tag
                            string name = Enum.GetName(typeof(MarkNameType), markinfotype);
                            // Preview label comes from the first MarkNameInfo attribute on the
                            // enum member's field; Enum.GetName returns null for a value with no
                            // member, which skips the reflection lookup.
                            if (!string.IsNullOrEmpty(name))
                            {
                                var names = typeof(MarkNameType).GetField(name).GetCustomAttributes(typeof(MarkNameInfo), false);
                                if (names.Length > 0)
                                    val = ((MarkNameInfo)names[0]).GetText();
                            }
                            // When there is no attribute, the label falls back to the translated
                            // keyword of the enum value.
                            if (val == null)
                                val = Traduction.TradWord(Traduction.GetTradEnumKeyWord<MarkNameType>(markinfotype));
                        }
                    }
                    if (val != null)
                        val = val.Trim();

                    // Equivalent to values != null || FreeText: truncation applies to every real
                    // value, but in preview only to the free text, so labels keep their full
                    // length. Example: a limit of -4 passes 4 to GetLastSubString.
                    if (values != null || (values == null && markinfotype == MarkNameType.FreeText))
                    {
                        int numchar = this.GetMaxSizeByName(markinfotype);

                        if (numchar > 0)
                        {
                            val = StringFunctions.GetFirstSubString(val, numchar);
                        }
                        else if (numchar < 0)
                        {
                            val = StringFunctions.GetLastSubString(val, System.Math.Abs(numchar));
                        }
                    }
                }

                // Skipping blank values before adding the separator means absent fields leave no
                // doubled or leading separators.
                if (!string.IsNullOrWhiteSpace(val))
                {
                    // The separator goes only between emitted elements, never before the first.
                    if (ret != string.Empty)
                    {
                        if (!Multiline)
                        {
                            // Preview passes the separator through ToHtmlString; real output
                            // appends it raw, and concatenating with "" turns a null Separator
                            // into an empty string.
                            if (values == null)
                                ret += StringFunctions.ToHtmlString(this.Separator);
                            else
                                ret += (this.Separator + "");
                        }
                        else
                        {
                            // With Multiline, Separator is ignored: preview shows "_" plus a
                            // newline through ToHtmlString, and real output uses just
                            // Environment.NewLine.
                            if (values == null)
                                ret += StringFunctions.ToHtmlString("_" + Environment.NewLine);
                            else
                                ret += (Environment.NewLine);
                        }
                    }

                    if (values == null)
                    {
                        if (markinfotype == MarkNameType.FreeText)
                            ret += string.Format("{0}", StringFunctions.ToHtmlString(val));
                        else
                            ret += string.Format("{0}", StringFunctions.ToHtmlString(val));
                    }
                    else
                    {
                        // val is non-null here because of the IsNullOrWhiteSpace check above.
                        // Example: NameOrder [Project, Part], Project "P1", Part "A12", Separator
                        // "_" and no limits gives "P1_A12".
                        ret += (val.Trim());
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Removes from NameOrder2, NameMaxSize and NameAsParam every entry whose field is not in
        /// NameOrder, and always returns true. Each removal raises ListChanged and so Preview.
        /// </summary>
        public bool Validate()
        {
            // Walking from the end keeps removals from shifting the entries not yet visited.
            for (int i = this.nameOrder2.Count - 1; i >= 0; i--)
            {
                MarkNameType mnt = this.nameOrder2[i];
                if (!this.nameOrder.Contains(mnt))
                {
                    this.nameOrder2.Remove(mnt);
                }
            }

            for (int i = this.nameMaxSize.Count - 1; i >= 0; i--)
            {
                SerializableKeyValuePair<MarkNameType, int> pair = nameMaxSize[i];
                if (!this.nameOrder.Contains(pair.Key))
                {
                    nameMaxSize.RemoveAt(i);
                }
            }

            for (int i = this.nameAsParam.Count - 1; i >= 0; i--)
            {
                SerializableKeyValuePair<MarkNameType, bool> pair = nameAsParam[i];
                if (!this.nameOrder.Contains(pair.Key))
                {
                    nameAsParam.RemoveAt(i);
                }
            }

            return true;
        }


        /// <summary>
        /// Returns the NameOrder rendering followed by the NameOrder2 rendering, or only the second
        /// when both are equal. Example: "P1_A12" and "P1" give two strings, and an empty
        /// NameOrder2 gives [first, ""]. ToTextMarking's Project and Part checks apply to both
        /// calls.
        /// </summary>
        public string[] GetMarkText(AutoMarkValues values)
        {
            if (values == null)
                throw new ArgumentNullException();

            List<string> ret = new List<string>();
            string resp = ToTextMarking(nameOrder, values);
            string resp2 = ToTextMarking(nameOrder2, values);

            if (resp != resp2)
            {
                ret.Add(resp);
            }
            ret.Add(resp2);

            return ret.ToArray();
        }
        #endregion

        /// <summary>
        /// Obtient le type de piquage possible
        /// </summary>
        /// <returns></returns>
        public MarkToolings GetToolings()
        {
            // Lite is always set and each enabled option ORs in its flag. With the property
            // defaults (Drilling and Folding true, Scribing false) the result is Lite|Drill|Punch,
            // which equals DefaulToolings.
            MarkToolings toolings = MarkToolings.Lite;
            if (this.Drilling)
                toolings |= MarkToolings.Drill;
            if (this.Folding)
                toolings |= MarkToolings.Punch;
            if (this.Scribing)
                toolings |= MarkToolings.Etching;


            return toolings;
        }

        /// <summary>
        /// Obtient la hauteur de texte
        /// </summary>
        /// <returns>null si non valide</returns>
        public double? GetMarkingHeight()
        {
            // Returns null when CustomTextHeight is off, so callers can tell "use the default"
            // apart from an explicit height; the int TextHeight widens to double.
            if (this.CustomTextHeight)
                return this.TextHeight;
            else
                return null;
        }

        /// <summary>
        /// Obtient le nom d'un paramètre via sa définition
        /// </summary>
        /// <returns></returns>
        public static string GetParameterName(MarkNameType markNameType)
        {
            // Reads ParameterValue from the first MarkNameInfo attribute on the enum member; an
            // undefined value or a member without the attribute gives null.
            string ret = null;
            string name = Enum.GetName(typeof(MarkNameType), markNameType);
            if (!string.IsNullOrEmpty(name))
            {
                var names = typeof(MarkNameType).GetField(name).GetCustomAttributes(typeof(MarkNameInfo), false);
                if (names.Length > 0)
                    ret = ((MarkNameInfo)names[0]).ParameterValue;
            }

            return ret;
        }

        /// <summary>
        /// Obtient le type de marquage via sa définition
        /// </summary>
        /// <returns></returns>
        public static MarkNameType? GetParameterType(string parameterName)
        {
            // Reverse of GetParameterName by prefix: returns the first member, in Enum.GetValues
            // order, whose non-empty ParameterValue starts parameterName, so a suffixed name still
            // maps to its field. Example: a ParameterValue "Ref" would match "Ref_2". If two
            // values share a prefix, the earlier member wins. No match returns null.
            foreach (MarkNameType markNameType in Enum.GetValues(typeof(MarkNameType)))
            {
                string name = Enum.GetName(typeof(MarkNameType), markNameType);
                if (!string.IsNullOrEmpty(name))
                {
                    var names = typeof(MarkNameType).GetField(name).GetCustomAttributes(typeof(MarkNameInfo), false);
                    if (names.Length > 0)
                    {                     
                        foreach(var att in names)
                        {
                            if(att != null)
                            {
                                var textAtt = att as MarkNameInfo;
                                if (textAtt != null)
                                {
                                    if (!string.IsNullOrEmpty(textAtt.ParameterValue))
                                    {
                                        if (parameterName.StartsWith(textAtt.ParameterValue))
                                        {
                                            return markNameType;
                                        }
                                    }
                                }
                            }
                        }
                                             
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Maps each non-empty ParameterValue to its enum member, looking at every MarkNameInfo
        /// attribute on a member. Dictionary.Add throws if two attributes carry the same
        /// ParameterValue, so these strings must be unique.
        /// </summary>
        public static Dictionary<string, MarkNameType> GetDicParameterValue()
        {
            Dictionary<string, MarkNameType> dic = new Dictionary<string, MarkNameType>();
            foreach (MarkNameType markNameType in Enum.GetValues(typeof(MarkNameType)))
            {
                string name = Enum.GetName(typeof(MarkNameType), markNameType);
                if (!string.IsNullOrEmpty(name))
                {
                    var names = typeof(MarkNameType).GetField(name).GetCustomAttributes(typeof(MarkNameInfo), false);
                    if (names.Length > 0)
                    {
                        foreach (var att in names)
                        {
                            if (att != null)
                            {
                                var textAtt = att as MarkNameInfo;
                                if (textAtt != null)
                                {
                                    if (!string.IsNullOrEmpty(textAtt.ParameterValue))
                                    {
                                        dic.Add(textAtt.ParameterValue, markNameType);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return dic;
        }

        #region Proprietes simples
        /// <summary>
        /// The backing field starts empty, so a new instance joins elements with no separator until
        /// Separator is set.
        /// </summary>
        private string separator = "";
        /// <summary>
        /// Assigning through the list setters rather than the fields is what attaches the
        /// ListChanged handlers that keep Preview in step.
        /// </summary>
        public AutoMarkTypeOptions()
        {
            this.NameOrder = new BindingList<MarkNameType>();
            this.NameOrder2 = new BindingList<MarkNameType>();
            this.NameMaxSize = new BindingList<Core.Base.Collections.SerializableKeyValuePair<MarkNameType, int>>();
            this.NameAsParam = new BindingList<Core.Base.Collections.SerializableKeyValuePair<MarkNameType, bool>>();
        }


        /// <summary>
        /// Séparateur entre les éléments du marquage
        /// </summary>
        [Bindable(true)]
        public string Separator
        {
            get { return this.separator; }
            set
            {
                if (this.separator != value)
                {
                    this.separator = value;
                    // OnPropertyChanged also raises Preview for this property, since the separator
                    // is part of the rendered text.
                    this.OnPropertyChanged("Separator");
                }
            }
        }

        /// <summary>
        /// When true, ToTextMarking joins elements with newlines and ignores Separator.
        /// </summary>
        private bool multiline = false;
        /// <summary>
        /// Indique que le séparateur est multiligne
        /// </summary>
        [Bindable(true)]
        public bool Multiline
        {
            get { return this.multiline; }
            set
            {
                if (this.multiline != value)
                {
                    this.multiline = value;
                    this.OnPropertyChanged("Multiline");
                }
            }
        }

        /// <summary>
        /// Marked not bindable; views bind MarkProcessBindable, which converts the int and assigns
        /// through this setter.
        /// </summary>
        private MarkProcess markProcess;
        [Bindable(false)]
        public MarkProcess MarkProcess
        {
            get { return this.markProcess; }
            set
            {
                if (this.markProcess != value)
                {
                    this.markProcess = value;
                    this.OnPropertyChanged("MarkProcess");
                }
            }
        }

        /// <summary>
        /// The edge gap default seeds both edgeGap and hanchEdgeGap below; the other constants are
        /// public defaults for callers.
        /// </summary>
        public const double DefaultEdgeGapValue = 0.5;
        public const MarkLocation DefaultLocationValue = MarkLocation.Edge;
        public const MarkLocation DefaultHanchLocationValue = MarkLocation.OnHanch;
        public const MarkHanchLevel DefaultHanchLevelValue = MarkHanchLevel.Flange;
        public const AutoMarkAngle DefaultAngleValue = AutoMarkAngle.Horizontal;
        public const string DefaultSeparatorValue = "_";
        public const MarkToolings DefaulToolings = MarkToolings.Lite | MarkToolings.Drill | MarkToolings.Punch;

        /// <summary>
        /// Text emitted for FreeText fields in both modes and the only value truncated in preview;
        /// its changes cascade to Preview.
        /// </summary>
        private string freeText = string.Empty;
        [Bindable(true)]
        public string FreeText
        {
            get { return this.freeText; }
            set
            {
                if (this.freeText != value)
                {
                    this.freeText = value;
                    this.OnPropertyChanged("FreeText");
                }
            }
        }

        private MarkLocation location = MarkLocation.Edge;
        [Bindable(false)]
        public MarkLocation Location
        {
            get
            {
                return this.location;
            }
            set
            {
                if (this.location != value)
                {
                    this.location = value;
                    this.OnPropertyChanged("Location");
                    // Changing the location also notifies "LocationOptionVisible" so bindings on
                    // that name reevaluate.
                    this.OnPropertyChanged("LocationOptionVisible");
                }
            }
        }


        private MarkLocation hanchLocation = MarkLocation.OnHanch;
        [Bindable(false)]
        public MarkLocation HanchLocation
        {
            get { return this.hanchLocation; }
            set
            {
                if (this.hanchLocation != value)
                {
                    // Only Edge, OnHanch and NearChanch are accepted; any other value is dropped
                    // without an exception or notification, so a HanchLocationBindable set with
                    // another value leaves the property unchanged.
                    switch (value)
                    {
                        case MarkLocation.Edge:
                        case MarkLocation.OnHanch:
                        case MarkLocation.NearChanch:
                            this.hanchLocation = value;
                            this.OnPropertyChanged("HanchLocation");
                            this.OnPropertyChanged("LocationOptionVisible");
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Taken as given, without a range check; the default is DefaultEdgeGapValue (0.5).
        /// </summary>
        private double edgeGap = DefaultEdgeGapValue;
        [Bindable(true)]
        public double EdgeGap
        {
            get { return this.edgeGap; }
            set
            {
                if (this.edgeGap != value)
                {
                    this.edgeGap = value;
                    this.OnPropertyChanged("EdgeGap");
                }
            }
        }

        private double hanchEdgeGap = DefaultEdgeGapValue;
        [Bindable(true)]
        public double HanchEdgeGap
        {
            get { return this.hanchEdgeGap; }
            set
            {
                if (this.hanchEdgeGap != value)
                {
                    this.hanchEdgeGap = value;
                    this.OnPropertyChanged("HanchEdgeGap");
                }
            }
        }

        private MarkHanchLevel hanchLevel = DefaultHanchLevelValue;
        [Bindable(false)]
        public MarkHanchLevel HanchLevel
        {
            get { return this.hanchLevel; }
            set
            {
                if (this.hanchLevel != value)
                {
                    this.hanchLevel = value;
                    this.OnPropertyChanged("HanchLevel");
                    // Level changes also notify "LocationOptionVisible", as Location,
                    // HanchLocation and Angle do.
                    this.OnPropertyChanged("LocationOptionVisible");
                }
            }
        }

        private AutoMarkAngle angle = DefaultAngleValue;
        [Bindable(false)]
        public AutoMarkAngle Angle
        {
            get
            {
                return this.angle;
            }
            set
            {
                if (this.angle != value)
                {
                    this.angle = value;
                    this.OnPropertyChanged("Angle");
                    this.OnPropertyChanged("LocationOptionVisible");
                }
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        [Bindable(true)]
        public int LocationBindable
        {
            get
            { return (int)this.Location; }
            set
            {
                MarkLocation newEnumValue;
                // Same int-to-enum conversion as MarkProcessBindable: any int parses and goes
                // through the Location setter.
                if (!Enum.TryParse(value.ToString(), out newEnumValue))
                    throw new InvalidCastException();
                Location = newEnumValue;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [Bindable(true)]
        public int HanchLocationBindable
        {
            get
            { return (int)this.HanchLocation; }
            set
            {
                MarkLocation newEnumValue;
                // The parsed value still passes through the HanchLocation setter, so unsupported
                // locations are dropped there.
                if (!Enum.TryParse(value.ToString(), out newEnumValue))
                    throw new InvalidCastException();
                HanchLocation = newEnumValue;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [Bindable(true)]
        public int HanchLevelBindable
        {
            get
            { return (int)this.HanchLevel; }
            set
            {
                MarkHanchLevel newEnumValue;
                if (!Enum.TryParse(value.ToString(), out newEnumValue))
                    throw new InvalidCastException();
                HanchLevel = newEnumValue;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        [Bindable(true)]
        public int AngleBindable
        {
            get
            { return (int)this.Angle; }
            set
            {
                AutoMarkAngle newEnumValue;
                if (!Enum.TryParse(value.ToString(), out newEnumValue))
                    throw new InvalidCastException();
                Angle = newEnumValue;
            }
        }

        /// <summary>
        /// Drilling and Folding default on and Scribing defaults off; GetToolings turns them into
        /// Drill, Punch and Etching flags.
        /// </summary>
        private bool drilling = true;
        [Bindable(true)]
        public bool Drilling
        {
            get { return this.drilling; }
            set
            {
                if (this.drilling != value)
                {
                    this.drilling = value;
                    this.OnPropertyChanged("Drilling");
                }
            }
        }

        private bool folding = true;
        [Bindable(true)]
        public bool Folding
        {
            get { return this.folding; }
            set
            {
                if (this.folding != value)
                {
                    this.folding = value;
                    this.OnPropertyChanged("Folding");
                }
            }
        }

        private bool scribing = false;
        [Bindable(true)]
        public bool Scribing
        {
            get { return this.scribing; }
            set
            {
                if (this.scribing != value)
                {
                    this.scribing = value;
                    this.OnPropertyChanged("Scribing");
                }
            }
        }

        private bool customTextHeight = false;
        [Bindable(true)]
        public bool CustomTextHeight
        {
            get { return this.customTextHeight; }
            set
            {
                if (this.customTextHeight != value)
                {
                    this.customTextHeight = value;
                    // Turning the custom height on resets the stored height to the default,
                    // discarding any earlier custom value; turning it off keeps the field but the
                    // getter hides it.
                    if (value)
                        this.textHeight = ValvoNia.Base.Param.DefaultMarkingHeight;
                    this.OnPropertyChanged("CustomTextHeight");
                    // TextHeight is notified too because its getter result depends on this flag.
                    this.OnPropertyChanged("TextHeight");
                }
            }
        }

        private int textHeight = ((int)ValvoNia.Base.Param.DefaultMarkingHeight);
        [Bindable(true)]
        public int TextHeight
        {
            get
            {
                // Reports the stored value only when CustomTextHeight is on, otherwise the default
                // cast to int.
                if (this.CustomTextHeight)
                    return textHeight;
                else
                    return ((int)ValvoNia.Base.Param.DefaultMarkingHeight);
            }
            set
            {
                // Writes are ignored while CustomTextHeight is off, and enabling it afterwards
                // overwrites the field, so CustomTextHeight must be set before TextHeight for a
                // custom height to stick.
                if (this.CustomTextHeight)
                {
                    if (this.textHeight != value)
                    {
                        this.textHeight = value;
                        this.OnPropertyChanged("TextHeight");
                    }
                }
            }
        }
        #endregion

        #region INotifiyPropertyChanged
        /// <summary>
        /// Evenement propagé lors du changement d'une propriété de l'objet
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event raiser pour PropertyChanged
        /// </summary>
        /// <param name="propertyName">Nom de la propriété modifiée</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The null check skips raising when nothing is subscribed; CallerMemberName fills the
            // name when a caller omits it.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
            // These three properties feed the rendered text, so they also notify Preview; the
            // recursive call ends because "Preview" is not in this list. Tooling and placement
            // properties do not affect Preview.
            if(propertyName == "Multiline" || propertyName == "Separator" || propertyName == "FreeText")
                this.OnPropertyChanged("Preview");
        }
        #endregion
    }
}
