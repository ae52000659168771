/*
 * Keeps one set of scribing options per steel section category in a dictionary and routes path
 * generation, line-state edits and segment-length changes to the matching set. Every public method
 * first maps the requested category through GetSameScribingProfile, so Plate sections share the B
 * options and RU sections share the RO options. The constructor fills all eight entries with the
 * same segment length and line state and subscribes to each entry's PropertyChanged. The typed
 * properties swap single entries while moving that subscription, and any change inside an entry is
 * re-raised from this object under the same property name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace ValvoNia.Cad.Scribing
{
    public class ProfileScribingOptions : INotifyPropertyChanged
    {
        /// <summary>
        /// Keyed by section category; the constructor adds exactly eight keys (RO, I, U, Unknown,
        /// T, L, B, M) and the code here only replaces values under those keys, never adding or
        /// removing one.
        /// </summary>
        private Dictionary<SectionType, BaseProfileScribingOptions> _scribingOptions;

        #region Constructors
        /// <summary>
        /// Chains to the main constructor with a segment length of 10 and, through its optional
        /// parameter, the Full line state.
        /// </summary>
        public ProfileScribingOptions() : this(10) { }
        public ProfileScribingOptions(double segmentLength = 10, ScribingLineState state = ScribingLineState.Full)
        {
            _scribingOptions = new Dictionary<SectionType, BaseProfileScribingOptions>();
            _scribingOptions.Add(SectionType.RO, new RoundTubeProfileScribingOptions(segmentLength, state));
            _scribingOptions.Add(SectionType.I, new IProfileScribingOptions(segmentLength, state));
            _scribingOptions.Add(SectionType.U, new UProfileScribingOptions(segmentLength, state));
            _scribingOptions.Add(SectionType.Unknown, new UndefinedProfileScribingOptions(segmentLength, state));
            _scribingOptions.Add(SectionType.T, new TProfileScribingOptions(segmentLength, state));
            _scribingOptions.Add(SectionType.L, new LProfileScribingOptions(segmentLength, state));
            _scribingOptions.Add(SectionType.B, new FlatProfileScribingOptions(segmentLength, state));
            _scribingOptions.Add(SectionType.M, new TubeProfileScribingOptions(segmentLength, state));

            // Subscribing here lets a change inside any profile's options reach listeners of this
            // object through item_PropertyChanged.
            foreach (BaseProfileScribingOptions item in _scribingOptions.Values)
                item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
        }
        #endregion

        #region Properties
        public IProfileScribingOptions IProfile
        {
            get
            {
                // Returns null when the key is absent or the stored entry is of a different
                // options type, so callers must handle null.
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.I) && _scribingOptions[SectionType.I] is IProfileScribingOptions)
                    return (IProfileScribingOptions)_scribingOptions[SectionType.I];
                return null;
            }
            set
            {
                // Acts only when the stored instance differs from value; assigning the instance
                // already held leaves the event wiring as it is.
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.I) && _scribingOptions[SectionType.I] != value)
                {
                    // Unsubscribing before the swap stops the replaced object from still raising
                    // changes through this class; removal with a new delegate works because
                    // delegates with the same target and method compare equal.
                    _scribingOptions[SectionType.I].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.I] = (BaseProfileScribingOptions)value;
                    // The incoming object is subscribed so its later changes are forwarded like
                    // those of the constructor-made entries.
                    _scribingOptions[SectionType.I].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        public UProfileScribingOptions UProfile
        {
            get
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.U) && _scribingOptions[SectionType.U] is UProfileScribingOptions)
                    return (UProfileScribingOptions)_scribingOptions[SectionType.U];
                return null;
            }
            set
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.U) && _scribingOptions[SectionType.U] != value)
                {
                    _scribingOptions[SectionType.U].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.U] = (BaseProfileScribingOptions)value;
                    _scribingOptions[SectionType.U].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        public LProfileScribingOptions LProfile
        {
            get
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.L) && _scribingOptions[SectionType.L] is LProfileScribingOptions)
                    return (LProfileScribingOptions)_scribingOptions[SectionType.L];
                return null;
            }
            set
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.L) && _scribingOptions[SectionType.L] != value)
                {
                    _scribingOptions[SectionType.L].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.L] = (BaseProfileScribingOptions)value;
                    _scribingOptions[SectionType.L].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        public TubeProfileScribingOptions TubeProfile
        {
            get
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.M) && _scribingOptions[SectionType.M] is TubeProfileScribingOptions)
                    return (TubeProfileScribingOptions)_scribingOptions[SectionType.M];
                return null;
            }
            set
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.M) && _scribingOptions[SectionType.M] != value)
                {
                    _scribingOptions[SectionType.M].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.M] = (BaseProfileScribingOptions)value;
                    _scribingOptions[SectionType.M].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        public FlatProfileScribingOptions FlatProfile
        {
            get
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.B) && _scribingOptions[SectionType.B] is FlatProfileScribingOptions)
                    return (FlatProfileScribingOptions)_scribingOptions[SectionType.B];
                return null;
            }
            set
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.B) && _scribingOptions[SectionType.B] != value)
                {
                    _scribingOptions[SectionType.B].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.B] = (BaseProfileScribingOptions)value;
                    _scribingOptions[SectionType.B].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        public UndefinedProfileScribingOptions UndefinedProfile
        {
            get
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.Unknown) && _scribingOptions[SectionType.Unknown] is UndefinedProfileScribingOptions)
                    return (UndefinedProfileScribingOptions)_scribingOptions[SectionType.Unknown];
                return null;
            }
            set
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.Unknown) && _scribingOptions[SectionType.Unknown] != value)
                {
                    _scribingOptions[SectionType.Unknown].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.Unknown] = (BaseProfileScribingOptions)value;
                    _scribingOptions[SectionType.Unknown].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        public RoundTubeProfileScribingOptions RoundTubeProfile
        {
            get
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.RO) && _scribingOptions[SectionType.RO] is RoundTubeProfileScribingOptions)
                    return (RoundTubeProfileScribingOptions)_scribingOptions[SectionType.RO];
                return null;
            }
            set
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.RO) && _scribingOptions[SectionType.RO] != value)
                {
                    _scribingOptions[SectionType.RO].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.RO] = (BaseProfileScribingOptions)value;
                    _scribingOptions[SectionType.RO].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        public TProfileScribingOptions TProfile
        {
            get
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.T) && _scribingOptions[SectionType.T] is TProfileScribingOptions)
                    return (TProfileScribingOptions)_scribingOptions[SectionType.T];
                return null;
            }
            set
            {
                if (_scribingOptions != null && _scribingOptions.ContainsKey(SectionType.T) && _scribingOptions[SectionType.T] != value)
                {
                    _scribingOptions[SectionType.T].PropertyChanged -= new PropertyChangedEventHandler(item_PropertyChanged);
                    _scribingOptions[SectionType.T] = (BaseProfileScribingOptions)value;
                    _scribingOptions[SectionType.T].PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns null when no options exist for the mapped category; for example
        /// GetFullPath(SectionType.Plate) looks up B and returns the flat profile's full path.
        /// </summary>
        public Path2D GetFullPath(SectionType cat)
        {
            if (_scribingOptions != null && _scribingOptions.ContainsKey(GetSameScribingProfile(cat)))
                return _scribingOptions[GetSameScribingProfile(cat)].GetFullPath();
            return null;
        }
        /// <summary>
        /// The arguments are forwarded in a different order (path, fixed length, unknown mode) than
        /// this method declares them, and fixedLength is passed through unchanged, including its
        /// double.MinValue default.
        /// </summary>
        public List<Path2D> GetOptimizedPath(SectionType cat, Path2D pathToOptimize = null, bool unknownMode = false, double fixedLength = double.MinValue)
        {
            if (_scribingOptions != null && _scribingOptions.ContainsKey(GetSameScribingProfile(cat)))
                return _scribingOptions[GetSameScribingProfile(cat)].GetOptimizedPath(pathToOptimize, fixedLength, unknownMode);
            return null;
        }

        /// <summary>
        /// Cycles the indexed line one step (Full to Partial to None to Full) by reading its
        /// current state and handing the next one to UpdateLineState; lineIndice must be a valid
        /// index into that profile's Segments.
        /// </summary>
        public void NextState(SectionType cat, int lineIndice)
        {
            if (_scribingOptions != null && _scribingOptions.ContainsKey(GetSameScribingProfile(cat)))
                _scribingOptions[GetSameScribingProfile(cat)].UpdateLineState(GetNextState(_scribingOptions[GetSameScribingProfile(cat)].Segments[lineIndice].State), lineIndice);
        }

        /// <summary>
        /// For a category with no options this returns a fresh Full line that is not stored
        /// anywhere, so changing it has no effect on the options.
        /// </summary>
        public ScribingLine GetLine(SectionType cat, int lineIndice)
        {
            if (_scribingOptions != null && _scribingOptions.ContainsKey(GetSameScribingProfile(cat)))
                return _scribingOptions[GetSameScribingProfile(cat)].Segments[lineIndice];
            return new ScribingLine(ScribingLineState.Full);
        }

        /// <summary>
        /// Writes the line straight into the Segments slot instead of going through UpdateLineState
        /// as NextState does; lineIndice must be a valid index.
        /// </summary>
        public void SetLine(SectionType cat, int lineIndice, ScribingLine line)
        {
            if (_scribingOptions != null && _scribingOptions.ContainsKey(GetSameScribingProfile(cat)))
                _scribingOptions[GetSameScribingProfile(cat)].Segments[lineIndice] = line;
        }

        /// <summary>
        /// The start, mid and end flags are passed unchanged to SetAllLines of the mapped profile.
        /// </summary>
        public void SetAllLinesByProfile(SectionType cat, ScribingLineState state, bool start, bool mid, bool end)
        {
            if (_scribingOptions != null && _scribingOptions.ContainsKey(GetSameScribingProfile(cat)))
                _scribingOptions[GetSameScribingProfile(cat)].SetAllLines(state, start, mid, end);
        }

        /// <summary>
        /// Iterates the dictionary's own keys, none of which is Plate or RU, so the category
        /// mapping inside SetAllLinesByProfile leaves each key as it is and every one of the eight
        /// entries is updated once.
        /// </summary>
        public void SetAllLinesForAllProfiles(ScribingLineState state, bool start, bool mid, bool end)
        {
            if (_scribingOptions != null)
                foreach (var item in _scribingOptions.Keys)
                    SetAllLinesByProfile(item, state, start, mid, end);
        }

        /// <summary>
        /// Sets the same SegmentLength on every entry without checking the value, so a category
        /// mapped onto another shares whatever that entry receives.
        /// </summary>
        public void SetLengthForAllProfiles(double length)
        {
            foreach (var item in _scribingOptions.Keys)
                _scribingOptions[item].SegmentLength = length;
        }

        /// <summary>
        /// Returns 0 for a category without options, the same value as for an entry whose Segments
        /// array is empty.
        /// </summary>
        public int GetCurvesNumber(SectionType cat)
        {
            if (_scribingOptions != null && _scribingOptions.ContainsKey(GetSameScribingProfile(cat)))
                return _scribingOptions[GetSameScribingProfile(cat)].Segments.Length;
            return 0;
        }

        /// <summary>
        /// Returns false as soon as any of the entries has no Segments or an empty Segments array;
        /// true only when all eight have at least one segment.
        /// </summary>
        public bool Validate()
        {
            foreach (var item in _scribingOptions.Values)
                if (item.Segments == null || item.Segments.Length == 0)
                    return false;
            return true;
        }
        #region ByProfile
        /// <summary>
        /// Unlike the other methods this looks the key up without GetSameScribingProfile, so Plate
        /// or RU return null here even though the other methods serve them through B and RO.
        /// </summary>
        public BaseProfileScribingOptions GetBaseOptionsForProfile(SectionType profile)
        {
            if (_scribingOptions.ContainsKey(profile))
                return _scribingOptions[profile];
            return null;
        }
        #endregion
        #endregion

        #region ReFormat Types
        /// <summary>
        /// Folds categories that share another's scribing layout onto that category's key: Plate
        /// becomes B, RU becomes RO, and all others map to themselves.
        /// </summary>
        private static SectionType GetSameScribingProfile(SectionType a)
        {
            if (a == SectionType.Plate)
                return SectionType.B;
            if (a == SectionType.RU)
                return SectionType.RO;
            return a;
        }
        /// <summary>
        /// Defines the cycle used by NextState: Full gives Partial, Partial gives None, and None or
        /// any other state gives Full.
        /// </summary>
        private static ScribingLineState GetNextState(ScribingLineState a)
        {
            if (a == ScribingLineState.Full)
                return ScribingLineState.Partial;
            if (a == ScribingLineState.Partial)
                return ScribingLineState.None;
            return ScribingLineState.Full;
        }
        #endregion

        #region Events
        /// <summary>
        /// Re-raises the child's property name with this object as sender, so listeners learn which
        /// property changed but not which profile it belongs to.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Public, so outside code can raise PropertyChanged for any name; nothing is raised when
        /// no handler is attached.
        /// </summary>
        public void OnPropertyChanged(string propertyName)
        {
            if(PropertyChanged!=null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        }
}
