/*
 * Models one sub-bar: a group of cutting items nested together on a bar, described by a profile
 * and a bar state that is fixed at construction. The state (Normal, MacroOneSide, MacroMulti)
 * picks how the length and the front and back breaks are found: from the items' own lengths and
 * locally stored breaks, or from the first or last live item's parent row. Adding an item, once a
 * nest bar row is attached, stamps the bar id onto the item's row and rewrites the nest item
 * priority, which is the smallest non-negative item priority. Dispose detaches the list handler
 * and drops the item list, after which members that read the items fail.
 */
namespace NormeLin.Plm.OptimizeCuttingView
{
    using BreakingTooling = NormeLin.Plm.LinearNesting.PartBreakType; // this piece names the break type BreakingTooling
    using System;
    using NormeLin.Base.Profile;
    using NormeLin.Plm.Cam3D;
    using NormeLin.Plm.LinearNesting;
    using NormeLin.Plm.LinearNesting.Result;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Toolings;
    using NormeLin.Plm.WorkshopDisplay.DisplayItems;
    using NormeLin.Plm.Production;
    using NormeLin.Plm.NestItem;
    using ValvoNia.Cad.Cam3D.BaseData;

    public class SousBar : ILinearNestingItem, INotifyPropertyChanged, IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        #region Attributes

        private GroupMacroList _groupMacroList;
        private LinearNestingParameters _linearNestingParameters;
        private BindingList<OptimizeCuttingItem> _items;
        private int _ord;
        private Profile_Row _profileRow;
        private ValvoNia.Cad.Cam3D.Cam3D _cam3D;
        private double _itemNotch;
        private double _itemNotchAuto;
        private BeamResult _barLocation;
        private NestBar_Row _nestBarRow;
        /// <summary>
        /// Set only by the constructor; every length and break member switches on it, and any value
        /// outside the three handled states makes them throw InvalidOperationException.
        /// </summary>
        private BarState _state;
        private NestItem_Row _nestItemRow;
        #endregion

        #region Constructeur
        /// <summary>
        /// Build SousBar
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="linearNestingParameters"></param>
        public SousBar(BarState barState, Profile_Row profile,
            LinearNestingParameters linearNestingParameters, GroupMacroList groupMacro = null)
        {
            // None is rejected because GetLength and the break accessors have no branch for it and
            // would throw later.
            if (barState == BarState.None)
            {
                throw new ArgumentOutOfRangeException("Invalid bar state must be set to normal or macro");
            }

            // MacroMulti is the only state that requires a group macro list; the other states
            // accept null.
            if (barState == BarState.MacroMulti)
            {
                if (groupMacro == null)
                {
                    throw new ArgumentNullException("groupMacro is null");
                }

            }

            _groupMacroList = groupMacro;
            _items = new BindingList<OptimizeCuttingItem>();
            // The handler must be attached before any item is added, so that each addition can
            // copy the bar id and refresh the priority.
            _items.ListChanged += _items_ListChanged;

            _profileRow = profile;
            _state = barState;
            _linearNestingParameters = linearNestingParameters;
        }

        #endregion

        #region Property

        public BindingList<OptimizeCuttingItem> Items => _items;

        public int Ord
        {
            get => _ord;
            set => _ord = value;
        }

        public double Length => GetLength();

        public SousBarreTyp TypSousBar => GetTypSousBar();

        /// <summary>
        /// GetCam3D returns null, so the cache stays empty and every read calls GetCam3D again and
        /// yields null.
        /// </summary>
        public Cam3D Cam3D => _cam3D ?? (_cam3D = GetCam3D());

        public double ItemNotch
        {
            get => _itemNotch;
            set => _itemNotch = value;
        }

        public double ItemNotchAuto
        {
            get => _itemNotchAuto;
            set => _itemNotchAuto = value;
        }

        /// <summary>
        /// Deserialized lazily from the nest bar row's BAR_LOC on the first read that finds a row;
        /// without a row it stays null, and a value once cached or set is returned as is.
        /// </summary>
        public BeamResult BarLocation
        {
            get
            {
                if (_barLocation == null)
                {
                    if(_nestBarRow != null)
                    {
                        _barLocation = BeamResult.Deserialize(_nestBarRow.BAR_LOC.ToString());
                    }
                }

                return _barLocation;
            }
            set => _barLocation = value;
        }

