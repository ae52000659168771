/*
 * Represents one bar in a linear nesting and keeps its nesting state consistent with the workshop
 * settings. Assigning WsAuto builds nesting parameters from the bar's profile row and creates a
 * new LinearNestingManager over the shared Items list. Assigning WsAutoSec builds secondary
 * parameters, which Items and the notch values then use in place of the primary ones. Each such
 * change, and a change of CNC_NOTCH_SUPN, ends by recomputing the small-part front index and the
 * manager's lengths. _nestDorrevikAuto must be set before either workshop setter, and WsAuto must
 * be set before WsAutoSec or CNC_NOTCH_SUPN change.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using System.Windows.Forms;
using Jalvavel.Processes.Base;
using NormeLin.Plm.LinearNesting;
using System.ComponentModel;
using Core = ValvoNia;

namespace NormeLin.Plm.LinearAuto
{
    public partial class LinearNestingBarAuto : ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, IDisposable, ICacheObject
    {
        #region private variables
        /// <summary>
        /// Supplies the bar length, the profile row and its weight column, BAR_RIB_MAX and the
        /// optimize-cutting row; both workshop setters dereference it.
        /// </summary>
        private NestDorrevikAuto _nestDorrevikAuto;
        private LinearNestingParameters _linearNestingParameters;
        /// <summary>
        /// Null whenever no secondary workshop is assigned; LinearNestingParametersInternalList
        /// falls back to the primary parameters in that case.
        /// </summary>
        private LinearNestingParameters _linearNestingParametersSec;
        /// <summary>
        /// Replaced, and the previous instance disposed, each time WsAuto changes, so external
        /// references to the old manager become stale.
        /// </summary>
        private LinearNestingManager<LinearNestingItemAuto> _linearNestingManager;
        private LinearNestingList<LinearNestingItemAuto> _items;
        private int _level;
        private double _totalScrap;
        private double _totalRiblon;
        private double _totalBarLength;
        private LinearNestingBarAuto _parent;
        private int _totalNbBarre;
        private int _nbBarScrap;
        private double _maxScrapLength;
        private int _levelCollection;
        private int _levelPartAuto;
        private int _nbChild;
        private int _r90;
        private ValvoNia.Base.Enums.WksCuttingTechno _technoBar;
        private bool _inSolution;
        private bool _flag1;
        private ProfileAuto _profileAuto;
        private List<int> _indexList;
        private int _totalPacket;
        private bool _flag2;
        private bool _flag3;
        private bool _flag4;
        private CacheManager _cacheManager;
        private PropertyChangedEventHandler _propertyChanged;
        // Bar quantity, completed flag and dispose-parent flag: no field of the decompiled pieces holds them. A new bar counts
        // one bar (AddPartAuto tests _barQty == 1 on an empty bar).
        private int _barQty = 1;
        private bool _completed;
        private bool _disposeParent;
        #endregion
        public Guid Id => guid;
        public Core.Base.Enums.WksCuttingTechno TechnoBar { get => _technoBar ; }
        /// <summary>
        /// Only U profiles get a value. The direction starts from the workshop default and is
        /// forced bottom or top when the bar's authorization says FlangeDown or FlangeUp. Reading
        /// it also writes the result into LinearNestingParameters, so even a plain read changes the
        /// parameters. Any other profile returns null and leaves the parameters as they are.
        /// </summary>
        public UManagement? UManagement
        {
            get
            {
                if (_profileAuto.ProfileRow.IsU())
                {
                    /// forcer le sens bd/hd en U
                    UManagement sens = WsAuto.CNC_U_MANAGEMENT;
                    if (UManagementAutorisationForBar.HasValue)
                    {
                        UManagementAutorisation autorisation = UManagementAutorisationForBar.Value;
                        if (autorisation == UManagementAutorisation.FlangeDown)
                            sens = Core.Base.Enums.UManagement.ForceBd;
                        else if (autorisation == UManagementAutorisation.FlangeUp)
                            sens = Core.Base.Enums.UManagement.ForceHd;
                    }
                    if (LinearNestingParameters != null)
                        LinearNestingParameters.UManagement = sens;
                    return sens;
                }
                return null;
            }
        }

        /// <summary>
        /// The first item whose authorization is not Both decides for the whole bar, and later
        /// items are not inspected. An empty bar, or one whose items all allow Both, yields Both.
        /// Each item's authorization must hold a value, because .Value is read.
        /// </summary>
        public UManagementAutorisation? UManagementAutorisationForBar
        {
            get
            {
                if (_profileAuto.ProfileRow.IsU())
                {
                    UManagementAutorisation actual = UManagementAutorisation.Both;
                    foreach (var item in Items)
                    {
                        UManagementAutorisation itemMode = item.PartAuto.NestdetRow.GetItemAutorisation(this.R90, ValvoNia.Base.Enums.NestingType.NestingPlan).UManagementAutorisation.Value;
                        if (itemMode == UManagementAutorisation.Both)
                            continue;
                        actual = itemMode;
                        break;
                    }
                    return actual;
                }
                return null;
                
            }
        }

        /// <summary>
        /// Computed on every read. Because it reads UManagement, it also triggers that property's
        /// write into the parameters.
        /// </summary>
        public SmallPartIndex SmallPartLocation => GetSmallPartIndex(_wsAuto.CNC_POS_SMALL, _wsAuto.CNC_MACHINE_TYPE, this.ProfileCategorie, this.UManagement);
        public int TotalNbBarre => _totalNbBarre;
        public double MaxScrapLength => _maxScrapLength;
        public int NbBarScrap => _nbBarScrap;
        public LinearNestingManager<LinearNestingItemAuto> LinearNestingManager => _linearNestingManager;
        public LinearNestingParameters LinearNestingParameters => _linearNestingParameters;
        public double BarLength => Convert.ToDouble(_nestDorrevikAuto.Length);
        /// <summary>
        /// Weight is length times the profile's PRF_PDS divided by 1000. For example, a length of
        /// 6000 with PRF_PDS 10 gives 60. PoidsScrap and PoidsRiblon apply the same formula to
        /// Scrap and Riblon.
        /// </summary>
        public double BarWeight => _nestDorrevikAuto.Length * _nestDorrevikAuto.ProfileRow.PRF_PDS.ToDouble(0) / 1000;
        public double PoidsScrap => Scrap * _nestDorrevikAuto.ProfileRow.PRF_PDS.ToDouble(0) / 1000;
        public double PoidsRiblon => Riblon* _nestDorrevikAuto.ProfileRow.PRF_PDS.ToDouble(0) / 1000;
        public double ProfileHeight => _profileAuto.Cam3DProfile.GetHeight();
        public double ProfileWidth => _profileAuto.Cam3DProfile.GetWidth();
        public double ProfileThickness => _profileAuto.Cam3DProfile.GetThickness();
        public Core.Base.Enums.Profile_Category ProfileCategorie => this._profileAuto.Cam3DProfile.GetProfileCategory();
        public LinearNestingList<LinearNestingItemAuto> Items => _items;
        public double Scrap => _linearNestingManager.ScrapLength;

        /// <summary>
        /// Adds each end's scrap only when it is strictly below BAR_RIB_MAX. For example, front 20,
        /// back 150 and max 100 give 20, and a front of exactly 100 is excluded. Without a
        /// _nestDorrevikAuto the result is 0.
        /// </summary>
        public double Riblon
        {
            get
            {
                double riblonCalc = 0;
                if (_nestDorrevikAuto != null)
                {
                    if (_linearNestingManager.FrontScrapLength < _nestDorrevikAuto.BAR_RIB_MAX)
                    {
                        riblonCalc += _linearNestingManager.FrontScrapLength;
                    }
                    if (_linearNestingManager.BackScrapLength < _nestDorrevikAuto.BAR_RIB_MAX)
                    {
                        riblonCalc += _linearNestingManager.BackScrapLength;
                    }
                }
                return riblonCalc;
            }
        }
        public int Level => _level;
        public double TotalBarLength => _totalBarLength;
        public double TotalScrap => _totalScrap;
        /// <summary>
        /// Cached by the cache manager under the property name, so ComputeRemainingLength runs only
        /// when the cache has no entry.
        /// </summary>
        public double SortTotalScrap => _cacheManager.Get<double>(new Func<double>(ComputeRemainingLength), nameof(SortTotalScrap));
        public double TotalRiblon => _totalRiblon;
        public int TotalPacket => _totalPacket;
        public LinearNestingBarAuto Parent { get => _parent; set => _parent = value; }
        public NestDorrevikAuto NestDorrevikAuto { get => _nestDorrevikAuto; set => _nestDorrevikAuto = value; }

        public int BAR_QTY { get => _barQty; set => _barQty = value; }

        public Nestdet.NotchToolList BradavanNotchTool => notchTools;

        public Nestdet.HoleToolList BradavanDiametreAme => holeTools1;

        public Nestdet.HoleToolList BradavanDiametreAileSup => holeTools2;

        public Nestdet.HoleToolList BradavanDiametreAileInf => holeTools3;

        public Nestdet.HoleToolList BradavanDiametreAmeArriere => holeTools4;

        public bool BarValid => checkNotch;

        public bool Completed { get => _completed; set => _completed = value; }

        public int LevelCollection { get => _levelCollection; set => _levelCollection = value; }

        public int LevelPartAuto { get => _levelPartAuto; set => _levelPartAuto = value; }

        public int NbChild { get => _nbChild; set => _nbChild = value; }

        public bool InSolution { get => _inSolution; set => _inSolution = value; }
        /// <summary>
        /// True only when _r90 equals exactly 1, so any other value counts as false.
        /// </summary>
        public bool R90 => _r90 == 1;

        /// <summary>
        /// A secondary workshop, when set, takes precedence over the primary one for the internal
        /// item list and the notch values.
        /// </summary>
        public WsAuto WsAutoInternalList => WsAutoSec ?? WsAuto;
        public  LinearNestingParameters LinearNestingParametersInternalList => _linearNestingParametersSec != null ? _linearNestingParametersSec : _linearNestingParameters;
        public WsAuto WsAutoSec
        {
            get => _wsAutoSec;
            // Acts only when the value actually changes, so reassigning the same workshop does no
            // recomputation.
            set
            {
                if (_wsAutoSec != value)
                {
                    _wsAutoSec = value;

                    if (_wsAutoSec != null)
                    {
                        // Needs _nestDorrevikAuto to be set first; otherwise this throws.
                        _linearNestingParametersSec = _wsAutoSec.NewLinearNestingParameters(_nestDorrevikAuto.ProfileRow);
                        if(_nestDorrevikAuto.OptimizecuttingViewRow!= null &&  _nestDorrevikAuto.OptimizecuttingViewRow is NormeLin.Plm.OptimizeCuttingView.OptimizeCutting oc)
                        {
                            NormeLin.Plm.OptimizeCuttingView.OptimizeCutting _ocTrimCubSubBar = oc.GetOptimizeCuttingTrimCutSubBar();    
                            if(_ocTrimCubSubBar != null)
                            {
                                // The finally block calls AvoidOptimizeCuttingTrimCutSubBar even
                                // when TreatSecondaryWorkshop throws.
                                try
                                {
                                    TreatSecondaryWorkshop(this._linearNestingParametersSec, _ocTrimCubSubBar);

                                }
                                finally
                                {
                                    oc.AvoidOptimizeCuttingTrimCutSubBar();
                                }
                            }
                        }
                      
                        // Suppreesion de la pièce courte dans le cas du module 1 
                        if (Items.Count > 0) {

                            // Walks the list backwards so that copies inserted after index i never
                            // shift items not yet visited. For example, an item with Quantity 3
                            // gets two new single items inserted after it and is itself reduced to
                            // 1. TreatItemAutoWhenShortCutAsSubBar is evaluated once per item.
                            for (int i = Items.Count - 1; i >= 0; i--)
                            {
                                if (TreatItemAutoWhenShortCutAsSubBar() && Items[i].Quantity > 1)
                                {
                                    int j=0;
                                    LinearNestingItemAuto itemCreated = null;
                                    while (j < Items[i].Quantity -1)
                                    {
                                        itemCreated = NormeLin.Plm.LinearAuto.LinearNestingItemAuto.CreateNewItem(this, Items[i].PartAuto);
                                        Items.Insert(i + 1, itemCreated);
                                        j++;
                                    }
                                    Items[i].Quantity = 1;
                                }
                            }               
                        }
                        // Turning AutoSetParams off before assigning the secondary parameters
                        // keeps the list on them. The else branch restores the primary parameters
                        // and turns automatic assignment back on.
                        Items.AutoSetParams = false;
                        Items.Parameters = _linearNestingParametersSec;
                    }
                    else
                    {
                        _linearNestingParametersSec = null;
                        Items.Parameters = _linearNestingParameters;
                        Items.AutoSetParams = true;
                    }
                    if(Items.Count > 0)
                        ComputeSmallPartFrontIndex();
                    // Uses the manager created by the WsAuto setter, so it throws if WsAuto was
                    // never assigned.
                    LinearNestingManager.ComputeLength();
                }
            }
        }

        /// <summary>
        /// Cached under its name and true as soon as any item reports IsCut. An empty bar yields
        /// false.
        /// </summary>
        public bool CutPart {
            get {
                bool cut = false;
                return _cacheManager.Get<bool>(() => {
                    for (var i = 0; i < Items.Count; i += 1) {
                        if (Items[i].IsCut) {
                            cut = true;
                            break;
                        }
                    }
                    return cut;
                }, nameof(CutPart)); }
        }
        /// <summary>
        /// Acts only on a real change. The old manager is disposed, then the primary parameters are
        /// rebuilt from the profile row. Any optimize-cutting row is applied through
        /// TreatSecondaryWorkshop before the new manager is created with those parameters and given
        /// the existing Items list, so the nested items survive a workshop change.
        /// </summary>
        public WsAuto WsAuto
        {
            get => _wsAuto;
            set
            {
                if (value != _wsAuto)
                {
                    if (_linearNestingManager != null)
                    {
                        _linearNestingManager.Dispose();
                        _linearNestingManager = null;
                    }
                    _wsAuto = value;
                    _linearNestingParameters = _wsAuto.NewLinearNestingParameters(_nestDorrevikAuto.ProfileRow);
                    if(_nestDorrevikAuto.OptimizecuttingViewRow != null && _nestDorrevikAuto.OptimizecuttingViewRow is NormeLin.Plm.OptimizeCuttingView.OptimizeCutting oc)
                    {
                        TreatSecondaryWorkshop(_linearNestingParameters, oc);
                    }
                    _linearNestingManager = new LinearNestingManager<LinearNestingItemAuto>(this, _linearNestingParameters);
                    _linearNestingManager.NestingList = _items; // toujours inserer apres le linearNestingParameter
                    // The small-part index is recomputed only when there are items, but the
                    // lengths are recomputed even for an empty bar.
                    if (Items.Count > 0)
                    {
                        ComputeSmallPartFrontIndex();  // evite la perte des besoin chutes
                    }
                    _linearNestingManager.ComputeLength();
                }
            }
        }

        public bool DisposeParent
        {
            get => _disposeParent;
            set => _disposeParent = value;
        }

        private WsAuto _wsAuto;
        private WsAuto _wsAutoSec;
        #region Workshop Values
        /// <summary>
        /// Reads only the primary workshop, unlike the notch values below, and yields 0 when none
        /// is assigned.
        /// </summary>
        public double CNC_SP => WsAuto != null ? WsAuto.CNC_SP : 0;

        /// <summary>
        /// This and the following notch values read from the secondary workshop when one is set and
        /// the primary one otherwise, yielding 0 when neither exists.
        /// </summary>
        public double CNC_NOTCH_RUB => this.WsAutoInternalList?.CNC_NOTCH_RUB ?? 0;

        public double CNC_NOTCH_SBUT => this.WsAutoInternalList?.CNC_NOTCH_SBUT ?? 0;

        public double CNC_NOTCH_LUR => this.WsAutoInternalList?.CNC_NOTCH_LUR ?? 0;

        public double CNC_NOTCH_DMINSTZ => this.WsAutoInternalList?.CNC_NOTCH_DMINSTZ ?? 0;

        /// <summary>
        /// Stored on the bar itself rather than read from a workshop, so it is not affected by
        /// WsAuto or WsAutoSec changes.
        /// </summary>
        private int _cncNotchSupn;

        /// <summary>
        /// A change recomputes the small-part front index when items exist, then the lengths, which
        /// requires the manager created by the WsAuto setter.
        /// </summary>
        public int CNC_NOTCH_SUPN
        {
            get => _cncNotchSupn;
            set
            {
                if (_cncNotchSupn != value)
                {
                    _cncNotchSupn = value;
                    if (Items.Count > 0)
                    {
                        ComputeSmallPartFrontIndex();  // change uniquement la valeur des Notch de la piece small pour les machine A 292_
                    }
                    LinearNestingManager.ComputeLength();
                }
            }
        }

        /// <summary>
        /// Falls back to 0 like the other notch values when no workshop is assigned.
        /// </summary>
        public double CNC_NOTCH_GEN413 => WsAutoInternalList?.CNC_NOTCH_GEN_413 ?? 0;

        public double CNC_NOTCH_GEN415 => this.WsAutoInternalList?.CNC_NOTCH_GEN_415 ?? 0;

        public double CNC_NOTCH_GEN157 => this.WsAutoInternalList?.CNC_NOTCH_GEN157 ?? 0;

        public double CNC_NOTCH_GEN632 => this.WsAutoInternalList?.CNC_NOTCH_GEN632 ?? 0;
        public double CNC_NOTCH_GEN023 => this.WsAutoInternalList?.CNC_NOTCH_GEN023 ?? 0;

        public double CNC_NOTCH_GEN024 => this.WsAutoInternalList?.CNC_NOTCH_GEN024 ?? 0;

        public double CNC_NOTCH_GEN367 => this.WsAutoInternalList?.CNC_NOTCH_GEN367 ?? 0;
        public double CNC_NOTCH_GEN1352 => this.WsAutoInternalList?.CNC_NOTCH_GEN1352 ?? 0;
        #endregion
    }
}
