/*
 * Presents one line of a part view grid, drawing its values from a part row, an optional
 * key-assembly row and a parent/child hierarchy of subassembly rows. Most properties turn stored
 * codes into display text such as "Oui"/"Non", "Interne" or expand-state codes, while a few
 * setters write edits back to the part row. Validation goes through IDataErrorInfo: the string
 * indexer checks one column, and Error joins the failures of four fixed columns. Rows flagged by
 * RowIsVirtuelle skip validation and show fixed placeholder values. Changes to the master-part
 * state and the expand state raise PropertyChanged so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

using NormeLin.Plm.Part;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.SubAssembly;
using Jalvavel.Fnc;
using NormeLin.Plm.Enums;
using ValvoNia.Base;  
using NormeLin;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;

namespace NormeLin.Plm.PartView
{
    [DebuggerDisplay("PCE_ID={this.PCE_ID}, PCE_NAM={this.PCE_NAM}")]    
    public partial class PartView_Row
        : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<PartView_Row>, IExpandParentObject, IReadOnlyPropertyObject, IDisposable
        , IMandatoryPropertyObject
        , SOLVEVAN_MasterPartRow
        , SOLVEVAN_ProgressMonitorRow
        , SOLVEVAN_LateLoading
    {
        public const int MaxPartCount = 9999;
        public const int QtyProjectProductsTypeMajorationMixedThreshold = 100;

        private bool _rowIsProduct;
        private List<PartItemRow> _partItemRows;
        private List<SubAssemblyItemRow> _subAssemblyItemRows;
        private bool _isLoaded;
        /// <summary>
        /// Owning table, exposed read-only through PartViewTable.
        /// </summary>
        private PartView_Table _partViewTable;
        /// <summary>
        /// Underlying part record; PCE_FC, PCE_WELD_WIRE, the GUID flags and several display
        /// columns read from or write to it directly.
        /// </summary>
        private Part_Row _partRow;
        /// <summary>
        /// Key-assembly record; BOO_FINISHED_PART reads its KAS_BOO column, and a null value there
        /// yields DBNull.
        /// </summary>
        private KeyAss_Row _keyAssRow;
        private NormeLin.Plm.SubAssembly.SubAssembly_Row _subAssemblyRow;
        private List<PartTool_Row> _partToolRows;
        /// <summary>
        /// Child rows of this line; a non-null, non-empty collection is what makes RowIsSubAssembly
        /// true, and ChildRows returns this same object.
        /// </summary>
        private SubAssemblyRowCollection _subAssemblyRowCollection;
        /// <summary>
        /// Parent line; a non-null parent is what makes RowIsPartOfSubAssembly true, which in turn
        /// enables the BOO_ASS_PRI mapping and BOO_FINISHED_PART.
        /// </summary>
        private PartView_Row _parentRow;
        /// <summary>
        /// Master-part state shown by BOO_ASS_PRI; the Both value is kept as is by that property's
        /// setter.
        /// </summary>
        private MasterPartState _masterPart;
        /// <summary>
        /// Decides between the expanded code "4" and the collapsed code "3" in Expand for
        /// subassembly rows.
        /// </summary>
        private bool _isExpanded;
        private object _dataObject;
        /// <summary>
        /// When set, the indexer reports "PRS Non Mise à jour" for BOO_ASS_PRI, so Error lists that
        /// column too.
        /// </summary>
        private bool _prsNotUpdated;
        private GuidList _guidList;
        /// <summary>
        /// Lazy cache for HaveExternalGuid: null means the GUID list has not been scanned yet.
        /// </summary>
        private bool? _haveExternalGuid;
        private bool _isDisposed;
        private string _description;
        private PartPbManagerMode _PartPbManagerMode;
        private bool _rowIsPRS;
        private bool _isReadOnlyPRS;
        private int _level;
        private double _weight;
        private bool _isSelected;
        private object _tag;
        private bool _isChecked;
        private double _prdMajoGrouped;
        private bool _isLocked;
        private Dictionary<string, bool> _readOnlyProperties;
        private bool _isUpdating;
        private PartsOfPRS _partsOfPRS;
        private int _progress;
        // the other pieces name these fields under other names
        private Part_Row m_Part_Row { get => _partRow; set => _partRow = value; }
        private PartView_Table m_PartViewTable { get => _partViewTable; set => _partViewTable = value; }
        private KeyAss_Row m_KeyAss_Row { get => _keyAssRow; set => _keyAssRow = value; }
        private NormeLin.Plm.SubAssembly.SubAssembly_Row m_Subass_Row { get => _subAssemblyRow; set => _subAssemblyRow = value; }
        private PartView_Row m_ParentRow { get => _parentRow; set => _parentRow = value; }
        private object _change_pce_nam_value;
        /// <summary>
        /// Reads and writes the same flag as RowIsVirtuelle, so setting either one makes PCE_ID
        /// return -1 and the BOO_* and MEF_STATUS columns return their virtual-row texts.
        /// </summary>
        private bool m_RowIsPart { get => amv; set => amv = value; }
        // fields that only the other-version pieces name: item quantity error logged, part tools read, problem text,
        // profile flags, product quantity sum, surcharge cache, PRS switches, loaded columns, PRE_ORD
        private bool amx, _partToolsRead, anf, ang, _majorationCached, _isNAValueProductMajo, _canEditSubPartPRSQty, _canDeleteSubassemblyPart;
        private string _problemText;
        private int _productQtySum, _preOrd;
        private object _cachedMajoration;
        private Dictionary<string, bool> _loaded;
        // names of another version's PartView_Row piece (quantities): the key-assembly quantity column, the item lists,
        // the routines that add or remove items, the part ids of a product group, the production quantity
        private const string m_Column_KEYR_QTY = "KEYR_QTY";
        private List<SubAssemblyItemRow> m_ParentSubAssemblyCollection => _subAssemblyItemRows;
        private List<PartItemRow> m_ParentPartItemCollection => _partItemRows;
        private void DecreaseIncreaseAllSubAssemblyItems(int count) => AddOrInsertItemInSubAssemblyGuid(count);
        private void DecreaseIncreaseAllPartItems(int count) => UpdateItemCount(count);
        private List<int> m_PceIdListForProductGroup => _productGroupPceIds;
        private int PriductionQuantity;
        private object CreationModificationDate(GetDateType dateType) => GetLatestDate(dateType);
        private void SetExpanded(bool pIsExpand) => ExpandRow(pIsExpand);
        private bool QuantityPriductionReadOnly;
        // delivered and needed quantity columns that piece reads by .Name / .DBName; named after themselves (chosen)
        private static readonly PartViewColumnName PRP_LAN_QTE = new PartViewColumnName("PRP_LAN_QTE");
        private static readonly PartViewColumnName LAN_QTE = new PartViewColumnName("LAN_QTE");
        private static readonly PartViewColumnName PCE_QTY = new PartViewColumnName("PCE_QTY");
        // the hidden-string lookup by the name another version's piece calls it
        private static string GetOtherDecodeString(int id) => lm.iwe(id);

#region
        public event PropertyChangedEventHandler PropertyChanged;
        public PartPbManagerMode PartPbManagerMode { get => _PartPbManagerMode; set => _PartPbManagerMode = value; }
        /// <summary>
        /// Builds one line per failing column from the fixed list PCE_NAM, PRF_ID, MAT_ID and
        /// BOO_ASS_PRI, joined with new lines, and returns null when none fail or the row is
        /// virtual. For example, a non-product row with a blank name and no PRF_ID gives "Champs
        /// [PCE_NAM] manquant" and "Champs [PRF_ID] manquant" on two lines.
        /// </summary>
        public string Error
        {
            get
            {
                if (RowIsVirtuelle == false)
                {
                    List<string> l = new List<string>();
                    l.Add("PCE_NAM");
                    l.Add("PRF_ID");
                    l.Add("MAT_ID");
                    l.Add("BOO_ASS_PRI");

                    string s = null;
                    foreach (var item in l)
                    {
                        // The indexer returns the translated reason; the column name is what goes
                        // inside the brackets.
                        string err = this[item];
                        if (err != null)
                        {
                            // The separator goes in only before the second and later messages, so
                            // a single failure yields one line with no leading break.
                            if (s != null)
                                s += Environment.NewLine;
                            s += String.Format("Champs [{0}] manquant", item);
                        }
                    }
                    return s;
                }
                else
                    return null;
            }
        }


        /// <summary>
        /// Returns a translated message for the given column, or null when it is valid, when the
        /// column is not one of the four checked, or when the row is virtual.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (RowIsVirtuelle == false)
                {
                    if (columnName == "PCE_NAM")
                    {
                        // A name counts as missing when it is DBNull, null, or only whitespace
                        // after trimming.
                        if (PCE_NAM == DBNull.Value || PCE_NAM == null || (PCE_NAM?.ToString().Trim() == string.Empty))
                            return ValvoNia.Base.Traduction.TradWord("Cette valeur est obligatoire");
                    }
                    else if (columnName == "PRF_ID")
                    {
                        // Products are exempt from the PRF_ID and MAT_ID requirement, so only
                        // non-product rows fail on these columns.
                        if (RowIsProduct == false)
                        {
                            if (PRF_ID == DBNull.Value || (PRF_ID == null))
                                return ValvoNia.Base.Traduction.TradWord("Cette valeur est obligatoire");
                        }
                    }
                    else if (columnName == "MAT_ID")
                    {
                        if (RowIsProduct == false)
                        {
                            if (MAT_ID == DBNull.Value || (MAT_ID == null))
                                return ValvoNia.Base.Traduction.TradWord("Cette valeur est obligatoire");
                        }
                    }
                    else if (columnName == "BOO_ASS_PRI")
                    {
                        if (_prsNotUpdated)
                            return ValvoNia.Base.Traduction.TradWord("PRS Non Mise à jour");
                    }
                }
                return null;
            }
        }
        #endregion

        #region
        /// <summary>
        /// PCE_BOO_GUID is converted with 0 as the fallback, so a null or unconvertible value
        /// counts as having no GUID.
        /// </summary>
        public bool HaveGuid
        {
            get
            {
                return _partRow.PCE_BOO_GUID.ToInt32(0) > 0;
            }
        }

        public bool HaveInternalGuid
        {
            get
            {
                // Only code 2 counts as internal; code 1 still counts for HaveGuid but not here.
                return _partRow.PCE_BOO_GUID.ToInt32(0) == 2;
            }
        }

        /// <summary>
        /// Returns false without touching the cache when the row has no GUID. Otherwise, on first
        /// use, it scans the GUID list and stops at the first item whose ExternalGuid is set. Later
        /// reads return the cached answer without rescanning.
        /// </summary>
        public bool HaveExternalGuid
        {
            get 
            {
                if (HaveGuid == true)
                {
                    if (_haveExternalGuid == null)
                    {
                        _haveExternalGuid = false;

                        foreach (IProjectGuidItem item in _guidList)
                        {
                            if (item.ExternalGuid != null)
                            {
                                _haveExternalGuid = true;
                                break;
                            }
                        }
                    }
                    return _haveExternalGuid.Value; 
                }
                return false;
            }
        }


        /// <summary>
        /// The setter raises notifications only on a real change. It raises them for both
        /// BOO_ASS_PRI and BOO_PRS, since both display values follow this state.
        /// </summary>
        internal MasterPartState MasterPart
        {
            get
            {
                return _masterPart;
            }
            set
            {
                if (_masterPart != value)
                {
                    _masterPart = value;
                    OnPropertyChanged("BOO_ASS_PRI");
                    OnPropertyChanged("BOO_PRS");
                }
            }
        }



        public int SecondOrder
        {
            get
            {
                return 0;
            }
        }
        public SortableBindingList<PartView_Row> ChildRows
        {
            get
            {
                return _subAssemblyRowCollection;
            }
        }

        public PartView_Row ParentRow
        {
            get
            {
                return _parentRow;
            }
        }

        public GuidList GuidList { get { return _guidList; } }
        

        public PartView_Table PartViewTable
        {
            get { return _partViewTable; }
        }

        public NormeLin.Plm.SubAssembly.SubAssembly_Row SubAssemblyRow
        {
            get
            {
                return _subAssemblyRow;
            }
        }
        /// <summary>
        /// Assignment goes through SetSubAssemblyRowCollection rather than writing the field
        /// directly.
        /// </summary>
        public SubAssemblyRowCollection SubAssemblyRowCollection
        {
            get
            {
                return _subAssemblyRowCollection;
            }
            set
            {
                SetSubAssemblyRowCollection(value);
            }
        }



        public bool RowIsVirtuelle { get => amv; set => amv = value; }



        public List<PartTool_Row> PartToolList { get => _updatedPartTools; set => _updatedPartTools = value; }

        /// <summary>
        /// An empty collection counts as a leaf, not as a subassembly.
        /// </summary>
        public bool RowIsSubAssembly
        {
            get
            {
                return _subAssemblyRowCollection != null && _subAssemblyRowCollection.Count > 0;
            }
        }
        public bool RowIsPartOfSubAssembly
        {
            get
            {
                return _parentRow != null;
            }
        }

        public bool RowIsPartOfSubAssemblyOrSubAssembly
        {
            get
            {
                return RowIsPartOfSubAssembly || RowIsSubAssembly;
            }
        }

        public bool RowHaveGUID
        {
            get
            {
                return false;
            }
        }
        public bool RowIsProduct { get { return _rowIsProduct; } }
        /// <summary>
        /// A non-empty PRF_PRS forces true. The stored flag is used only when PRF_PRS is null or
        /// its text is empty, so setting false has no visible effect while PRF_PRS holds a value.
        /// </summary>
        public bool RowIsPRS
        {
            get
            {
                if (!(PRF_PRS?.ToString() != null) || !(PRF_PRS.ToString() != string.Empty))
                    return _rowIsPRS;
                else
                    return true;
            }
            set
            {
                _rowIsPRS = value;
            }
        }

        public object PRD_MAJO_GROUPED
        {
            get
            {
                return _prdMajoGrouped;
            }
            set
            {
                _prdMajoGrouped = value.ToDouble(0);                
            }
        }
        public int PCE_FC
        {
            get
            {
                return _partRow.PCE_FC.ToInt32(0);
            }
            // Comparing against the converted current value skips the write when it is unchanged,
            // which leaves PCE_DORREVIK untouched as well.
            set
            {
                // PCE_DORREVIK is recomputed only when the value actually changes: 1 when the new
                // PCE_FC maps to Affranchissement.Longueur, otherwise 0.
                if (_partRow.PCE_FC.ToInt32(0) != value)
                {
                    _partRow.PCE_FC = value;
                    _partRow.PCE_DORREVIK = _partRow.PCE_FC.ToEnumVal<Affranchissement>() == Affranchissement.Longueur ? 1 : 0;
                }
            }
        }
        public int PCE_WELD_WIRE
        {
            get
            {
                return _partRow.PCE_WELD_WIRE.ToInt32(0);
            }
            set
            {
                _partRow.PCE_WELD_WIRE = value;
            }
        }
        public bool IsReadOnlyPRS { get => _isReadOnlyPRS; set => _isReadOnlyPRS = value; }
        #endregion

        #region Interface
        /// <summary>
        /// Grid code for the expand column: "4" means an expanded subassembly, "3" a collapsed one,
        /// "5" a child of a subassembly, and DBNull a plain row. A subassembly row returns "3" or
        /// "4" even when it also has a parent.
        /// </summary>
        public object Expand
        {
            get
            {
                if (RowIsSubAssembly == true)
                {
                    if (_isExpanded == true)
                        return "4";
                    else
                        return "3";
                }

                if (RowIsPartOfSubAssembly == true)
                    return "5";
                else
                    return DBNull.Value;
            }
            // Only subassembly rows react. "3" collapses and "4" expands, each only when the state
            // actually flips, and each then raises Expand. "2", "5", any other text, null and
            // DBNull change nothing.
            set
            {
                if ((value != null) && (value != DBNull.Value))
                {
                    if (RowIsSubAssembly == true)
                    {
                        string text = value.ToString().Trim();
                        if (text == "2" || text == "5")
                            return;
                        else if (text == "3")
                        {
                            if (_isExpanded == true)
                            { SetExpanded(false); OnPropertyChanged("Expand"); }
                        }
                        else if (text == "4")
                        {
                            if (_isExpanded == false)
                            { SetExpanded(true); OnPropertyChanged("Expand"); }
                        }
                    }
                }
            }
        }
        #endregion

       
        /// <summary>
        /// Virtual rows report -1. A row without a part record reports null.
        /// </summary>
        public object PCE_ID
        {
            get
            {
                if (amv == true)
                    return -1;
                else if (_partRow != null)
                    return _partRow.PCE_ID;
                else
                    return null;
            }
        }

        /// <summary>
        /// Only code 2 shows "Interne". Code 1, any other code, and virtual rows all show "Non
        /// Concerné".
        /// </summary>
        public object BOO_GUID
        {
            get
            {
                if (amv)
                    return "Non Concerné";
                else if (_partRow.PCE_BOO_GUID.ToInt32(0) == 2)
                    return "Interne";
                else
                    return "Non Concerné";
            }
        }
        /// <summary>
        /// "Oui" whenever the part row has any non-DBNull PCE_CAM value; otherwise, or with no part
        /// row or for a virtual row, "Non".
        /// </summary>
        public object BOO_CAM
        {
            get
            {
                if (amv)
                    return "Non";
                if (_partRow != null)
                {
                    if (_partRow.PCE_CAM != DBNull.Value)
                        return "Oui";
                    else
                        return "Non";
                }
                else
                    return "Non";
            }
        }
        public object MEF_STATUS
        {
            get
            {
                if (amv)
                    return "Non Concerné";
                if (_partRow != null)
                {
                    // The stored MEF_STATUS value is passed through as is; null or DBNull falls
                    // back to "Non Concerné".
                    if (!_partRow["MEF_STATUS"].IsNullOrDbNull())
                        return _partRow["MEF_STATUS"];
                    else
                        return "Non Concerné";
                }
                else
                {
                    return "Non Concerné";
                }
            }
        }


        public object BOO_PRODUCT
        {
            get
            {
                if (amv == false)
                {
                    if (RowIsProduct == true)
                        return "Oui";                    
                    else
                        return "Non";
                }
                else
                    return "Non";
            }
        }

        /// <summary>
        /// Rows without a parent always show "Non". Child rows map No, Yes and Both to "Non", "Oui"
        /// and "Oui Non", and any other state throws InvalidOperationException.
        /// </summary>
        public object BOO_ASS_PRI
        {
            get
            {
                if (RowIsPartOfSubAssembly == true)
                {
                    if (_masterPart == MasterPartState.No)
                        return "Non";
                    else if (_masterPart == MasterPartState.Yes)
                        return "Oui";
                    else if (_masterPart == MasterPartState.Both)
                        return "Oui Non";
                    else
                        throw new InvalidOperationException();
                }
                else
                    return "Non";
            }
            set
            {
                // Nothing happens when the column is read-only. Otherwise a Both state is left
                // alone, and text other than "Oui" or "Non" leaves the state unchanged. The
                // notification is still raised so a bound grid re-reads and shows the stored
                // value. The setter writes _masterPart directly, so no BOO_PRS notification
                // follows, unlike the MasterPart setter.
                if (IsReadOnlyProperty("BOO_ASS_PRI") == false)
                {
                    if (_masterPart != MasterPartState.Both)
                    {
                        if (value.ToString().Trim() == "Oui")
                            _masterPart = MasterPartState.Yes;
                        else if (value.ToString().Trim() == "Non")
                            _masterPart = MasterPartState.No;
                    }
                    OnPropertyChanged("BOO_ASS_PRI");
                }
            }
        }

        /// <summary>
        /// Only child rows with a key-assembly row show KAS_BOO; every other case yields DBNull.
        /// </summary>
        public object BOO_FINISHED_PART
        {
            get
            {
                if (RowIsPartOfSubAssembly == true)
                {
                    if (_keyAssRow != null)
                        return _keyAssRow["KAS_BOO"];
                }
                return DBNull.Value;
            }
        }



    }

}