        public NestBar_Row NestBarRow
        {
            get => _nestBarRow;
            set => _nestBarRow = value;
        }

        public AlveolBeamDefinition AlveolBeamDefinition => null;

        public StateAuto CommonCut => StateAuto.None;

        public bool IgnoreFrontBreak => false;

        public bool IgnoreBackBreak => false;

        /// <summary>
        /// True when the bar has no items or when its first item has BarOrder 0.
        /// </summary>
        public bool SubBarPart => Items.Count <= 0 || Items[0].BarOrder == 0;

        public BarState BarState => _state;

        public GroupMacroList GroupMacro => _groupMacroList;
        #endregion

        #region Public Method

        /// <summary>
        /// Renvoie un liste de partManager présent sur la première moitié de sous barre
        /// </summary>
        public List<Cam3DPartRowManager> GetPartManagerMacro()
        {
            // The result is built by item count: one item gives a two-slot list with a null on one
            // side, two items give both managers in list order, and any other count gives an empty
            // list.
            List<Cam3DPartRowManager> pstPartMang = new List<Cam3DPartRowManager>();
            switch (Items.Count)
            {
                case 1:
                    // A single Left item goes in the second slot with null first; any other flange
                    // puts it first with null second.
                    if (_items[0].Flange == Flange.Left)
                    {
                        pstPartMang.Add(null);
                        pstPartMang.Add(_items[0].GetManager());
                    }
                    else
                    {
                        pstPartMang.Add(_items[0].GetManager());
                        pstPartMang.Add(null);
                    }

                    break;
                case 2:
                    pstPartMang.Add(_items[0].GetManager());
                    pstPartMang.Add(_items[1].GetManager());
                    break;
                default:
                    break;
            }
            return pstPartMang;
        }

