/*
 * Lays out a list of nesting items end to end along one profile bar and exposes the result as a
 * sortable, bindable list that can itself act as a single nesting item. Compute walks the elements
 * in order and builds two outputs: placements with positions measured from the start of the list,
 * and break markers at the end of each part that is followed by another on the main line. Split
 * pieces (Flange.None) are first stacked onto earlier base parts when their heights fit inside the
 * profile height. Haunch macros shift positions by trigonometric deltas tracked across a run of
 * parts. Changes to Sl, SplitT or LengthMax, layout-relevant list edits and RetState notifications
 * call Compute only while _autoComputing is false. The accessors return placements either as
 * stored or shifted by LocationX.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using ValvoNia.Base.Extensions;
using ValvoNia.Base; 
using ValvoNia.Cad;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm.LinearNesting
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    /// <summary>
    /// Each element of T is placed Quantity times. The list also implements ILinearNestingItem with
    /// fixed values (one copy, web flange, no haunch), and its Length, CutCount and breaks come
    /// from the last Compute.
    /// </summary>
    public class LinearNestingList<T> : SortableBindingList<T>, ILinearNestingItem, INotifyPropertyChanged, IDisposable where T : ILinearNestingItem
    {
        
        /// <summary>
        /// End of the layout from the last Compute: the larger of the main-line length and the
        /// Tupple stacking length.
        /// </summary>
        double _totalLength;
        LinearNestingParameters _parameters;
        ILinearNestingProfile _profile;
        /// <summary>
        /// Placements built by Compute in the order they were made. Stacked split pieces are
        /// appended after their base parts, so positions are not sorted. Haunch handling and
        /// GetNestedItem with LocationType.Normal both hand out and change these same objects.
        /// </summary>
        List<LinearNestedItem> _bradavanNestedItem;
        /// <summary>
        /// Break markers. Compute adds one before every main-line copy except the very first, at
        /// the running length before the gap is added. CalcNestdetBreakCollection replaces them
        /// all.
        /// </summary>
        List<LinearNestedBreakItem> _bradavanNestedBreakItem;

        /// <summary>
        /// Offset of this list on the bar. BarPosition accessors add it to every stored position.
        /// </summary>
        double _locationX;

        int _nestedItemCount;        
        bool _currentAutoSetParameters = true;
        /// <summary>
        /// Set to true at the end of Compute.
        /// </summary>
        bool _computed = false;
        /// <summary>
        /// Compute runs from the parameter, list-change and RetState notifications only while this
        /// is false.
        /// </summary>
        bool _autoComputing = true;
        /// <summary>
        /// Haunch macro of the run being tracked during Compute. IsCurrentMacroHaunchContinue sets
        /// it. GetProfilePerpInterPartDelta applies the run's end correction and clears it.
        /// </summary>
        PartMacro _currentMacroHaunch;

        public bool AutoSetParams
        {
            get { return _currentAutoSetParameters; }
            set
            {
                _currentAutoSetParameters = value;
            }
        }
        int _cutCount = 0;
        /// <summary>
        /// Number of cuts counted by the last Compute. The setter raises a change only when the
        /// value differs.
        /// </summary>
        public int CutCount
        {
            get { return _cutCount; }
            private set
            {
                if (_cutCount != value)
                {
                    _cutCount = value;
                    OnPropertyChanged("CutCount");
                }
            }
        }
        public bool Computed
        {
            get { return _computed; }
        }
        /// <summary>
        /// Returns the negation of the field, so it is true exactly when change notifications call
        /// Compute.
        /// </summary>
        public bool AutoComputing
        {
            get { return !_autoComputing; }
        }
        LinearNestingBreakTooling _frontBreak = LinearNestingBreakTooling.Unknown;
        /// <summary>
        /// Effective front break of the first main-line placement from the last Compute. It stays
        /// Unknown until Compute has run.
        /// </summary>
        public LinearNestingBreakTooling FrontBreak { 
            get {
                return _frontBreak; 
            }
            private set
            {
                if (_frontBreak != value) 
                {
                    _frontBreak = value;
                    OnPropertyChanged("FrontBreak");
                }
            }
        }
        LinearNestingBreakTooling _backBreak = LinearNestingBreakTooling.Unknown;
        /// <summary>
        /// Effective back break of the last element in the list, after ApplyRetState and the
        /// tooling checks. It is set only if that element reaches the main-line section.
        /// </summary>
        public LinearNestingBreakTooling BackBreak
        {
            get { return _backBreak; }
            private set
            {
                if (_backBreak != value) 
                {
                    _backBreak = value;
                    OnPropertyChanged("BackBreak");
                }
            }
        }
        /// <summary>
        /// Raises a change only when the computed length differs from the stored one.
        /// </summary>
        public double Length
        {
            get { return _totalLength; }
            private set
            {
                if (_totalLength != value)
                {
                    _totalLength = value;
                    OnPropertyChanged("Length");
                }
            }
        }
        public double Height
        {
            get { return _profile.ProfileHeight; }
        }
        /// <summary>
        /// Compute sets this to the number of placements, stacked split pieces included.
        /// </summary>
        public int NestedItemCount
        {
            get { return _nestedItemCount; }
            internal set
            {
                if (_nestedItemCount != value)
                {
                    _nestedItemCount = value;
                    OnPropertyChanged("NestedItemCount");
                }
            }
        }
        public LinearNestingParameters Parameters
        {
            get
            {
                return _parameters;
            }
            // The handler is detached from the old instance before a new one is attached.
            // Reassigning the same instance therefore leaves exactly one subscription. Null is
            // rejected with ArgumentNullException and the current value is kept.
            set
            {
                if (value != null)
                {
                    if (this._parameters != null)//unmount event
                        this._parameters.PropertyChanged -= new PropertyChangedEventHandler(_parameters_PropertyChanged);
                    if (this._parameters != value)
                    {
                        this._parameters = value;
                        // Raised before the handler is attached to the new instance. The
                        // "Parameters" name does not call Compute.
                        OnPropertyChanged("Parameters");
                    }
                    if (this._parameters != null)//mount event
                        this._parameters.PropertyChanged += new PropertyChangedEventHandler(_parameters_PropertyChanged);
                    return;
                }
                throw new ArgumentNullException();
            }
        }
        public double LocationX
        {
            get { return _locationX; }
            set
            {
                if (_locationX != value)
                {
                    _locationX = value;
                    OnPropertyChanged("LocationX");
                }
            }
        }
        /// <summary>
        /// This member and the ones below are fixed answers for when the whole list is used as one
        /// ILinearNestingItem.
        /// </summary>
        public PartRetState RetState { get { return PartRetState.LeftBreakWithoutOxycoup; } }
        public int Quantity { get { return 1; } }

        /// <summary>
        /// Recomputed on every read by scanning all elements.
        /// </summary>
        public double MaxCutThickness { get { return GetMaxCutThickness(); } }

        public Flange Flange { get { return Flange.Web; } }
        public PartMacro MacroHaunch { get { return null; } }

        public bool HaunchEnable { get { return false; } }

        int _nbMacroIndetermine;
        public int NbMacroIndetermine { get { return _nbMacroIndetermine; } }
        int _nbMacroPlasma;
        public int NbMacroPlasma { get { return _nbMacroPlasma; } }
        int _nbMacroOxycoupage;
        public int NbMacroOxycoupage { get { return _nbMacroOxycoupage; } }

        double _itemNotch;
        /// <summary>
        /// Plain stored value for the list as an item. Compute reads each element's own ItemNotch,
        /// not this one.
        /// </summary>
        public double ItemNotch { get => _itemNotch; set => _itemNotch = value; }
        private double _ItemNotchAuto;
        public double ItemNotchAuto { get => _ItemNotchAuto; set => _ItemNotchAuto = value; }


        /// <summary>
        /// Taken from the first element, so it follows the current sort order. It is null when the
        /// list is empty.
        /// </summary>
        public NormeLin.Plm.Nestdet.AlveolBeamDefinition AlveolBeamDefinition => Count > 0 ? this[0].AlveolBeamDefinition : null;

        /// <summary>
        /// Also taken from the first element. It falls back to StateAuto.Auto when the list is
        /// empty.
        /// </summary>
        public StateAuto CommonCut => Count > 0 ? this[0].CommonCut : StateAuto.Auto;

        public bool IgnoreFrontBreak => false;

        public bool IgnoreBackBreak => false;

        public LinearNestingList(ILinearNestingProfile nestingBar)
            : base()
        {
            // The placement lists are created before Parameters is assigned, so every later
            // Compute has its targets.
            _bradavanNestedItem = new List<LinearNestedItem>();
            _bradavanNestedBreakItem = new List<LinearNestedBreakItem>();
            this._profile = nestingBar;

            // Assigning through the property subscribes the parameter handler.
            this.Parameters = new LinearNestingParameters();

        }

        void _parameters_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these three parameter names lead to a recompute. All other parameter edits are
            // ignored here.
            if (e.PropertyName == "Sl" || e.PropertyName == "SplitT" || e.PropertyName == "LengthMax")
            {
                if (!_autoComputing)
                {
                    Compute();
                }
            }
        }
        /// <summary>
        /// Applies the end correction for the active haunch run at placement i. It runs only when a
        /// run exists, placement i is a web part, and either i is 0 or the previous placement uses
        /// the same haunch while placement i's unshifted position differs from the last placement's
        /// by more than 0.01. When a run is active, i must be a valid placement index. The run is
        /// cleared in every case.
        /// </summary>
        double GetProfilePerpInterPartDelta(int i)
        {
            double sumProfilePerpInterPartDelta = 0;
            if (_currentMacroHaunch != null
                && _bradavanNestedItem[i].Item.Flange == Flange.Web
                && (i == 0
                    || (_bradavanNestedItem[i - 1].Item.UsableMacroHaunch() == _currentMacroHaunch
                        && Math.Abs(_bradavanNestedItem[i].LinearLocation - _bradavanNestedItem[i].DeltaLocationX - (_bradavanNestedItem[_bradavanNestedItem.Count - 1].LinearLocation - _bradavanNestedItem[_bradavanNestedItem.Count - 1].DeltaLocationX)) > 0.01)))
            {
                // The correction is the bar height times the tangent of the absolute web angle of
                // the previous placement's front break. For example, height 300 and a 45° angle
                // give a delta of 300.
                if (_currentMacroHaunch.Name == "Retreat sawing" || _currentMacroHaunch.Name == "SDAL")
                {
                    var barHeight = _profile.ProfileHeight;
                    LinearNestingBreakTooling frontBreak = _bradavanNestedItem[Math.Max(i - 1, 0)].Item.FrontBreak;
                    var lastItemsDelta = barHeight * Math.Tan(Utility.DegreesToRadians(Math.Abs(frontBreak.WebAngle)));

                    // When placement i also uses the current haunch, the delta is returned
                    // negated, and the caller subtracts it from the running length.
                    if (_bradavanNestedItem[i].Item.UsableMacroHaunch() == _currentMacroHaunch)
                    {
                        sumProfilePerpInterPartDelta -= lastItemsDelta;
                    }
                    else
                    {
                        // Otherwise placements from i onward are pushed forward by the delta up to
                        // the first split piece, and nothing is returned.
                        for (int k = i; k < _bradavanNestedItem.Count; k++)
                        {
                            if (_bradavanNestedItem[k].Item.Flange == Flange.None)
                                break;
                            _bradavanNestedItem[k].LinearLocation += lastItemsDelta;
                        }
                    }
                }
                else if (_currentMacroHaunch.Name == "Half-frame joint" || _currentMacroHaunch.Name == "Syrip")
                {
                    var barHeight = _profile.ProfileHeight;
                    LinearNestingBreakTooling backBreak = _bradavanNestedItem[Math.Max(i - 1, 0)].Item.BackBreak;
                    var lastItemsDelta = barHeight * Math.Tan(Utility.DegreesToRadians(Math.Abs(backBreak.WebAngle)));

                    for (int k = i; k < _bradavanNestedItem.Count; k++)
                    {
                        if (_bradavanNestedItem[k].Item.Flange == Flange.None)
                            break;
                        _bradavanNestedItem[k].LinearLocation += lastItemsDelta;
                    }
                }
            }
            
            // Clearing here ends the run, so repeated calls within one scan correct it at most
            // once.
            _currentMacroHaunch = null;
            return sumProfilePerpInterPartDelta;
        }
        /// <summary>
        /// Returns true when newMacroHaunch equals the active run's macro, which means the run
        /// continues. Otherwise it closes any active run, adds that run's correction to
        /// totalInterpartDelta, starts a new run with newMacroHaunch and returns false.
        /// </summary>
        bool IsCurrentMacroHaunchContinue(PartMacro newMacroHaunch, int itemIndex, ref double totalInterpartDelta)
        {
            if (_currentMacroHaunch != null)
            {
                if (_currentMacroHaunch == newMacroHaunch)//contiguous macro haunch
                    return true;
                totalInterpartDelta += GetProfilePerpInterPartDelta(itemIndex);
            }
            // GetProfilePerpInterPartDelta has just cleared the run, so this assignment starts the
            // new one.
            _currentMacroHaunch = newMacroHaunch;
            return false;
        }

        /// <summary>
        /// Decides whether a base part with a haunch can take a stacked piece. It returns false
        /// when the item has no usable haunch. When front and back breaks are equal, it returns
        /// true. When they differ, it returns true if the back break has both angles zero. It
        /// returns false if the back break is angled and the front break has any nonzero angle. In
        /// the remaining case it returns true.
        /// </summary>
        private bool ItemHaunchMustBeRemoved(ILinearNestingItem item)
        {
            bool flangeBreakMustBeRemoved = true;
            if (item.UsableMacroHaunch() == null)
                return false;

            if (item.BackBreak != item.FrontBreak)
            {
                LinearNestingBreakTooling itemBreakTooling = item.BackBreak;
                if (itemBreakTooling.FlangeAngle == 0
                    && itemBreakTooling.WebAngle == 0)
                {
                    return flangeBreakMustBeRemoved;
                }
                itemBreakTooling = item.FrontBreak;
                if (
                    itemBreakTooling.FlangeAngle != 0
                    || itemBreakTooling.WebAngle != 0)
                {
                    return false;
                }
            }
            return flangeBreakMustBeRemoved;
        }

        /// <summary>
        /// Rebuilds both placement lists and the running totals from scratch, in list order. Split
        /// pieces are first offered to earlier base parts. The copies left over are appended to the
        /// main line, with a gap that depends on the breaks of the neighbouring parts. The results
        /// are published through the notifying setters at the end.
        /// </summary>
        public void Compute()
        {
            LinearNestingBreakTooling currentBreak;
            LinearNestingBreakTooling currentBackBreak;
            LinearNestingBreakTooling currentFrontBreak;
            double itemLength = 0;

            int jCutCount = 0;
            _bradavanNestedItem.Clear();
            _bradavanNestedBreakItem.Clear();

            // totalLength is the end of the main line so far. tuppleLength is the next free
            // position used by SplitT.Tupple stacking. maxNotch is the overlap by which the
            // current part slides back over the previous one.
            double totalLength = 0;
            double tuppleLength = 0;
            double maxNotch = 0;
            // Index in _bradavanNestedItem from which split pieces look for a base part to stack on. It
            // advances past each part used, so one base part is not filled twice in a row.
            int cpt = 0;
            // nCut counts the copies of the current element still to be placed on the main line.
            // Each stacked copy lowers it.
            int nCut = 0;
            LinearNestingBreakTooling firstFrontBreak = LinearNestingBreakTooling.Unknown;
            LinearNestingBreakTooling lastBackBreak = LinearNestingBreakTooling.Unknown;
            // _lastBreak is the effective back break of the previous main-line part. Together with
            // currentBreak it decides the gap before the next part.
            LinearNestingBreakTooling _lastBreak = LinearNestingBreakTooling.Unknown;
            PartMacro _lastMacroHaunch = null;
            for (int i = 0; i < Count; i++)
            {
                // nCut is reset per element, so stacking never carries over between elements.
                nCut = this[i].Quantity;
                if (this[i].Flange == Flange.None)
                {
                    bool minus = false;
                    for (int j = 0; j < this[i].Quantity; j++)
                    {
                        minus = false;
                        // minPose is where this piece would end if it were placed at tuppleLength.
                        double minPose = tuppleLength + this[i].Length;

                        // The scan starts at cpt and stops at the first split piece. Only base
                        // parts placed after the last stacking point and before the next stacked
                        // piece are candidates.
                        for (int k = cpt; k < _bradavanNestedItem.Count; k++)
                        {
                            if (_bradavanNestedItem[k].Item.Flange == Flange.None) break;
                            if (this[i].UsableMacroHaunch() == null)
                            {
                                // This closes any open haunch run before the SplitT rules apply.
                                // After the first call clears the run, the later calls in this
                                // scan return 0.
                                totalLength += GetProfilePerpInterPartDelta(k);
                                switch (_parameters.SplitT)
                                {
                                    #region // Split item independante :

                                    // The piece is stacked only on a base part within 1 of the
                                    // same length whose combined height with the piece fits the
                                    // profile height within Param.MebToleranceT. It is placed at
                                    // the base part's position.
                                    case SplitT.LongueurEgale:

                                        // Longueur Identique
                                        if (Math.Abs(_bradavanNestedItem[k].Item.Length - this[i].Length) < 1
                                            // Hauteur total < hauteur lame
                                            && (_profile.ProfileHeight - (_bradavanNestedItem[k].Item.Height + this[i].Height)) > -Param.MebToleranceT)
                                        {
                                            // Insertion dans la liste du premier Item du tupple en cours.
                                            _bradavanNestedItem.Add(new LinearNestedItem(_bradavanNestedItem[k].LinearLocation, this[i], false));
                                            // Indice de comparaison de Item.
                                            cpt = k + 1;

                                            // Une des pièces du tupple à être inseré.
                                            nCut--;

                                            // Setting k to Count after the Add ends the scan,
                                            // because the continue runs k++ before the loop test.
                                            minus = true;
                                            // Sortie de la boucle de comparaison.
                                            k = _bradavanNestedItem.Count;
                                        }
                                        // These continue statements skip the haunch section below,
                                        // so pieces without a haunch use only the SplitT rules.
                                        continue;

                                    #endregion

                                    #region // Split item imbrique dans son tupple :

                                    case SplitT.Tupple:

                                        // The piece fits in height. It is placed at tuppleLength
                                        // when the base part's end plus Sl reaches minPose (within
                                        // 0.001), or when the base is the last candidate. For
                                        // example, base at 0, length 1000, Sl 5 and a 400 piece at
                                        // tuppleLength 0 give 1000+5−400 = 605, so it is placed at
                                        // 0 and tuppleLength becomes 405 plus the notch.
                                        if ((_profile.ProfileHeight - (_bradavanNestedItem[k].Item.Height + this[i].Height)) > -Param.MebToleranceT)
                                        {
                                            // Hauteur total < hauteur lame

                                            if ((_bradavanNestedItem[k].LinearLocation + _bradavanNestedItem[k].Item.Length
                                                + _parameters.Sl - minPose) > -.001 || // Calcul de position incluant le trait de scie du dernier Item inseré
                                                k == _bradavanNestedItem.Count - 1 ||  // k = dernier Item de la liste des positions
                                                _bradavanNestedItem[k + 1].Item.Flange == Flange.None) // Prochain Item de la liste n'est pas le premier.
                                            {
                                                // Insertion de l'Item en cours dans la liste
                                                _bradavanNestedItem.Add(new LinearNestedItem(tuppleLength, this[i], false));

                                                // Calcul position pour Tupple suivant
                                                tuppleLength = tuppleLength + this[i].Length + _parameters.Sl + this[i].ItemNotch;

                                                // Pièce inseré donc calcul du nombre résiduel restant à insere.
                                                nCut--;
                                                minus = true;
                                                k = _bradavanNestedItem.Count;
                                            }
                                            else
                                            {
                                                // Prochain indice de comparaison.
                                                cpt = k + 1;
                                            }
                                        }
                                        else if (k < _bradavanNestedItem.Count - 1)
                                        {
                                            // Prochain indice de comparaison.
                                            cpt = k + 1;
                                            // Recalcul de la longueur du tupple en cours.
                                            tuppleLength = _bradavanNestedItem[k + 1].LinearLocation;
                                            minPose = tuppleLength + this[i].Length + _parameters.Sl;
                                        }
                                        continue;

                                    #endregion

                                    // Any other SplitT value leaves the piece for the main line.
                                    default:
                                        continue;
                                }
                            }

                            #region // Add item out of the tupple :

                            // A haunched piece may replace the base part's haunch only if all four
                            // conditions hold. The base part must pass ItemHaunchMustBeRemoved.
                            // The lengths must be within 1 of each other. Both must use the same
                            // haunch. THaunch plus dThaunch must fit the profile height within the
                            // tolerance.
                            double delta = 0;
                            if (ItemHaunchMustBeRemoved(_bradavanNestedItem[k].Item)
                                && Math.Abs(_bradavanNestedItem[k].Item.Length - this[i].Length) < 1//should not replace different tab
                                && _bradavanNestedItem[k].Item.UsableMacroHaunch() == this[i].UsableMacroHaunch()
                                && _profile.ProfileHeight - ((this[i].UsableMacroHaunch().Parameters[Param.ParamKey.THaunch].ToDouble(0.0)
                                    + this[i].UsableMacroHaunch().Parameters[Param.ParamKey.dThaunch].ToDouble(0.0))) > -Param.MebToleranceT)
                            {
                                if (this[i].UsableMacroHaunch().Name == "Half-frame joint"
                                    || this[i].UsableMacroHaunch().Name == "Syrip")
                                {
                                    // With a front break present, the run is closed and the piece
                                    // goes to the base part's unshifted position.
                                    currentFrontBreak = this[i].FrontBreak;
                                    if (currentFrontBreak.Type != PartBreakType.None)
                                    {
                                        totalLength += GetProfilePerpInterPartDelta(k);
                                        _bradavanNestedItem.Add(new LinearNestedItem(_bradavanNestedItem[k].LinearLocation - _bradavanNestedItem[k].DeltaLocationX, this[i], false));
                                    }
                                    else
                                    {
                                        var barHeightBack = _profile.ProfileHeight;
                                        currentBackBreak = this[i].BackBreak;
                                        // Without a front break, the shift is the bar height times
                                        // tan of the back break's absolute web angle. It is added
                                        // to the running length only when this piece starts a new
                                        // run.
                                        delta = barHeightBack * Math.Tan(Utility.DegreesToRadians(Math.Abs(currentBackBreak.WebAngle)));
                                        if (!IsCurrentMacroHaunchContinue(this[i].UsableMacroHaunch(), k, ref totalLength))
                                        {
                                            totalLength += delta;
                                            _currentMacroHaunch = this[i].UsableMacroHaunch();
                                        }

                                        // The piece takes the base part's position before the base
                                        // is moved. The base then moves forward by the delta and
                                        // records it in DeltaLocationX.
                                        _bradavanNestedItem.Add(new LinearNestedItem(_bradavanNestedItem[k].LinearLocation, this[i], false));
                                        _bradavanNestedItem[k].LinearLocation += delta;
                                        _bradavanNestedItem[k].DeltaLocationX = delta;
                                    }
                                }
                                else if (this[i].UsableMacroHaunch().Name == "SDAL" || this[i].UsableMacroHaunch().Name == "Retreat sawing")
                                {
                                    // With a back break present, the run is closed and the piece
                                    // is offset from the base part by GetDeltaHaunch. That uses
                                    // dThaunch, or THaunch for "Retreat sawing". No run is started
                                    // here.
                                    currentBreak = this[i].BackBreak;
                                    if (currentBreak.Type != PartBreakType.None)
                                    {
                                        totalLength += GetProfilePerpInterPartDelta(k);
                                        var barHeight = _profile.ProfileHeight;
                                        delta = NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem.GetDeltaHaunch(barHeight, this[i].UsableMacroHaunch().Parameters[Param.ParamKey.dThaunch].ToDouble(0.0), currentBreak.WebAngle);
                                        if (this[i].UsableMacroHaunch().Name == "Retreat sawing")
                                        {
                                            delta = NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem.GetDeltaHaunch(barHeight, this[i].UsableMacroHaunch().Parameters[Param.ParamKey.THaunch].ToDouble(0.0), currentBreak.WebAngle);
                                        }

                                        _bradavanNestedItem.Add(new LinearNestedItem(_bradavanNestedItem[k].LinearLocation + delta, this[i], delta, false));
                                    }
                                    else
                                    {
                                        var barHeight = _profile.ProfileHeight;
                                        currentFrontBreak = this[i].FrontBreak;
                                        // Without a back break, the front break's web angle gives
                                        // the offset. A new run also adds it to the running
                                        // length.
                                        delta = barHeight * Math.Tan(Utility.DegreesToRadians(Math.Abs(currentFrontBreak.WebAngle)));
                                        if (!IsCurrentMacroHaunchContinue(this[i].UsableMacroHaunch(), k, ref totalLength))
                                            totalLength += delta;

                                        _bradavanNestedItem.Add(new LinearNestedItem(_bradavanNestedItem[k].LinearLocation + delta, this[i], delta, false));
                                    }
                                }

                                // Later split pieces start their scan after this base part, so the
                                // same base is not filled twice in a row.
                                cpt = k + 1;
                                nCut--;

                                minus = true;
                                k = _bradavanNestedItem.Count;
                                continue;
                            }
                            // No stacking on this base part, so any open haunch run is closed
                            // before the next candidate.
                            totalLength += GetProfilePerpInterPartDelta(k);

                            #endregion
                        }
                    }
                    // minus reflects the last copy examined. When that copy was stacked, the rest
                    // of the body for this element is skipped.
                    if (minus)
                        continue;
                    // Nothing was stacked, so later split pieces may only use base parts placed
                    // from here on.
                    cpt = _bradavanNestedItem.Count;
                }

                itemLength = this[i].Length;
                // This turns the element's breaks and RetState into the effective front break
                // (currentBreak) and back break (currentBackBreak).
                NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem.ApplyRetState(_profile, this[i].RetState, this[i].FrontBreak, this[i].BackBreak, out currentBreak, out currentBackBreak);
                // Only the first main-line placement sets the list's front break. Stacked pieces
                // never reach this point.
                if (_bradavanNestedItem.Count == 0)
                    firstFrontBreak = currentBreak;
                if (i == Count - 1)
                    lastBackBreak = currentBackBreak;

                if (_profile.ProfileCategorie.IsI()
                    && !this[i].HaunchEnable
                    && this[i].MacroHaunch != null)
                {
                    currentBreak = LinearNestingBreakTooling.Unknown;
                    currentBackBreak = LinearNestingBreakTooling.Unknown;
                }

                // Unknown replaces an unsupported front break. The CommonCutAuto flag is copied
                // across, because resetting to Unknown would otherwise lose it.
                if (!Parameters.CheckBreakTooling(currentBreak, _profile))
                {//for break tooling not supported on the machine, use common cut
                    bool heightCC = currentBreak.CommonCutAuto;//demand 157
                    currentBreak = LinearNestingBreakTooling.Unknown;
                    currentBreak.CommonCutAuto = heightCC;

                }
                if (!Parameters.CncSirio && Parameters.SawingMacro == 1)
                {
                    if (!Parameters.SawingMacroPincherSide)
                    {
                        if (_profile.ProfileCategorie == Profile_Category.HP
                            || _profile.ProfileCategorie == Profile_Category.I
                            || _profile.ProfileCategorie == Profile_Category.L)
                        {
                            if (Parameters.MachineType == MachineType.Circular)
                            {
                                if (Parameters.UManagement == UManagement.Classic)
                                {
                                    if ((currentBreak.Type == PartBreakType.Description) && (currentBreak.BreakDescription.BreakType == BreakType.SawingMacro))
                                    {
                                        bool heightCC = currentBreak.CommonCutAuto;//demand 157
                                        currentBreak = LinearNestingBreakTooling.Unknown;
                                        currentBreak.CommonCutAuto = heightCC;
                                    }
                                }
                                else if (Parameters.UManagement == UManagement.None
                                    && (currentBackBreak.Type == PartBreakType.Description)
                                    && (currentBackBreak.BreakDescription.BreakType == BreakType.SawingMacro))
                                {
                                    bool heightCC = currentBackBreak.CommonCutAuto;//demand 157
                                    currentBackBreak = LinearNestingBreakTooling.Unknown;
                                    currentBackBreak.CommonCutAuto = heightCC;
                                }
                            }
                            else if (Parameters.UManagement == UManagement.Classic)
                            {
                                if ((currentBackBreak.Type == PartBreakType.Description)
                                    && (currentBackBreak.BreakDescription.BreakType == BreakType.SawingMacro))
                                {
                                    bool heightCC = currentBackBreak.CommonCutAuto;//demand 157
                                    currentBackBreak = LinearNestingBreakTooling.Unknown;
                                    currentBackBreak.CommonCutAuto = heightCC;
                                }
                            }
                            else if (Parameters.UManagement == UManagement.None
                                && (currentBreak.Type == PartBreakType.Description)
                                && (currentBreak.BreakDescription.BreakType == BreakType.SawingMacro))
                            {
                                bool heightCC = currentBreak.CommonCutAuto;//demand 157
                                currentBreak = LinearNestingBreakTooling.Unknown;
                                currentBreak.CommonCutAuto = heightCC;
                            }
                        }
                        else if (Parameters.MachineType == MachineType.Circular)
                        {
                            if ((currentBreak.Type == PartBreakType.Description)
                                && (currentBreak.BreakDescription.BreakType == BreakType.SawingMacro))
                            {
                                bool heightCC = currentBreak.CommonCutAuto;//demand 157
                                currentBreak = LinearNestingBreakTooling.Unknown;
                                currentBreak.CommonCutAuto = heightCC;
                            }
                        }
                        else if ((currentBackBreak.Type == PartBreakType.Description)
                            && (currentBackBreak.BreakDescription.BreakType == BreakType.SawingMacro))
                        {
                            bool heightCC = currentBackBreak.CommonCutAuto; 
                            currentBackBreak = LinearNestingBreakTooling.Unknown;
                            currentBackBreak.CommonCutAuto = heightCC;
                        }
                    }
                }
                // The back break is checked after the sawing rules, so a dropped side is not
                // checked twice.
                if (!Parameters.CheckBreakTooling(currentBackBreak, _profile))
                {//for break tooling not supported on the machine, use common cut
                    bool heightCC = currentBackBreak.CommonCutAuto;//demand 157
                    currentBackBreak = LinearNestingBreakTooling.Unknown;
                    currentBackBreak.CommonCutAuto = heightCC;

                }

                bool hasCutWithPartBefore = false;
                for (int j = 0; j < nCut; j++)
                {
                    hasCutWithPartBefore = false;
                    // Each copy adds the element's own cut count, and the gap rules below add the
                    // cuts between parts.
                    jCutCount += this[i].CutCount;
                    maxNotch = 0.0;

                    // The first main-line part gets no marker and no gap.
                    if (_bradavanNestedItem.Count != 0)
                    {
                        _bradavanNestedBreakItem.Add(new LinearNestedInterPartItem(totalLength));

                        bool breakCommon;
                        // A shared cut needs the global CommonCut parameter, a nonzero notch on
                        // the element, and the element's CommonCut set to Forced or Auto.
                        if (Parameters.CommonCut && this[i].ItemNotch != 0 && (this[i].CommonCut == StateAuto.Forced || this[i].CommonCut == StateAuto.Auto))
                        {
                            breakCommon = true;
                        }
                        else
                        {
                            breakCommon = false;
                        }

                        if (Parameters.CncSirio)
                        {
                            #region CncSirio
                            // In CncSirio mode the gap comes only from GetSawDeltaSirio and always
                            // counts one cut.
                            totalLength += NormeLin.Plm.OptimizeCuttingView.Gstozza.GetSawDeltaSirio(_profile, Parameters, _lastBreak, currentBreak);
                            jCutCount++;
                            #endregion
                        }
                        else
                        {
                            #region not CncSirio
                            // Dans le cas d'une préparation deplacement obligatoire

                            if (Parameters.MillingMacroLengthGroup > 0 && this[i].ItemNotch != 0)
                            {
                                totalLength += this[i].ItemNotch;
                                jCutCount++;

                            }else
                            if ((Parameters.AlveolBeamDefinition != null) ||breakCommon || Parameters.GestionNotch == 3 && this[i].ItemNotch > 0
                                || (Parameters.SawingMacro > 0 &&
                                    ((currentBreak.Type == PartBreakType.Description && currentBreak.BreakDescription.BreakType == BreakType.SawingMacro)
                                    || (_lastBreak.Type == PartBreakType.Description && _lastBreak.BreakDescription.BreakType == BreakType.SawingMacro)))
                                )
                            {
                                if (breakCommon)
                                {
                                    // For a shared cut, the current front cut length is added, and
                                    // the previous back cut length is added too unless both breaks
                                    // are functionally equal. The overlap comes from CalcMaxNotch.
                                    maxNotch = CalcMaxNotch(currentBreak, _lastBreak);
                                    totalLength += LinearNestingManager<T>.GetCutLength(currentBreak, Parameters);

                                    if (!LinearNestingBreakTooling.FunctionEqual(currentBreak, _lastBreak, false))
                                    {
                                        totalLength += LinearNestingManager<T>.GetCutLength(_lastBreak, Parameters);
                                    }
                                }
                                totalLength += this[i].ItemNotch;
                                jCutCount++;
                            }
                            else if (LinearNestingBreakTooling.FunctionEqual(currentBreak, _lastBreak, false))
                            {
                                if (currentBreak.Type == PartBreakType.Description)
                                {
                                    // When the two equal descriptions can nest, no gap is added
                                    // and the placement is flagged as cut with the part before.
                                    // Otherwise only the larger EdgeGap is used: gaps of 3 and 5
                                    // give 5.
                                    hasCutWithPartBefore = BreakBase.CanNest(currentBreak.BreakDescription, _lastBreak.BreakDescription);
                                    if (!hasCutWithPartBefore)
                                    {
                                        // espace entre les ailes on prend le max non la somme, demande proNest 30/01/2023
                                        if (_lastBreak.BreakDescription.EdgeGap > currentBreak.BreakDescription.EdgeGap)
                                            totalLength += _lastBreak.BreakDescription.EdgeGap;
                                        else
                                            totalLength += currentBreak.BreakDescription.EdgeGap;

                                        jCutCount++;
                                    }
                                }
                                else if (currentBreak.Type == PartBreakType.MacroMilling)
                                {
                                    // Equal MacroMilling breaks need the milling distance and a
                                    // saw line on each side: 2·DistMacroMilling + 2·Sl.
                                    totalLength += 2 * _parameters.DistMacroMilling + 2 * _parameters.Sl;
                                    jCutCount ++;
                                }
                                else
                                {
                                    // Other equal breaks share one cut. The overlap is the width
                                    // or height divided by tan(90° − |angle|), which equals
                                    // size·tan(|angle|). For example, a 45° web break on a 300
                                    // high profile overlaps by 300. Both-breaks add the two
                                    // overlaps.
                                    totalLength += LinearNestingManager<T>.GetCutLength(currentBreak, Parameters);
                                    if (currentBreak.Type == PartBreakType.FlangeBreak)
                                        maxNotch = _profile.ProfileWidth / Math.Tan((90 - Math.Abs(currentBreak.FlangeAngle)) * Math.PI / 180);
                                    else if (currentBreak.Type == PartBreakType.WebBreak)
                                        maxNotch = _profile.ProfileHeight / Math.Tan((90 - Math.Abs(currentBreak.WebAngle)) * Math.PI / 180);
                                    else if (currentBreak.Type == PartBreakType.BothBreak)
                                    {
                                        double maxNotchD = _profile.ProfileHeight / Math.Tan((90 - Math.Abs(currentBreak.WebAngle)) * Math.PI / 180);
                                        double maxNotchF = _profile.ProfileWidth / Math.Tan((90 - Math.Abs(currentBreak.FlangeAngle)) * Math.PI / 180);
                                        maxNotch = maxNotchD + maxNotchF;
                                    }
                                }
                                // This cut is counted for every equal-break case, so a non-nesting
                                // description counts two cuts in total.
                                jCutCount ++;
                            }
                            else
                            {
                                // A description next to a plain cut uses the larger of its EdgeGap
                                // and Sl. With Sl 4 and an EdgeGap of 6, the gap is 6 and two cuts
                                // are counted. With an EdgeGap of 2, the gap is 4 and one cut is
                                // counted.
                                if (
                                    (currentBreak.Type == PartBreakType.Description && _lastBreak.Type == PartBreakType.None)
                                    ||
                                    (currentBreak.Type == PartBreakType.None && _lastBreak.Type == PartBreakType.Description)
                                    )
                                {
                                    var gap = 0.0;
                                    if (currentBreak.Type == PartBreakType.Description)
                                        gap = currentBreak.BreakDescription.EdgeGap;
                                    else if (_lastBreak.Type == PartBreakType.Description)
                                        gap = _lastBreak.BreakDescription.EdgeGap;

                                    if (_parameters.Sl > gap)
                                        gap = _parameters.Sl;
                                    else
                                        jCutCount++;

                                    totalLength += gap;
                                    jCutCount++;
                                }
                                else
                                {
                                    if (_lastBreak.Type == PartBreakType.MacroMilling
                                        || currentBreak.Type == PartBreakType.MacroMilling)
                                    {
                                        // MacroMilling on only one side uses one milling distance
                                        // plus two saw lines.
                                        totalLength += _parameters.DistMacroMilling + 2 * _parameters.Sl;
                                        jCutCount ++;
                                    }
                                    else
                                    {

                                        // Rajout de la valeur du côté raccordement
                                        if (_lastBreak.Type == PartBreakType.Description)
                                            totalLength += _lastBreak.BreakDescription.EdgeGap;
                                        else
                                            totalLength += LinearNestingManager<T>.GetCutLength(_lastBreak, Parameters);

                                        jCutCount++;


                                        // Dans le cas d'un haunch non retenu ne pas ajouer le trait de charge dans le float
                                        if (this[i].UsableMacroHaunch() == null 
                                            || !(this[i].UsableMacroHaunch() == _lastMacroHaunch ))
                                        {
                                            maxNotch = CalcMaxNotch(currentBreak, _lastBreak);
                                            totalLength += Parameters.Srs;
                                            // Rajout de la valeur du côté raccordement
                                            if (currentBreak.Type == PartBreakType.Description)
                                                totalLength += currentBreak.BreakDescription.EdgeGap;
                                            else
                                                totalLength += LinearNestingManager<T>.GetCutLength(currentBreak, Parameters);
                                            jCutCount++;
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }

                    // The placement slides back by the overlap, so angled cuts of neighbours share
                    // material.
                    double tmplengthBreakClean = totalLength - maxNotch;
                    double deltaHaunch = 0;
                    // The haunch offset applies only to "Half-frame joint"/"Syrip" on web parts
                    // and "SDAL"/"Retreat sawing" on split pieces. It takes the back web angle,
                    // except for the first pair, which takes the front. It uses dThaunch, except
                    // for "Syrip" and "Retreat sawing", which use THaunch.
                    if (this[i].UsableMacroHaunch() != null
                        && (((this[i].UsableMacroHaunch().Name == "Half-frame joint" || this[i].UsableMacroHaunch().Name == "Syrip")
                                && this[i].Flange == Flange.Web)
                            || ((this[i].UsableMacroHaunch().Name == "SDAL" || this[i].UsableMacroHaunch().Name == "Retreat sawing")
                                && this[i].Flange == Flange.None)))
                    {
                        var webAngle = this[i].BackBreak.WebAngle;
                        if (this[i].UsableMacroHaunch().Name == "Half-frame joint" || this[i].UsableMacroHaunch().Name == "Syrip")
                        {
                            webAngle = this[i].FrontBreak.WebAngle;
                        }
                        deltaHaunch = NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem.GetDeltaHaunch(_profile.ProfileHeight, this[i].UsableMacroHaunch().Parameters[Param.ParamKey.dThaunch].ToDouble(0.0), webAngle);
                        if (this[i].UsableMacroHaunch().Name == "Syrip"
                            || this[i].UsableMacroHaunch().Name == "Retreat sawing")
                        {
                            deltaHaunch = NormeLin.Plm.OptimizeCuttingView.OptimizeCuttingItem.GetDeltaHaunch(_profile.ProfileHeight, this[i].UsableMacroHaunch().Parameters[Param.ParamKey.THaunch].ToDouble(0.0), webAngle);
                        }
                        tmplengthBreakClean += deltaHaunch;
                    }

                    _bradavanNestedItem.Add(new LinearNestedItem(tmplengthBreakClean, this[i], deltaHaunch, hasCutWithPartBefore));
                    // The running length advances by the part length minus the overlap. The haunch
                    // offset moves only this placement, not the following parts.
                    totalLength += itemLength - maxNotch;

                    // The next part's gap is judged against this part's effective back break.
                    _lastBreak = currentBackBreak;
                    _lastMacroHaunch = this[i].UsableMacroHaunch();

                }
            }
            CutCount = jCutCount;
            FrontBreak = firstFrontBreak;
            BackBreak = lastBackBreak;
            // Any haunch run still open at the end is closed at the last stacking index.
            if (cpt > 0)
                totalLength += GetProfilePerpInterPartDelta(cpt);
            
            // Tupple stacking can reach past the main line, so the larger of the two ends is
            // published.
            if (totalLength > tuppleLength) Length = totalLength;
            else
                Length = tuppleLength;
            NestedItemCount = _bradavanNestedItem.Count;
            _computed = true;
        }
        /// <summary>
        /// Overlap between two adjacent parts. It is nonzero only for web-web or both-both break
        /// pairs whose web angles are both strictly negative or both strictly positive. It is tan
        /// of the smaller absolute angle times the profile height: 30° and 45° on a 300 high
        /// profile give about 173.2. Flange-only pairs give 0.
        /// </summary>
        private double CalcMaxNotch(LinearNestingBreakTooling breakPart1, LinearNestingBreakTooling breakPart2)
        {
            var isFlange = breakPart1.Type == PartBreakType.FlangeBreak && breakPart2.Type == PartBreakType.FlangeBreak;
            var isWeb = breakPart1.Type == PartBreakType.WebBreak && breakPart2.Type == PartBreakType.WebBreak;
            var isBothB = breakPart1.Type == PartBreakType.BothBreak && breakPart2.Type == PartBreakType.BothBreak;

            double flangeMaxNotch = 0;
            double webMaxNotch = 0;

            if (isWeb || isBothB)
            {
                if (breakPart1.WebAngle <= 0)
                {
                    if (breakPart2.WebAngle >= 0 || breakPart1.WebAngle >= 0)
                        return (flangeMaxNotch + webMaxNotch);
                }
                else if (breakPart2.WebAngle <= 0)
                {
                    return (flangeMaxNotch + webMaxNotch);
                }
                webMaxNotch = Math.Tan(Math.Min(Math.Abs(breakPart2.WebAngle), Math.Abs(breakPart1.WebAngle)) * Math.PI / 180) * _profile.ProfileHeight;
            }

            return (flangeMaxNotch + webMaxNotch);
        }
        #region Abstract Implment

        /// <summary>
        /// Normal returns the stored placement itself, so changes to it alter the layout.
        /// BarPosition returns a new placement shifted by LocationX that keeps the delta and the
        /// nesting flag. Other values throw InvalidEnumArgumentException.
        /// </summary>
        public LinearNestedItem GetNestedItem(int index, LocationType locationType)
        {
            switch (locationType)
            {
                case LocationType.Normal:
                    return this._bradavanNestedItem[index];
                case LocationType.BarPosition:
                    return new LinearNestedItem(this._bradavanNestedItem[index].LinearLocation + this._locationX, this._bradavanNestedItem[index].Item, this._bradavanNestedItem[index].DeltaLocationX, this._bradavanNestedItem[index].NestNotch);
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
        public LinearNestedBreakItem GetBreakItem(int index, LocationType locationType)
        {
            switch (locationType)
            {
                case LocationType.Normal:
                    return this._bradavanNestedBreakItem[index];
                case LocationType.BarPosition:
                    // The marker is cloned before shifting, so the stored position stays relative
                    // to the list.
                    LinearNestedBreakItem breakItemClone = (LinearNestedBreakItem)this._bradavanNestedBreakItem[index].Clone();
                    breakItemClone.LinearLocation = breakItemClone.LinearLocation + _locationX;
                    return breakItemClone;
                default:
                    throw new InvalidEnumArgumentException();
            }
        }
        /// <summary>
        /// Returns the index of the first placement of this exact item instance, or −1. The flange
        /// is read from the item itself, so the filter either accepts all of that item's placements
        /// or rejects them all.
        /// </summary>
        public int GetFirstItem(ILinearNestingItem item, Flange flange)
        {
            for (int i = 0; i < this._bradavanNestedItem.Count; i++)
            {
                if (this._bradavanNestedItem[i].Item == item
                    && this._bradavanNestedItem[i].Item.Flange == flange)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Collects every placement of this exact instance in list order. The object casts force a
        /// reference comparison. BarPosition copies are shifted by LocationX and always have the
        /// nesting flag set to false.
        /// </summary>
        public LinearNestedItem[] GetItems(T item, LocationType locationType)
        {
            List<LinearNestedItem> arrayItem = new List<LinearNestedItem>();
            for (int i = 0; i < this._bradavanNestedItem.Count; i++)
            {
                if ((object)this._bradavanNestedItem[i].Item != (object)item)
                    continue;
                if (locationType == LocationType.Normal)
                    arrayItem.Add(this._bradavanNestedItem[i]);
                else if (locationType == LocationType.BarPosition)
                    arrayItem.Add(new LinearNestedItem(this._bradavanNestedItem[i].LinearLocation + this._locationX, this._bradavanNestedItem[i].Item, this._bradavanNestedItem[i].DeltaLocationX, false));
                else
                    throw new InvalidEnumArgumentException();
            }
            return arrayItem.ToArray();
        }
        public int GetNestedItemCount()
        {
            return this._bradavanNestedItem.Count;
        }
        public int GetBreakItemCount()
        {
            return this._bradavanNestedBreakItem.Count;
        }
        #endregion

        /// <summary>
        /// Largest MaxCutThickness among the elements, or 0 for an empty list or when none is
        /// positive.
        /// </summary>
        public double GetMaxCutThickness()
        {
            double maxCutTickness = 0;
            double tickness;
            for(int i=0; i < Count; i++)
            {
                var item = this[i];
                tickness = item.MaxCutThickness;
                if (tickness > maxCutTickness)
                    maxCutTickness = tickness;
            }
            return maxCutTickness;
        }

        
        #region IDisposable Implment
        /// <summary>
        /// Detaches the parameter handler so parameter edits stop calling Compute, then drops the
        /// reference.
        /// </summary>
        public void Dispose()
        {
            if (this._parameters != null)
            {
                this._parameters.PropertyChanged -= new PropertyChangedEventHandler(_parameters_PropertyChanged);
                this._parameters = null;
            }
        }
        #endregion

        /// <summary>
        /// Replaces the break markers with one at the end of each given item, measured from its
        /// LocationX, for all items except the last. Items at 0 with length 500 and at 510 give one
        /// marker at 500. Fewer than two items give none.
        /// </summary>
        public void CalcNestdetBreakCollection(List<ILinearNestingItem> bradavan)
        {
            _bradavanNestedBreakItem.Clear();
            for (int i = 0; i < bradavan.Count - 1; i++)
            {
                _bradavanNestedBreakItem.Add(new LinearNestedInterPartItem(bradavan[i].LocationX + bradavan[i].Length));
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Item edits that name a property recompute only for properties that change the layout.
        /// Other item edits, adds, removes, resets and moves always recompute. Compute runs before
        /// listeners are notified, so they see the new layout.
        /// </summary>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.PropertyDescriptor != null)
            {
                if (e.PropertyDescriptor.Name == "BackBreak"
                || e.PropertyDescriptor.Name == "FrontBreak"
                || e.PropertyDescriptor.Name == "Length"
                || e.PropertyDescriptor.Name == "HaunchEnable"
                || e.PropertyDescriptor.Name == "LinearNestingLength"
                || e.PropertyDescriptor.Name == "RetState"
                || e.PropertyDescriptor.Name == "MacroHaunch")
                {
                    if (!_autoComputing)
                    {
                        Compute();
                    }
                }
            }
            else
            {
                if (!_autoComputing)
                {
                    Compute();
                }
            }
            base.OnListChanged(e);
        }
        /// <summary>
        /// Only "RetState" leads to a recompute. The names raised by Compute's own setters do not,
        /// so publishing results never starts Compute again. The recompute runs before subscribers
        /// are told.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (!_autoComputing)
            {
                if (propertyName == "RetState")
                {
                    Compute();
                }                
            }
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
