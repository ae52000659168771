/*
 * Wraps one aggregated data row for a workshop macro together with its macro, detail, position and
 * per-technology rows. It keeps the row's per-technology ENABLED and DEFAULT columns in step with
 * the WSMACT_ENABLED, WSMACT_DEFAULT and WSMACT_DELTA flags of the technology rows. At
 * construction UpdateStates folds the technology rows into the data row as tri-state values: 1
 * when every row is set, 0 when none is, -1 when mixed. Property setters and both indexers route
 * edits through SetMacroTechnologyEnabledTo and SetMacroTechnologyDefaultTo, which write the data
 * row, push the value down to the matching technology rows and raise PropertyChanged.
 * IsReadOnlyProperty and the _POSSIBLE properties tell a view which columns may be edited.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes;

namespace NormeLin.Plm.WsMacro
{
    public class WsMacroViewInfo_Row : INotifyPropertyChanged, IReadOnlyPropertyObject
    {
        private int _wsId = -1;
        /// <summary>
        /// Aggregated row that every column property and the string indexer read and write; many
        /// members dereference it without a null check.
        /// </summary>
        private SP_DataRow _dataRow;
        private WsMacro_Row _wsMacroRow;
        private WsMacroPosition_Row[] _wsMacroPositionRows;
        /// <summary>
        /// Per-technology rows that the ENABLED, DEFAULT and DELTA columns summarise; many members
        /// throw when this is null, while GetWsMacroTechnologyRowsBy returns null instead.
        /// </summary>
        private WsMacroTechnology_Row[] _wsMacroTechnologyRows;
        private WsMacroDetails_Row[] _wsMacroDetailsRows;

        /// <summary>
        /// wsMacroTechnologyRows is optional in the signature, but UpdateStates calls
        /// IsMacroTechnologyAllowed, which throws when it is null, so construction only completes
        /// when technology rows are passed.
        /// </summary>
        public WsMacroViewInfo_Row(SP_DataRow row, int wsId, WsMacro_Row wsMacroRow, WsMacroDetails_Row[] wsMacroDetailsRows, WsMacroPosition_Row[] wsMacroPositionRows = null, WsMacroTechnology_Row[] wsMacroTechnologyRows = null)
        {
            _dataRow = row;
            _wsMacroTechnologyRows = wsMacroTechnologyRows;
            _wsMacroRow = wsMacroRow;
            _wsMacroPositionRows = wsMacroPositionRows;
            _wsMacroDetailsRows = wsMacroDetailsRows;
            UpdateStates();
            _wsId = wsId;
        }

        public object WSMAC_ID => _dataRow?["WSMAC_ID"];
        public object WSMACD_CAT => _dataRow?["WSMACD_CAT"];
        /// <summary>
        /// Writing stores the boolean form in the data row and copies it to WSMACT_DELTA on every
        /// technology row GetWsMacroTechnologyRowsBy returns, so a mixed -1 aggregate is replaced
        /// by one uniform value.
        /// </summary>
        public object WSMACT_DELTA { get { return _dataRow?["WSMACT_DELTA"]; } set { _dataRow["WSMACT_DELTA"] = value.ToBoolean(); var array = GetWsMacroTechnologyRowsBy(); for (int i = 0; i < array.Length; i++) array[i].WSMACT_DELTA = value.ToBoolean(); OnPropertyChanged("WSMACT_DELTA"); } }
        public object MACF_NAM { get { return _dataRow?["MACF_NAM"]; } }
        /// <summary>
        /// ENABLED setters raise no notification here because SetMacroTechnologyEnabledTo raises
        /// them itself and may also move the DEFAULT flag to another technology.
        /// </summary>
        public object TECH_OXYCUTTING_ENABLED { get { return _dataRow?["TECH_OXYCUTTING_ENABLED"]; } set { SetMacroTechnologyEnabledTo(MacroTechnology.TECH_OXYCUTTING, value.ToBoolean()); } }
        /// <summary>
        /// DEFAULT setters pass updateAll true so that a mixed -1 value is still written when its
        /// boolean form already equals the new value.
        /// </summary>
        public object TECH_OXYCUTTING_DEFAULT { get { return _dataRow?["TECH_OXYCUTTING_DEFAULT"]; } set { SetMacroTechnologyDefaultTo(MacroTechnology.TECH_OXYCUTTING, value.ToBoolean(), true); OnPropertyChanged("TECH_OXYCUTTING_DEFAULT"); } }
        public object TECH_PLASMA_DEFAULT { get { return _dataRow?["TECH_PLASMA_DEFAULT"]; } set { if (_dataRow != null) { SetMacroTechnologyDefaultTo(MacroTechnology.TECH_PLASMA, value.ToBoolean(), true); OnPropertyChanged("TECH_PLASMA_DEFAULT"); } } }
        public object TECH_PLASMA_ENABLED { get { return _dataRow?["TECH_PLASMA_ENABLED"]; } set { SetMacroTechnologyEnabledTo(MacroTechnology.TECH_PLASMA, value.ToBoolean()); } }
        public object TECH_MILLING_ENABLED { get { return _dataRow?["TECH_MILLING_ENABLED"]; } set { SetMacroTechnologyEnabledTo(MacroTechnology.TECH_MILLING, value.ToBoolean()); } }
        public object TECH_MILLING_DEFAULT { get { return _dataRow?["TECH_MILLING_DEFAULT"]; } set { if (_dataRow != null) { SetMacroTechnologyDefaultTo(MacroTechnology.TECH_MILLING, value.ToBoolean(), true); OnPropertyChanged("TECH_MILLING_DEFAULT"); } } }
        public object TECH_NOTCH_ENABLED { get { return _dataRow?["TECH_NOTCH_ENABLED"]; } set { SetMacroTechnologyEnabledTo(MacroTechnology.TECH_NOTCH, value.ToBoolean()); } }
        public object TECH_NOTCH_DEFAULT { get { return _dataRow?["TECH_NOTCH_DEFAULT"]; } set { SetMacroTechnologyDefaultTo(MacroTechnology.TECH_NOTCH, value.ToBoolean(), true); OnPropertyChanged("TECH_NOTCH_DEFAULT"); } }
        /// <summary>
        /// These return the int from IsMacroTechnologyPossible (0, 1 or 2), not a boolean; only 1
        /// lets CanSetMacroTechnologyTo allow edits.
        /// </summary>
        public object TECH_OXYCUTTING_POSSIBLE => IsMacroTechnologyPossible(MacroTechnology.TECH_OXYCUTTING);
        public object TECH_PLASMA_POSSIBLE => IsMacroTechnologyPossible(MacroTechnology.TECH_PLASMA);
        public object TECH_MILLING_POSSIBLE => IsMacroTechnologyPossible(MacroTechnology.TECH_MILLING);
        public object TECH_NOTCH_POSSIBLE => IsMacroTechnologyPossible(MacroTechnology.TECH_NOTCH);
        /// <summary>
        /// Category of the first details row, or null when the details array is null or empty.
        /// </summary>
        public object PROFIL => _wsMacroDetailsRows?.Count() > 0 ? (object)_wsMacroDetailsRows.FirstOrDefault().WSMACD_CAT : null;
        public object WS_ID => _dataRow["WS_ID"];
        public WsMacro_Row WsMacroRow => _wsMacroRow;
        public WsMacroDetails_Row[] WsMacroDetailsRows => _wsMacroDetailsRows;
        public WsMacroPosition_Row[] WsMacroPositionRows => _wsMacroPositionRows;
        public WsMacroTechnology_Row[] WsMacroTechnologyRows => _wsMacroTechnologyRows;
        /// <summary>
        /// Takes the technology rows flagged both default and enabled (both equal to 1) and returns
        /// the first distinct technology in row order, or TECH_UNDEFINED when there is none;
        /// SetMacroTechnologyEnabledTo relies on that value to decide whether a newly enabled
        /// technology must become the default.
        /// </summary>
        public MacroTechnology EnabledDefaultTechnology
        {
            get
            {
                if (_wsMacroTechnologyRows == null) throw new NullReferenceException("Workshop Abtechnology is not defined.");
                var defaultTechRow = _wsMacroTechnologyRows.Where(wsMacroTechRow => wsMacroTechRow.WSMACT_DEFAULT.ToInt32() == 1 && wsMacroTechRow.WSMACT_ENABLED.ToInt32() == 1);
                var allDefaultTechs = defaultTechRow.Select(wsMacroTechRow => (MacroTechnology)wsMacroTechRow.WSMACT_TECHNO.ToInt32()).Distinct().ToArray();
                if (allDefaultTechs.Length == 0) return MacroTechnology.TECH_UNDEFINED;
                return allDefaultTechs[0];
            }
        }
        /// <summary>
        /// Distinct technologies that have at least one enabled row, in row order.
        /// </summary>
        public MacroTechnology[] EnabledTechnologies
        {
            get
            {
                if (_wsMacroTechnologyRows == null) throw new NullReferenceException("Workshop Abtechnology is not defined.");
                var defaultTechRow = _wsMacroTechnologyRows.Where(wsMacroTechRow => wsMacroTechRow.WSMACT_ENABLED.ToInt32() == 1);
                return defaultTechRow.Select(wsMacroTechRow => (MacroTechnology)wsMacroTechRow.WSMACT_TECHNO.ToInt32()).Distinct().ToArray();
            }
        }
        /// <summary>
        /// Distinct technologies that have any row at all, whatever their flags.
        /// </summary>
        public MacroTechnology[] MacroTechnologies
        {
            get
            {
                if (_wsMacroTechnologyRows == null) throw new NullReferenceException("Workshop Abtechnology is not defined.");
                var techRows = _wsMacroTechnologyRows.Select(wsMacroTechRow => (MacroTechnology)wsMacroTechRow.WSMACT_TECHNO.ToInt32()).Distinct().ToArray();
                return techRows;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public SP_DataRow AggregatedRawData => _dataRow;
        /// <summary>
        /// A technology counts as allowed as soon as one technology row carries its code,
        /// regardless of its enabled or default flags.
        /// </summary>
        public bool IsMacroTechnologyAllowed(MacroTechnology macroTechnology)
        {
            if (_wsMacroTechnologyRows == null) throw new Exception("The object was updated with complete technologies.");
            return _wsMacroTechnologyRows.FirstOrDefault(row => row.WSMACT_TECHNO.ToInt32() == (int)macroTechnology) != null;
        }
        /// <summary>
        /// Without an argument returns all rows, otherwise only the rows of that technology, each
        /// time as a new array; returns null when the rows are null, and callers that loop over the
        /// result then fail.
        /// </summary>
        public WsMacroTechnology_Row[] GetWsMacroTechnologyRowsBy(MacroTechnology? macroTechnology = null)
        {
            if (_wsMacroTechnologyRows == null) return null;
            if (macroTechnology != null) return _wsMacroTechnologyRows.Where(wsMacroTechRow => wsMacroTechRow.WSMACT_TECHNO.ToInt32() == (int)macroTechnology.Value).ToArray();
            return _wsMacroTechnologyRows.ToArray();
        }
        /// <summary>
        /// Summarises WSMACT_ENABLED over the technology's rows: rows 1,1 give 1, rows 0,0 give 0,
        /// rows 1,0 give -1, and a technology with no row gives 2; the all-ones test comes first,
        /// so 1 wins over 0.
        /// </summary>
        public int GetWsMacroTechnologyEnabledState(MacroTechnology macroTechnology)
        {
            if (_wsMacroTechnologyRows == null || _wsMacroTechnologyRows.Count() == 0) throw new ArgumentException("No WsMacroTechnologyRow found.");
            if (!IsMacroTechnologyAllowed(macroTechnology)) return 2;

            var macroTechRows = GetWsMacroTechnologyRowsBy(macroTechnology);
            bool allFalse = macroTechRows.All(wsMacroTechRow => wsMacroTechRow.WSMACT_ENABLED.ToInt32() == 0);
            if (macroTechRows.All(wsMacroTechRow => wsMacroTechRow.WSMACT_ENABLED.ToInt32() == 1)) return 1;
            if (allFalse) return 0;
            return -1;
        }

        /// <summary>
        /// Same summary as the enabled state, computed over WSMACT_DEFAULT: 1 for all set, 0 for
        /// none, -1 for mixed, 2 when the technology has no row.
        /// </summary>
        public int GetWsMacroTechnologyDefaultEnabledState(MacroTechnology macroTechnology)
        {
            if (_wsMacroTechnologyRows == null || _wsMacroTechnologyRows.Count() == 0) throw new ArgumentException("No WsMacroTechnologyRow found.");
            if (!IsMacroTechnologyAllowed(macroTechnology)) return 2;
            var macroTechRows = GetWsMacroTechnologyRowsBy(macroTechnology);
            bool allFalse = macroTechRows.All(wsMacroTechRow => wsMacroTechRow.WSMACT_DEFAULT.ToInt32() == 0);
            if (macroTechRows.All(wsMacroTechRow => wsMacroTechRow.WSMACT_DEFAULT.ToInt32() == 1)) return 1;
            if (allFalse) return 0;
            return -1;
        }

        /// <summary>
        /// Counts rows with WSMACT_DELTA true: with 3 rows, 3 true gives 1, 2 true gives -1 and 0
        /// true gives 0; an empty array has count 0 equal to length 0 and so gives 1.
        /// </summary>
        public int GetWsMacroTechnologyDeltaState()
        {
            if (_wsMacroTechnologyRows == null) throw new ArgumentNullException($"The WorkshopViewRow is not complete");
            var allDeltaTrue = _wsMacroTechnologyRows.Where(wsMacroTechRow => wsMacroTechRow.WSMACT_DELTA.ToBoolean());
            bool allTrue = allDeltaTrue.Count() == _wsMacroTechnologyRows.Length;
            bool traitement = allDeltaTrue.Count() > 0 && allDeltaTrue.Count() < _wsMacroTechnologyRows.Length;
            if (allTrue) return 1;
            if (traitement) return -1;
            return 0;
        }

        /// <summary>
        /// Returns 1 when the global Param switch for the technology is on and the technology has
        /// rows, 0 when the switch is on but no row exists; when the switch is off the answer
        /// depends on the data row's ENABLED column (Item1) as below.
        /// </summary>
        public int IsMacroTechnologyPossible(MacroTechnology macroTechnology)
        {
            if (_dataRow == null) throw new NullReferenceException("No WorkshopViewRow found.");
            var macroFieldName = MacroHelper.GetMacroFieldsInfos(macroTechnology).Item1;
            bool isMacroActive;
            switch (macroTechnology)
            {
                case MacroTechnology.TECH_OXYCUTTING: isMacroActive = Param.MacroOxy; break;
                case MacroTechnology.TECH_PLASMA: isMacroActive = Param.MacroPlasma; break;
                case MacroTechnology.TECH_MILLING: isMacroActive = Param.MacroMilling; break;
                case MacroTechnology.TECH_NOTCH: isMacroActive = Param.MacroNotch; break;
                // TECH_UNDEFINED and any other value throw, so every caller must pass one of the
                // four concrete technologies.
                default: throw new ArgumentException($"There is no possible state given for {macroTechnology}.");
            }

            if (!isMacroActive)
            {
                if (_dataRow[macroFieldName] == DBNull.Value) return 0;
                // With the switch off, a non-null ENABLED value of at least -1 together with
                // MAC_POSSIBLE of at most 1 gives 2; anything else gives 0.
                if (_dataRow[macroFieldName].ToInt32(-99) >= -1 && _dataRow["MAC_POSSIBLE"].ToInt32(-99) <= 1) return 2;
                return 0;
            }
            if (!IsMacroTechnologyAllowed(macroTechnology)) return 0;
            return 1;
        }
        /// <summary>
        /// Decides editability by name: identifiers, the profile and the _POSSIBLE columns are
        /// always read-only and MATERIAL_CAT is always editable; ENABLED and DEFAULT columns depend
        /// on whether their technology can be set.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName == "WSMAC_ID" || propertyName == "PROFIL" || propertyName == "CutType") return true;
            if (propertyName == "TECH_OXYCUTTING_POSSIBLE" || propertyName == "TECH_PLASMA_POSSIBLE" || propertyName == "TECH_MILLING_POSSIBLE" || propertyName == "TECH_NOTCH_POSSIBLE") return true;
            if (propertyName == "MATERIAL_CAT") return false;
            // Plain substring tests, so any name containing ENABLED or DEFAULT is mapped to a
            // technology through MacroHelper.
            bool isEnabledTechnology = propertyName.Contains("ENABLED");
            bool isDefaultTechnology = propertyName.Contains("DEFAULT");
            if (isDefaultTechnology || isEnabledTechnology)
            {
                var macroTechnology = MacroHelper.GetMacroTechnologyFromFieldName(propertyName);
                var canSetTechnology = CanSetMacroTechnologyTo(macroTechnology);
                // An ENABLED column is editable exactly when IsMacroTechnologyPossible returns 1.
                if (isEnabledTechnology) return !canSetTechnology;

                if (isDefaultTechnology && canSetTechnology)
                {
                    // A mixed -1 default stays editable so the user can resolve it to one value.
                    if (this[propertyName].ToInt32() == -1) return false;

                    var oopositPropertyName = propertyName.Replace("DEFAULT", "ENABLED");
                    // Otherwise a default is editable only while its own ENABLED column is true:
                    // TECH_PLASMA_DEFAULT is read-only while TECH_PLASMA_ENABLED is false.
                    return !this[oopositPropertyName].ToBoolean();
                }
            }
            // Every other name, including WSMACT_DELTA and DEFAULT columns whose technology cannot
            // be set, is reported read-only.
            return true;
        }
        /// <summary>
        /// True only for possibility state 1; states 0 and 2 both forbid setting.
        /// </summary>
        public bool CanSetMacroTechnologyTo(MacroTechnology macroTechnology)
        {
            if (IsMacroTechnologyPossible(macroTechnology) == 1) return true;
            return false;
        }
        public bool CanDeleteObject()
        {
            return true;
        }
        protected void OnPropertyChanged(string propertyname)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyname));
        }
        /// <summary>
        /// Sets one technology's DEFAULT column (Item2) and the WSMACT_DEFAULT flag of its rows;
        /// turning a default on clears the defaults of the other enabled technologies listed in
        /// Item3, so at most one enabled technology is default.
        /// </summary>
        private void SetMacroTechnologyDefaultTo(MacroTechnology macroTechnology, bool value, bool updateAll = false)
        {
            if (macroTechnology == MacroTechnology.TECH_UNDEFINED) return;
            var macroFields = MacroHelper.GetMacroFieldsInfos(macroTechnology);
            // & binds tighter than &&: the branch runs when value is true, the ENABLED column is
            // false and not -1, so asking a disabled technology to become default instead forces
            // its default to false.
            if (!this[macroFields.Item1].ToBoolean() & value && this[macroFields.Item1].ToInt32() != -1)
            {
                this[macroFields.Item2] = false;
                OnPropertyChanged(macroFields.Item2);
                var technoRows = GetWsMacroTechnologyRowsBy(macroTechnology);
                for (int i = 0; i < technoRows.Length; ++i)
                    technoRows[i].WSMACT_DEFAULT = 0;
                return;
            }

            // Writes only on a real change, or when the stored default is -1 and updateAll is set;
            // without that second case a mixed value whose boolean form equals value would stay
            // mixed.
            if (_dataRow[macroFields.Item2].ToBoolean() != value || (_dataRow[macroFields.Item2].ToInt32() == -1 && updateAll))
            {
                _dataRow[macroFields.Item2] = value;//Set the technology defaultproperty
                OnPropertyChanged(macroFields.Item2);
                var technoRows = GetWsMacroTechnologyRowsBy(macroTechnology);
                for (int i = 0; i < technoRows.Length; ++i)
                    technoRows[i].WSMACT_DEFAULT = value;

                //update the possibles defaults if the current value is set to true, else ignore to keep last default one
                if (_dataRow[macroFields.Item2].ToBoolean())
                {
                    var possibleDefaults = macroFields.Item3;
                    // Item3 entries are treated as DEFAULT field names here; each one's ENABLED
                    // column is found by textual replacement.
                    for (int i = 0; i < possibleDefaults.Length; i++)
                    {
                        var possibleDefaultField = possibleDefaults[i];
                        var enabledField = possibleDefaultField.Replace("DEFAULT", "ENABLED");

                        // Disabled technologies are skipped, so only enabled ones lose their
                        // default.
                        if (!_dataRow[enabledField].ToBoolean()) continue;
                        _dataRow[possibleDefaultField] = false;
                        OnPropertyChanged(possibleDefaultField);

                        var technology = MacroHelper.GetMacroTechnologyFromFieldName(enabledField);
                        var defaultTechnology = GetWsMacroTechnologyRowsBy(technology);
                        for (int t = 0; t < defaultTechnology.Length; t++)
                            defaultTechnology[t].WSMACT_DEFAULT = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Sets one technology's ENABLED column (Item1) and the rows' WSMACT_ENABLED, then fixes up
        /// defaults: a disabled technology loses its default and hands it to another enabled one,
        /// and an enabled technology becomes default when none exists.
        /// </summary>
        private void SetMacroTechnologyEnabledTo(MacroTechnology macroTechnology, bool value)
        {
            if (macroTechnology == MacroTechnology.TECH_UNDEFINED) return;
            bool enabledChanged = false;
            bool defaultReset = false;
            var macroFields = MacroHelper.GetMacroFieldsInfos(macroTechnology);
            // A stored -1 (mixed) always triggers a write so every row receives the same value.
            if (_dataRow[macroFields.Item1].ToBoolean() != value || _dataRow[macroFields.Item1].ToInt32() == -1)
            {
                _dataRow[macroFields.Item1] = value;
                OnPropertyChanged(macroFields.Item1);
                var technoRows = GetWsMacroTechnologyRowsBy(macroTechnology);
                for (int i = 0; i < technoRows.Length; ++i)
                    technoRows[i].WSMACT_ENABLED = value;
                enabledChanged = true;
            }

            // Tested on the value now stored, so this also runs when disabling was a no-op because
            // the column was already false.
            if (!_dataRow[macroFields.Item1].ToBoolean())
            {
                if (_dataRow[macroFields.Item2].ToBoolean())
                {
                    _dataRow[macroFields.Item2] = false;
                    OnPropertyChanged(macroFields.Item2);
                    defaultReset = true;
                    var technoRows = GetWsMacroTechnologyRowsBy(macroTechnology);
                    for (int i = 0; i < technoRows.Length; ++i)
                        technoRows[i].WSMACT_DEFAULT = 0;
                }

                // The default is handed on only when this call both disabled the technology and
                // removed its default, not when it was already disabled.
                if (enabledChanged && defaultReset)
                {
                    var t = macroFields.Item3;
                    for (int i = 0; i < t.Length; i++)
                    {
                        var opositTec = t[i];
                        var oppositTechField = opositTec.Replace("ENABLED", "DEFAULT");

                        // Item3 entries may be ENABLED or DEFAULT names; both replacements give
                        // the matching ENABLED and DEFAULT fields, and disabled candidates are
                        // skipped.
                        if (!_dataRow[opositTec.Replace("DEFAULT", "ENABLED")].ToBoolean()) continue;

                        _dataRow[oppositTechField] = true;

                        var technology = MacroHelper.GetMacroTechnologyFromFieldName(opositTec);
                        var defaultTechnology = GetWsMacroTechnologyRowsBy(technology);
                        for (int n = 0; n < defaultTechnology.Length; n++)
                        {
                            var techRow = defaultTechnology[n];
                            // The rows of the candidate are flagged enabled as well as default,
                            // matching its ENABLED column already read as true.
                            techRow.WSMACT_DEFAULT = 1;
                            techRow.WSMACT_ENABLED = 1;
                        }
                        OnPropertyChanged(oppositTechField);
                        // Only the first enabled candidate in Item3 order receives the default.
                        break;
                    }
                }
            }
            else if (EnabledDefaultTechnology == MacroTechnology.TECH_UNDEFINED)
            {
                // Reached when the technology is now enabled and no row is both enabled and
                // default; EnabledDefaultTechnology throws when the rows are null.
                _dataRow[macroFields.Item2] = true;
                OnPropertyChanged(macroFields.Item2);
                var macroTechRows = GetWsMacroTechnologyRowsBy(macroTechnology);
                for (int i = 0; i < macroTechRows.Length; ++i)
                    macroTechRows[i].WSMACT_DEFAULT = 1;
            }

            // Raised on every call, even without changes, so views of the DEFAULT column re-read
            // it after any enabled edit.
            OnPropertyChanged(macroFields.Item2);
        }

        /// <summary>
        /// Runs once from the constructor and writes through the string indexer, so the ENABLED and
        /// DEFAULT handling there applies; it walks every enum value, including TECH_UNDEFINED.
        /// </summary>
        private void UpdateStates()
        {
            var macroTechnologies = (MacroTechnology[])Enum.GetValues(typeof(MacroTechnology));
            for (var m = 0; m < macroTechnologies.Length; m++)
            {
                var macroTechnology = macroTechnologies[m];
                var macroFields = MacroHelper.GetMacroFieldsInfos(macroTechnology);
                if (IsMacroTechnologyAllowed(macroTechnology))
                {
                    // Called only for allowed technologies, so these return 1, 0 or -1, never 2.
                    var enabledValue = GetWsMacroTechnologyEnabledState(macroTechnology);
                    var defaultEnabledValue = GetWsMacroTechnologyDefaultEnabledState(macroTechnology);
                    this[macroFields.Item1] = enabledValue;
                    this[macroFields.Item2] = defaultEnabledValue;
                }
                else if (macroTechnology != MacroTechnology.TECH_UNDEFINED)
                {
                    // Technologies without rows get 0 in both columns; TECH_UNDEFINED is left
                    // untouched when it has no rows.
                    this[macroFields.Item1] = 0;
                    this[macroFields.Item2] = 0;
                }
            }

            // Stores the 1/-1/0 delta summary directly in the data row, bypassing the WSMACT_DELTA
            // property and its row updates.
            var deltaValue = GetWsMacroTechnologyDeltaState();
            _dataRow["WSMACT_DELTA"] = deltaValue;
            // Reads back through the indexer and replaces DBNull with 0 so later ToBoolean calls
            // on the delta see a value.
            if (this["WSMACT_DELTA"] == DBNull.Value) _dataRow["WSMACT_DELTA"] = 0;
        }
        /// <summary>
        /// String access to the data row; _POSSIBLE keys are computed rather than read, and the
        /// setter only handles WSMAC_ID and the eight ENABLED and DEFAULT columns.
        /// </summary>
        public object this[string key]
        {
            get
            {
                if (key.Contains("_POSSIBLE"))
                {
                    switch (key)
                    {
                        case "TECH_OXYCUTTING_POSSIBLE": return TECH_OXYCUTTING_POSSIBLE;
                        case "TECH_PLASMA_POSSIBLE": return TECH_PLASMA_POSSIBLE;
                        case "TECH_MILLING_POSSIBLE": return TECH_MILLING_POSSIBLE;
                        case "TECH_NOTCH_POSSIBLE": return TECH_NOTCH_POSSIBLE;
                        // Any other key containing _POSSIBLE throws instead of falling through to
                        // the data row.
                        default: throw new ArgumentException("Unknown key " + key + " can't be treaten.");
                    }
                }
                return _dataRow[key];
            }
            set
            {
                // WSMAC_ID is written here and execution continues, so MacroHelper is still asked
                // to map the key to a technology for every key.
                if (key == "WSMAC_ID") { _dataRow["WSMAC_ID"] = value; OnPropertyChanged("WSMAC_ID"); };
                var tech = MacroHelper.GetMacroTechnologyFromFieldName(key);
                var macroFields = MacroHelper.GetMacroFieldsInfos(tech);
                switch (key)
                {
                    case "TECH_OXYCUTTING_DEFAULT":
                    case "TECH_PLASMA_DEFAULT":
                    case "TECH_MILLING_DEFAULT":
                    case "TECH_NOTCH_DEFAULT":
                        // A DBNull default is first stored as given, so its tri-state value lands
                        // unchanged, and then goes through SetMacroTechnologyDefaultTo without
                        // updateAll.
                        if (_dataRow[key] == DBNull.Value) _dataRow[key] = value;
                        SetMacroTechnologyDefaultTo(tech, value.ToBoolean());
                        break;
                    case "TECH_OXYCUTTING_ENABLED":
                    case "TECH_PLASMA_ENABLED":
                    case "TECH_MILLING_ENABLED":
                    case "TECH_NOTCH_ENABLED":
                        // A DBNull ENABLED column takes the value as given, as UpdateStates does
                        // with 1, 0 or -1; otherwise the value goes through ToBoolean into
                        // SetMacroTechnologyEnabledTo, which can change the DEFAULT columns too.
                        if (_dataRow[key] == DBNull.Value)
                        {
                            _dataRow[key] = value;
                            OnPropertyChanged(key);
                        }
                        else SetMacroTechnologyEnabledTo(tech, value.ToBoolean());
                        break;
                }
            }
        }
        /// <summary>
        /// Reads or writes a technology's ENABLED column by enum value, after checking that
        /// technology rows exist.
        /// </summary>
        public object this[MacroTechnology macroTechnology]
        {
            get
            {
                if (_wsMacroTechnologyRows == null) throw new ArgumentNullException("WorkshopWsMacroTechnology is not defined");
                switch (macroTechnology)
                {
                    case MacroTechnology.TECH_OXYCUTTING: return TECH_OXYCUTTING_ENABLED;
                    case MacroTechnology.TECH_PLASMA: return TECH_PLASMA_ENABLED;
                    case MacroTechnology.TECH_MILLING: return TECH_MILLING_ENABLED;
                    case MacroTechnology.TECH_NOTCH: return TECH_NOTCH_ENABLED;
                    // TECH_UNDEFINED and any other value read as -1.
                    default: return -1;
                }
            }
            set
            {
                if (_wsMacroTechnologyRows == null) throw new ArgumentNullException($"The WorkshopViewRow is not complete");
                // Values other than the four technologies are ignored on write.
                switch (macroTechnology)
                {
                    case MacroTechnology.TECH_OXYCUTTING:
                    case MacroTechnology.TECH_PLASMA:
                    case MacroTechnology.TECH_MILLING:
                    case MacroTechnology.TECH_NOTCH:
                        SetMacroTechnologyEnabledTo(macroTechnology, value.ToBoolean());
                        break;
                }
            }
        }
    }
}