        /// <summary>
        /// Renvoie un liste de partManager pour l'aile superior et la liste des partManager pour l'aile inférieur
        /// </summary>
        /// <param name="partAileSup"></param>
        /// <param name="partAileInf"></param>
        public void GetPartManagerLeadCut(out List<Cam3DPartRowManager> partAileSup, out List<Cam3DPartRowManager> partAileInf)
        {
            // Only Sup and Inf items are sorted into the two lists; items with any other flange
            // value are skipped.
            partAileSup = new List<Cam3DPartRowManager>();
            partAileInf = new List<Cam3DPartRowManager>();
            foreach (OptimizeCuttingItem item in _items)
            {
                Flange type = item.Flange;
                if (type != Flange.None)
                {
                    switch (type)
                    {
                        case Flange.Sup:
                            partAileSup.Add(item.GetManager());
                            break;
                        case Flange.Inf:
                            partAileInf.Add(item.GetManager());
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks every item against every nested entry and counts matches across all items in
        /// iteration order, so occurence is one index over all matches, not one per item. With
        /// items A, B and entries A, B, A, occurence 1 selects A's second entry. The result is that
        /// entry's LinearLocation minus DeltaLocationX, or 0 when there is no such match or the
        /// manager is null or empty.
        /// </summary>
        public double GetLinearLocation(LinearNestingManager<OptimizeCuttingItem> linearNestingManager, int occurence = 0)
        {
            OptimizeCuttingItem objectFind = null;
            double distFind = 0;
            double dist = double.MaxValue;
            int countOccurrence = 0;
            if (linearNestingManager != null && linearNestingManager.Count > 0)
            {
                if (_items != null && _items.Count > 0)
                {
                    dist = double.MaxValue;
                    foreach (OptimizeCuttingItem item in _items)
                    {
                        for (int i = 0; i < linearNestingManager.Count; i++)
                        {
                            LinearNestedItem linearNestedItem = linearNestingManager[i];
                            objectFind = (OptimizeCuttingItem)linearNestedItem.Item;
                            distFind = linearNestedItem.LinearLocation - linearNestedItem.DeltaLocationX;
                            if (objectFind == item)
                            {
                                // Only the match whose running count equals the requested
                                // occurrence is compared; with a single count this keeps at most
                                // one value.
                                if (countOccurrence == occurence)
                                {
                                    if (distFind < dist)
                                    {
                                        dist = distFind;
                                    }
                                }
                                countOccurrence++;
                            }
                        }
                    }
                }
            }
            // MaxValue still being there means no match was found, and 0 is returned in its place.
            if (dist == double.MaxValue)
            {
                return 0;
            }
            return dist;
        }

        public ValvoNia.Cad.Cam3D.Cam3D GetCam3D()
        {
            return null;
        }

        /// <summary>
        /// Uses the first item's parent row, return state and breaks, and writes the results
        /// straight into the break fields. This bypasses the property setters, so it works even in
        /// MacroOneSide, where those setters throw. An empty bar leaves both breaks unchanged.
        /// </summary>
        public void ApplyRetState()
        {
            if (Items.Count > 0)
                OptimizeCuttingItem.ApplyRetState(
                    Items[0].ParentRow,
                    Items[0].RetState,
                    Items[0].FrontBreak,
                    _items[0].BackBreak,
                    out _frontBreak,
                    out _backBreak);
        }

        public void Dispose()
        {
            // The handler is removed before the list is dropped so the list no longer holds a
            // reference back to this sub-bar.
            _items.ListChanged -= _items_ListChanged;
            _items = null;
        }

        /// <summary>
        /// Set Priority to set the nestItemRow
        /// </summary>
        /// <param name="nestItemRow"></param>
        public void SetPriority(NestItem_Row nestItemRow)
        {
            if (nestItemRow == null)
            {
                throw new ArgumentNullException(nameof(nestItemRow));
            }

            _nestItemRow = nestItemRow;
            UpdateNestItemPriority();
        }

        private void UpdateNestItemPriority()
        {
            if (_nestItemRow != null)
            {
                int? prio = GetPriority();
                // No item with a usable priority gives DBNull rather than a number, which clears
                // the column.
                _nestItemRow.NED_PRIORITY = prio.HasValue ? (object)prio.Value : DBNull.Value;
            }
        }

        /// <summary>
        /// Permet de recuperer la priorite defini pour les sousBarres
        /// </summary>
        /// <returns></returns>
        public int? GetPriority()
        {
            int? returnFinal = null;
            foreach (OptimizeCuttingItem item in _items)
            {
                int t = item.NestItemRow.NED_PRIORITY.ToInt32(-1);
                if (t >= 0)
                {
                    // The first valid value seeds the minimum; the comparison below then lowers
                    // it.
                    if (!returnFinal.HasValue)
                    {
                        returnFinal = (t);
                    }
                    if (t < returnFinal.Value)
                    {
                        returnFinal = (t);
                    }
                }
            }

            return returnFinal;
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Normal returns the longer of the Sup and Inf runs. MacroOneSide returns the child-rows
        /// length of the first item that is not disposed, or 0. MacroMulti sums the lengths of the
        /// items that are not disposed.
        /// </summary>
        private double GetLength()
        {
            switch (_state)
            {
                case BarState.Normal:
                    double returnSup = 0;
                    double returnInf = 0;
                    foreach (OptimizeCuttingItem item in _items)
                    {
                        // Null entries are skipped so that they add neither length nor spacing.
                        if (item == null)
                            continue;

                        switch (item.Flange)
                        {
                            case Flange.Sup:
                                returnSup = CalculNGF(returnSup, item);
                                break;
                            case Flange.Inf:
                                returnInf = CalculNGF(returnInf, item);
                                break;
                        }
                    }
                    // When the two flanges tie, the Sup total is returned; it has the same value.
                    return returnSup >= returnInf ? returnSup : returnInf;
                case BarState.MacroOneSide:
                    if (_items.Count > 0)
                    {
                        for (int i = 0; i < _items.Count; i++)
                        {
                            if (_items[i].IsDisposed == false)
                            {
                                return _items[i].ParentRow.ChildRows.Length;
                            }
                        }
                    }
                    return 0;

                case BarState.MacroMulti:
                    double globalLenght = 0;
                    for(int i = 0; i < _items.Count; i++)
                    {
                        if (_items[i].IsDisposed == false)
                        {
                            globalLenght += _items[i].Length;
                        }
                    }
                    return globalLenght;
                default:
                    throw new InvalidOperationException();
            }
        }

        public TrimCutState GetTrimCutInfo()
        {
            // Only MacroOneSide bars with a first item that is not disposed report a trim cut,
            // taken from that item's parent row nesting manager; all other cases return null.
            if (_state == BarState.MacroOneSide)
            {
                if (_items.Count > 0)
                {
                    if (_items[0].IsDisposed == false)
                    {
                        return _items[0].ParentRow.LinearNestingManager.TrimCut;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds one item to a running flange total; the parameter holds either flange's total,
        /// despite its name. The bar's BAR_SL spacing goes in before every item except the first,
        /// so Sup items of 1000 and 500 with spacing 5 give 1000, then 1505. Haunch items on the
        /// Inf flange of a bar with several items also gain ProfileHeight × tan(|web angle|) when
        /// either break is None; height 300 at 45° adds 300.
        /// </summary>
        private double CalculNGF(double returnInf, OptimizeCuttingItem itemOcv)
        {
            if (returnInf > 0)
                returnInf += itemOcv.ParentRow.NestBarRow.BAR_SL.ToDouble(0);
            returnInf += itemOcv.Length;
            if (itemOcv.UsableMacroHaunch() != null)
            {
                if (_items.Count > 1)
                {
                    if (itemOcv.Flange == Flange.Inf && (itemOcv.BackBreak.Type == BreakingTooling.None || itemOcv.FrontBreak.Type == BreakingTooling.None))
                    {
                        switch (itemOcv.UsableMacroHaunch().Name)
                        {
                            // The L and LEntame haunch macros take the back break's web angle;
                            // every other macro name takes the front break's.
                            case Strings.cst_L:
                                returnInf += itemOcv.ParentRow.ProfileHeight * System.Math.Tan(Utility.DegreesToRadians(System.Math.Abs(itemOcv.BackBreak.WebAngle)));
                                break;

                            case Strings.cst_LEntame:
                                returnInf += itemOcv.ParentRow.ProfileHeight * System.Math.Tan(Utility.DegreesToRadians(System.Math.Abs(itemOcv.BackBreak.WebAngle)));
                                break;

                            default:
                                returnInf += itemOcv.ParentRow.ProfileHeight * System.Math.Tan(Utility.DegreesToRadians(System.Math.Abs(itemOcv.FrontBreak.WebAngle)));
                                break;
                        }
                    }
                }
            }
            return returnInf;
        }

        /// <summary>
        /// More than two items gives LeadCut. A first item with a usable haunch gives Haunch. Zero
        /// or one item gives Macro. For exactly two items, lengths within 1 of each other count as
        /// two macros and give Macro (1200 and 1200.5), while others give LeadCut (1200 and 800).
        /// </summary>
        private SousBarreTyp GetTypSousBar()
        {
            if (_items.Count > 2)
            {
                return SousBarreTyp.LeadCut;
            }
            else
            {
                if (_items.Count > 0 && _items[0].UsableMacroHaunch() != null)
                {
                    return SousBarreTyp.Haunch;
                }
                else
                {
                    if (_items.Count <= 1)
                    {
                        return SousBarreTyp.Macro;
                    }
                    else
                    {
                        // Si j'ai deux macros
                        // Est-ce qu'il s'agit de deux macros ou de deux pièces?
                        if (System.Math.Abs(_items[0].Length - _items[1].Length) < 1)
                        {
                            return SousBarreTyp.Macro;
                        }
                        else
                        {
                            return SousBarreTyp.LeadCut;
                        }
                    }
                }
            }
        }

        private void _items_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Items added before NestBarRow is assigned are not stamped, and later additions do
            // not revisit them.
            if (_nestBarRow != null)
            {
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemAdded:
                        // NewIndex points at the item just inserted, so only that item's row gets
                        // the bar id before the priority is recomputed.
                        _items[e.NewIndex].NestItemRow.BAR_ID = _nestBarRow.BAR_ID;
                        UpdateNestItemPriority();
                        break;
                }
            }
        }

        #endregion

        #region Event Method
        /// <summary>
        /// The event is raised with this sub-bar as sender, and only when at least one handler is
        /// attached.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion


        #region ILinearNestingItem

        public int CutCount => 0;


        /// <summary>
        /// The profile row is converted and measured on every read; a missing profile gives 0.
        /// </summary>
        public double Height => _profileRow == null ? 0.0 :
            ((Profile)_profileRow.ToCam3D()).GetHeight();

        private LinearNestingBreakTooling _frontBreak = LinearNestingBreakTooling.Unknown;

        /// <inheritdoc />
        public LinearNestingBreakTooling FrontBreak
        {
            // Normal and MacroMulti return the locally stored break, set by the setter or by
            // ApplyRetState. MacroOneSide takes the front break of the first item that is not
            // disposed, via its parent row's child rows, and falls back to Unknown.
            get
            {
                switch (_state)
                {
                    case BarState.Normal:
                    case BarState.MacroMulti:
                        return _frontBreak;
                    case BarState.MacroOneSide:
                        for (int i = 0; i < _items.Count; i++)
                        {
                            if (_items[i].IsDisposed == false)
                            {
                                return _items[i].ParentRow.ChildRows.FrontBreak;
                            }
                        }
                        return LinearNestingBreakTooling.Unknown;
                    default:
                        throw new InvalidOperationException();
                }
            }
            set
            {
                // MacroOneSide breaks come from the parent rows, so setting them here is refused
                // with InvalidOperationException.
                switch (_state)
                {
                    case BarState.Normal:
                    case BarState.MacroMulti:
                        _frontBreak = value;
                        break;
                    case BarState.MacroOneSide:
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Coupe d'extremite a la fin en cas de fonctionnement normal si non None
        /// </summary>
        private LinearNestingBreakTooling _backBreak = LinearNestingBreakTooling.Unknown;

        /// <inheritdoc />
        public LinearNestingBreakTooling BackBreak
        {
            // Mirrors FrontBreak, but in MacroOneSide it scans from the last item backwards, so
            // the back break comes from the last item that is not disposed.
            get
            {
                switch (_state)
                {
                    case BarState.Normal:
                    case BarState.MacroMulti:
                        return _backBreak;
                    case BarState.MacroOneSide:
                        for (int i = _items.Count - 1; i >= 0; i--)
                        {
                            if (_items[i].IsDisposed == false)
                            {
                                return _items[i].ParentRow.ChildRows.BackBreak;
                            }
                        }
                        return LinearNestingBreakTooling.Unknown;
                    default:
                        throw new InvalidOperationException();

                }
            }
            set
            {
                switch (_state)
                {
                    case BarState.Normal:
                    case BarState.MacroMulti:
                        _backBreak = value;
                        break;
                    case BarState.MacroOneSide:
                    default:
                        throw new InvalidOperationException();

                }
            }
        }

        public PartRetState RetState => PartRetState.None;

        /// <summary>
        /// Quantity = 1
        /// </summary>
        public int Quantity => 1;

        /// <inheritdoc />
        public double LocationX
        {
            // Returns the smallest LocationX among the items, so the sub-bar starts where its
            // leftmost item starts; an empty or dropped list gives 0.
            get
            {
                double minX = 0;
                if (_items != null && _items.Count > 0)
                {
                    minX = double.MaxValue;
                    foreach (OptimizeCuttingItem item in _items)
                    {
                        if (item.LocationX < minX)
                            minX = item.LocationX;
                    }
                    return minX;
                }
                return 0;
            }

            set
            {
            }
        }


        /// <inheritdoc />
        public double MaxCutThickness
        {
            // Returns the larger of the profile's flange and web thickness; flange 12 and web 8
            // give 12. Equal values return the web thickness, which is the same number, and a
            // missing profile gives 0.
            get
            {
                if (_profileRow != null)
                {
                    double res = 0;
                    Profile prof = (Profile)_profileRow.ToCam3D();
                    double thickFlange = prof.GetFlangeThickness(false);
                    double thickWeb = prof.GetWebThickness(false);
                    if (thickWeb < thickFlange)
                    {
                        res = thickFlange;
                    }
                    else
                    {
                        res = thickWeb;
                    }
                    return res;

                }
                return 0;
            }
        }

        public Flange Flange => Flange.Sup;

        public PartMacro MacroHaunch => null;

        public bool HaunchEnable => false;

        public int NbMacroIndetermine => 0;

        public int NbMacroPlasma => 0;

        public int NbMacroOxycoupage => 0;
        #endregion
    }
}
