/*
 * Presents one macro as a grid row whose technology flags depend on the currently selected
 * workstation. The constructor stores the workstation-macro view rows, the macro detail rows and
 * the detail-to-workstation link table. It then collects the workstation ids linked to this macro
 * name and computes the per-technology flags for the starting workstation. Setting WS_ID
 * recomputes everything for the new workstation: it rewrites each detail row's default
 * workstation-macro id from the link table, recomputes the flags and raises change notifications.
 * The IMacroTechnologies members turn the cached flags into booleans and a preferred process.
 */
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.MacroTechnologies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NormeLin.Plm.WsMacro
{
    public class MacroDetailsViewInfo_Row : INotifyPropertyChanged, IReadOnlyPropertyObject, IMacroTechnologies
    {   
        #region Class Variables
        /// <summary>
        /// Identifier of this row, validated to be positive by the constructor.
        /// </summary>
        private readonly int                 _madwId;                        // MADW_ID
        private readonly string              _macfNam         = null;        // MACF_NAM
        /// <summary>
        /// Category taken only from the first workstation-macro view row; the other rows are
        /// assumed to share it.
        /// </summary>
        private readonly string              _wsMacdCat       = null;        // WSMACD_CAT
        private readonly WsMacroViewInfo_Row[]        _wsMacViewInfoRows    =  null;
        private readonly MacroDetails_Row[]           _macDetailsRows        = null;
        private readonly MacroDetailsWsViewLink_Table _macDetsWsViewLinkDt   = null;
        /// <summary>
        /// The -1 initial values of these technology fields are always replaced by
        /// updateMacroTechnologies before the constructor returns.
        /// </summary>
        private int                          _wsmacTechOxyEnabled      = -1;        // TECH_OXYCUTTING_ENABLED
        private int                          _wsmacTechOxyDef          = -1;        // TECH_OXYCUTTING_DEFAULT
        /// <summary>
        /// The _Possible fields use 1 when every matching view row allows the technology, 2 when
        /// only some do and 0 when none do, unlike the 1/-1/0 scale of the enabled and default
        /// fields.
        /// </summary>
        private int                          _wsmacTechOxyPossible;                 // TECH_OXYCUTTING_POSSIBLE
        private int                          _wsmacTechPlasmaEnabled   = -1;        // TECH_PLASMA_ENABLED
        private int                          _wsmacTechPlasmaDef       = -1;        // TECH_PLASMA_DEFAULT
        private int                          _wsmacTechPlasmaPossible;              // TECH_PLASMA_POSSIBLE
        private int                          _wsmacTechMillEnabled     = -1;        // TECH_MILLING_ENABLED
        private int                          _wsmacTechMillDef         = -1;        // TECH_MILLING_DEFAULT
        private int                          _wsmacTechMillPossible;                // TECH_MILLING_POSSIBLE
        private int                          _wsmacTechNotchEnabled    = -1;        // TECH_NOTCH_ENABLED
        private int                          _wsmacTechNotchDef        = -1;        // TECH_NOTCH_DEFAULT
        private int                          _wsmacTechNotchPossible;               // TECH_NOTCH_POSSIBLE        
        /// <summary>
        /// Set to 1 when every view row of the current workstation has WSMACT_DELTA 1, to -1 when
        /// only some do and to 0 otherwise.
        /// </summary>
        private int                          _wsmacTechDelta;                       // WSMACT_DELTA
        
        /// <summary>
        /// Holds the distinct WSMACD_ID values of the detail rows nested under every
        /// workstation-macro view row, whatever their workstation.
        /// </summary>
        private readonly HashSet<int>        _wsMacroDetailsWsIds                           = null;
        /// <summary>
        /// Workstation ids that the link table offers for this macro name, fixed at construction
        /// and exposed through AvailableWorkstationWsIds.
        /// </summary>
        private readonly HashSet<int>        macroDetailsWsLinkViewTable_workstationWsIds    = null;
        /// <summary>
        /// Currently selected workstation; every aggregate below filters the view rows by this id.
        /// </summary>
        private int                          _wsId        =     -1;        // WS_ID
        #endregion
        #region CTor Cleanup
        /// <summary>
        /// macfId is only range-checked and not stored, and macroDetailsRows is not checked at all;
        /// it is first enumerated when WS_ID changes.
        /// </summary>
        public MacroDetailsViewInfo_Row(int                   madwId, 
                                       int                   macfId,
                                       string                macfNam,
                                       int                   defaultWsId, 
                                       WsMacroViewInfo_Row[] wsMacroViewInfoRows,
                                       MacroDetails_Row[]    macroDetailsRows,
                                       MacroDetailsWsViewLink_Table macroDetailsWsLinkViewTable)
        {
            if (madwId <= 0)            throw new ArgumentException(string.Format("Wrong MADW_ID {0} found", madwId));
            if (macfId <= 0)            throw new ArgumentException(string.Format("Wrong MACF_ID {0} found", macfId));
            if (string.IsNullOrEmpty(macfNam)) throw new ArgumentException("Null or empty MACF_NAM " + macfNam);
            if (wsMacroViewInfoRows == null || wsMacroViewInfoRows.Count() == 0) throw new ArgumentException("Null or empty WsMacViewInfo");
            if (macroDetailsWsLinkViewTable == null || macroDetailsWsLinkViewTable.Count() == 0) throw new ArgumentException("Null or empty MACDWLINK_WS");
            _madwId                      = madwId;
            _macfNam                     = macfNam;
            _wsMacdCat                   = wsMacroViewInfoRows.First().WSMACD_CAT.ToString();
            _macDetailsRows              = macroDetailsRows;
            _wsMacViewInfoRows           = wsMacroViewInfoRows;
            // _wsId must be assigned before getPossible_wsmacdelta and updateMacroTechnologies
            // run, because both filter the view rows by it.
            _wsId                        = defaultWsId;
            _macDetsWsViewLinkDt         = macroDetailsWsLinkViewTable;
            _wsMacroDetailsWsIds = new HashSet<int>();
            // Flattens the detail rows of all view rows into their WSMACD_ID values; the set keeps
            // each id only once.
            var wsIds = wsMacroViewInfoRows.SelectMany(wsMacViewInfoRow => wsMacViewInfoRow.WsMacroDetailsRows.Select(wsMacDetRow => wsMacDetRow.WSMACD_ID.ToInt32()));
            _wsMacroDetailsWsIds.UnionWith(wsIds);

            // Runs after _macfNam and _macDetsWsViewLinkDt are assigned, because it filters the
            // link table by MACF_NAM.
            HashSet<int> allWS = buildAvailableWorkstationWsIds();
            macroDetailsWsLinkViewTable_workstationWsIds = allWS;
            _wsmacTechDelta  = getPossible_wsmacdelta();
            // Called without notification, since no handler can be attached while the constructor
            // runs.
            updateMacroTechnologies();
        }
        #endregion
        #region Public methodes
        #region Properties
        public    int                   MADW_ID                   => _madwId;
        public    object                WSMACD_CAT                => _wsMacdCat;
        public    object                WSMACT_DELTA              => _wsmacTechDelta;
        public    object                MACF_NAM                    => _macfNam;
        /// <summary>
        /// Always returns 0, whatever macfId was passed to the constructor.
        /// </summary>
        public    object                MACF_ID                    => 0;
        public    object                TECH_OXYCUTTING_ENABLED     => _wsmacTechOxyEnabled;
        public    object                TECH_OXYCUTTING_DEFAULT     => _wsmacTechOxyDef;
        public    object                TECH_PLASMA_DEFAULT         => _wsmacTechPlasmaDef;      
        
        public    object                        TECH_PLASMA_ENABLED            => _wsmacTechPlasmaEnabled;
        public    object                        TECH_MILLING_ENABLED        => _wsmacTechMillEnabled;
        public    object                        TECH_MILLING_DEFAULT        => _wsmacTechMillDef;
        public    object                        TECH_NOTCH_ENABLED            => _wsmacTechNotchEnabled;
        public    object                        TECH_NOTCH_DEFAULT            => _wsmacTechNotchDef;

        public    object                TECH_OXYCUTTING_POSSIBLE     => _wsmacTechOxyPossible;
        public    object                TECH_PLASMA_POSSIBLE        => _wsmacTechPlasmaPossible;
        public    object                TECH_MILLING_POSSIBLE        => _wsmacTechMillPossible;
        public    object                TECH_NOTCH_POSSIBLE            => _wsmacTechNotchPossible;
        public    HashSet<int>        AvailableWorkstationWsIds    => macroDetailsWsLinkViewTable_workstationWsIds;
        public    object                WS_ID
        {
            get { return _wsId; }
            // A value that converts to 0 is ignored, and assigning the same id again does nothing,
            // so no recomputation or event occurs.
            set 
            {
                int macId = value.ToInt32(); 
                if (macId.ToInt32() == 0)  return;
                if(_wsId != macId)
                {
                    // The new id is stored first because createMacroDetailsExRows and
                    // updateMacroTechnologies both read _wsId; WS_ID is announced only after the
                    // dependent values are refreshed.
                    _wsId = macId;
                    createMacroDetailsExRows();
                    updateMacroTechnologies(true);
                    OnPropertyChanged("WS_ID");
                }                 
            }
        }
        #endregion

        /// <summary>
        /// When no view row belongs to the current workstation, All over the empty sequence is true
        /// and the result is 1. Example: two matching rows with deltas 1 and 0 fail All but pass
        /// Any, giving -1.
        /// </summary>
        private int getPossible_wsmacdelta()
        {
            if (_wsMacViewInfoRows.Where(wsMacVInfoRow => wsMacVInfoRow.WS_ID.ToInt32() == _wsId).All(wsMacVInfoRow => wsMacVInfoRow.WSMACT_DELTA.ToInt32() == 1))
                return 1;
            if (_wsMacViewInfoRows.Where(wsMacVInfoRow => wsMacVInfoRow.WS_ID.ToInt32() == _wsId).Any(wsMacVInfoRow => wsMacVInfoRow.WSMACT_DELTA.ToInt32() == 1))
                return -1;
            return 0;
        }

        /// <summary>
        /// Keeps only link rows whose MACF_NAM text equals this macro's name. It splits each row's
        /// comma-separated WS_ID_POSSIBLE and adds every parsed id to one set. For example, rows
        /// with "3,5" and "5,7" give {3,5,7}.
        /// </summary>
        private HashSet<int> buildAvailableWorkstationWsIds()
        {
            HashSet<int> rowList = new HashSet<int>();
            var macDetWsLinkViewRows = _macDetsWsViewLinkDt.Where(macDetWsLinkRowEl => macDetWsLinkRowEl.MACF_NAM.ToString() == this.MACF_NAM.ToString());
            foreach (var macDetWsLinkViewRow in macDetWsLinkViewRows)
            {

                var wsIdFromRow = macDetWsLinkViewRow.WS_ID_POSSIBLE.ToString().Split(',').Select(macDetWsLinkRowEl => macDetWsLinkRowEl.ToInt32()).ToArray();

                int id;
                for (int i = 0; i < wsIdFromRow.Count(); i++)
                {
                    id = wsIdFromRow[i];

                    if (!rowList.Contains(wsIdFromRow[i]))
                    {
                        rowList.Add(id);
                    }

                }
            }
            return rowList;
        }

        /// <summary>
        /// Asks each view row of the current workstation whether the technology is allowed. The
        /// answer is 1 if all allow it, 2 if only some do and 0 if none do, and 1 when the
        /// workstation has no rows at all.
        /// </summary>
        private int getPossibleWorkstation(MacroTechnology macroTechnology)
        {
            if (_wsMacViewInfoRows.Where(wsMacTechRow => wsMacTechRow.WS_ID.ToInt32() == _wsId).All(row => row.IsMacroTechnologyAllowed(macroTechnology)))
            {
                return 1;
            }
            if (_wsMacViewInfoRows.Where(wsMacTechRow => wsMacTechRow.WS_ID.ToInt32() == _wsId).Any(row => row.IsMacroTechnologyAllowed(macroTechnology)))
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Reads the technology's own column from each view row of the current workstation and
        /// compares it with 1. The result is 1 if all match, -1 if only some do and 0 otherwise.
        /// </summary>
        private int getPossibleEnabled(MacroTechnology macroTechnology)
        {
            if (_wsMacViewInfoRows.Where(wsMacViewInfoRow => wsMacViewInfoRow.WS_ID.ToInt32() == this._wsId).All(wsMacViewInfoRow => wsMacViewInfoRow[macroTechnology].ToInt32() == 1))
            {
                return 1;
            }
            if (_wsMacViewInfoRows.Where(wsMacroViewInfoRow => wsMacroViewInfoRow.WS_ID.ToInt32() == this._wsId).Any(wsMacViewInfoRow => wsMacViewInfoRow[macroTechnology].ToInt32() == 1))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// MacroHelper supplies the field names for the technology; Item2 is used as the column
        /// holding its default flag, then the same all/some/none rule as getPossibleEnabled yields
        /// 1, -1 or 0.
        /// </summary>
        private int getPossibleDefault(MacroTechnology macroTechnology)
        {
            var macroFieldsInfos = MacroHelper.GetMacroFieldsInfos(macroTechnology);
            string defaultFieldName = macroFieldsInfos.Item2;
            if (_wsMacViewInfoRows.Where(wsMacroViewInfoRow => wsMacroViewInfoRow.WS_ID.ToInt32() == this._wsId).All(wsMacViewInfoRow => wsMacViewInfoRow[defaultFieldName].ToInt32() == 1))
            {
                return 1;
            }
            if (_wsMacViewInfoRows.Where(wsMacroViewInfoRow => wsMacroViewInfoRow.WS_ID.ToInt32() == this._wsId).Any(wsMacViewInfoRow => wsMacViewInfoRow[defaultFieldName].ToInt32() == 1))
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Called only from the WS_ID setter, so the defaults written here track workstation
        /// changes but are not set during construction.
        /// </summary>
        private void createMacroDetailsExRows()
        {
            MacroDetails_Row[] MacdetailsRowList = _macDetailsRows;
            MacroDetailsWsViewLink_Table macWsLnk = this._macDetsWsViewLinkDt;

            var count = MacdetailsRowList.Count();
            for (int i = 0; i < count; i++)
            {
                MacroDetails_Row macroDetailsRow = MacdetailsRowList[i];
                // A link row matches a detail row when MACD_ID, MACD_VER and MACD_CAT all agree;
                // only the first match is used, and detail rows without a match keep their current
                // default.
                MacroDetailsWsViewLink_Row macDetWsLinkViewRow =
                                         macWsLnk.FirstOrDefault(macDetWsLinkViewRow =>
                                                                                   macDetWsLinkViewRow.MACD_ID.ToInt32() == macroDetailsRow.MACD_ID.ToInt32() &&
                                                                                   macDetWsLinkViewRow.MACD_VER.ToString() == macroDetailsRow.MACD_VER.ToString() &&
                                                                                   macDetWsLinkViewRow.MACD_CAT.ToString() == macroDetailsRow.MACD_CAT.ToString());
                if (macDetWsLinkViewRow != null)
                {
                    // WS_ID_POSSIBLE and WSMACD_ID_POSSIBLE are read as parallel lists in which
                    // the n-th workstation pairs with the n-th workstation-macro id. Example:
                    // "3,5,7" and "10,20,30" with _wsId 5 give index 1 and a default of 20. The
                    // second list must therefore have at least as many entries as the first.
                    int[] wsIdsInCurrWsInfoRow = macDetWsLinkViewRow.WS_ID_POSSIBLE.ToString().Split(',').Select(wsStr => wsStr.ToInt32()).ToArray();
                    int[] wsmacdIdsInCurrWsInfoRow = macDetWsLinkViewRow.WSMACD_ID_POSSIBLE.ToString().Split(',').Select(wsmacdIdStr => wsmacdIdStr.ToInt32()).ToArray();
                    int wsIdIdx = Array.IndexOf(wsIdsInCurrWsInfoRow, _wsId);
                    // A detail row whose link does not list the current workstation is skipped and
                    // keeps its previous WSMACD_ID_DEFAULT.
                    if (wsIdIdx == -1) continue;
                    macroDetailsRow.WSMACD_ID_DEFAULT = wsmacdIdsInCurrWsInfoRow[wsIdIdx];
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged
        public  event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies nothing and raises nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyname)
        {
            if (PropertyChanged != null)
            {   
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }
        }
        #endregion
        #region IReadOnlyPropertyObject
        /// <summary>
        /// Mark specific properties as readonly. Only MADW_DEFAULT is editable in the grid.
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <returns>True if readonly, otherwise False.</returns>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == "MADW_DEFAULT")
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Rows of this type can not be deleted.
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteObject()
        {
            return false;
        }
        #endregion

        #region AssociatedMethods
        /// <summary>
        /// Recomputes all twelve technology fields and the delta from the view rows of the current
        /// workstation. When notify is true, it raises thirteen change events so bound views
        /// re-read each flag.
        /// </summary>
        private void updateMacroTechnologies(bool notify = false)
        {
            #region MacroTechnologies

            // Each technology gets its enabled, possible and default value in turn; none of these
            // calls depends on another, so their order does not matter.
            _wsmacTechOxyEnabled  = getPossibleEnabled(MacroTechnology.TECH_OXYCUTTING);
            _wsmacTechOxyPossible = getPossibleWorkstation(MacroTechnology.TECH_OXYCUTTING);
            _wsmacTechOxyDef = getPossibleDefault(MacroTechnology.TECH_OXYCUTTING);
            _wsmacTechPlasmaEnabled = getPossibleEnabled(MacroTechnology.TECH_PLASMA);
            _wsmacTechPlasmaPossible = getPossibleWorkstation(MacroTechnology.TECH_PLASMA);
            _wsmacTechPlasmaDef = getPossibleDefault(MacroTechnology.TECH_PLASMA);
            _wsmacTechMillEnabled = getPossibleEnabled(MacroTechnology.TECH_MILLING);
            _wsmacTechMillPossible = getPossibleWorkstation(MacroTechnology.TECH_MILLING);
            _wsmacTechMillDef = getPossibleDefault(MacroTechnology.TECH_MILLING);
            _wsmacTechNotchEnabled = getPossibleEnabled(MacroTechnology.TECH_NOTCH);
            _wsmacTechNotchPossible = getPossibleWorkstation(MacroTechnology.TECH_NOTCH);
            _wsmacTechNotchDef = getPossibleDefault(MacroTechnology.TECH_NOTCH);
            _wsmacTechDelta = getPossible_wsmacdelta();
            if (notify != false)
            {

                OnPropertyChanged("TECH_OXYCUTTING_DEFAULT");
                OnPropertyChanged("TECH_PLASMA_DEFAULT");
                OnPropertyChanged("TECH_MILLING_DEFAULT");
                OnPropertyChanged("TECH_OXYCUTTING_POSSIBLE");
                OnPropertyChanged("TECH_PLASMA_POSSIBLE");
                OnPropertyChanged("TECH_MILLING_POSSIBLE");
                OnPropertyChanged("TECH_NOTCH_POSSIBLE");
                OnPropertyChanged("TECH_NOTCH_DEFAULT");
                OnPropertyChanged("TECH_OXYCUTTING_ENABLED");
                OnPropertyChanged("TECH_PLASMA_ENABLED");
                OnPropertyChanged("TECH_MILLING_ENABLED");
                OnPropertyChanged("TECH_NOTCH_ENABLED");
                OnPropertyChanged("WSMACT_DELTA");

            }

            #endregion
        }

        #region Associated InterfaceMember

        #region bool NormeLin.Base.MacroTechnologies.IMacroTechnologies.MillingEnabled
        /// <summary>
        /// The interface exposes milling, oxycutting and plasma as enabled flags; notch is kept
        /// only in the object-typed properties.
        /// </summary>
        bool IMacroTechnologies.MillingEnabled => TECH_MILLING_ENABLED.ToBoolean() ;
        #endregion

        #region bool NormeLin.Base.MacroTechnologies.IMacroTechnologies.OxycuttingEnabled
        bool IMacroTechnologies.OxycuttingEnabled => TECH_OXYCUTTING_ENABLED.ToBoolean() ;
        #endregion

        #region bool NormeLin.Base.MacroTechnologies.IMacroTechnologies.PlasmaEnabled
        bool IMacroTechnologies.PlasmaEnabled => TECH_PLASMA_ENABLED.ToBoolean() ;
        #endregion

        #region ValvoNia.Cad.Cam3D.PartMacroInfoProcess? NormeLin.Base.MacroTechnologies.IMacroTechnologies.Default
        /// <summary>
        /// Defaults are checked in the order oxycutting, plasma, milling, and the first one that
        /// converts to true wins. For example, with both plasma and milling defaults set, Plasma is
        /// returned. Notch has no branch, and null is returned when none of the three is set.
        /// </summary>
        PartMacroInfoProcess?
                         IMacroTechnologies.Default => TECH_OXYCUTTING_DEFAULT.ToBoolean()  ?  PartMacroInfoProcess.Oxycutting:
                                                        TECH_PLASMA_DEFAULT    .ToBoolean() ? PartMacroInfoProcess.Plasma :
                         TECH_MILLING_DEFAULT.ToBoolean() ? PartMacroInfoProcess.Milling : (PartMacroInfoProcess?)null;  
        #endregion

        #endregion

        #endregion
    }
}
