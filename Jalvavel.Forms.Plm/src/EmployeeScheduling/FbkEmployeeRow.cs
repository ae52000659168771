/*
 * Presents one employee's week of feedback-type time as seven bindable day values, each backed by
 * EmployeeFbkTyp records that are kept in step with the edited values. The constructor reads
 * existing records for each day through LoadDay and passes each result through its day setter,
 * whose UpdateDay call adds, updates or removes table records to match the value list. Row 0 of
 * the feedback-type table is treated as the default type everywhere, and each day's default time
 * comes from the schedule details through GetScheduledSeconds. Setting ScdId clears the week and
 * seeds a default entry, while IDataErrorInfo and IsReadOnlyProperty expose over-time errors and
 * locked days.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ValvoNia.Base.Data;
using ElnoRa.Data.Alridex.FbkEmployee;
using NormeLin.Base.Employee;
using NormeLin.Plm.Feedback.Feedback_Type;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkResource.ScheduleDet;
using NormeLin.Plm.EmployeeFbkTyp;
using System.ComponentModel;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.EmployeeScheduling
{
    /// <summary>
    /// The tables passed to the constructor are written to directly, so every day setter and ScdId
    /// change alters records in those shared tables rather than in a private copy.
    /// </summary>
    public class FbkEmployeeRow : INotifyPropertyChanged, IReadOnlyPropertyObject, IDataErrorInfo
    {
        /// <summary>
        /// Day index n means _startWeek.AddDays(n), so index 0 is this date. Record dates are
        /// matched to it with exact DateTime equality, so the time of day must match too.
        /// </summary>
        private DateTime _startWeek = DateTime.MinValue;
        private Employee_Row _employeeRow = null;

        /// <summary>
        /// Shared by all seven days: once ResetDay seeds a default entry for one day, the rest of
        /// that reset seeds none. Only the ScdId setter clears it.
        /// </summary>
        private bool _defaultValueAdded = false;

        /// <summary>
        /// Row 0 of _feedbackTypeTable is the default type, so that table must hold at least one
        /// row before any day is loaded or edited.
        /// </summary>
        private EmployeeFbkTyp_Table _employeeFbkTypTable;
        private ScheduleDet_Table _scheduleDetTable;
        private Feedback_Type_Table _feedbackTypeTable;
        private Ws_Table _wsTable;

        /// <summary>
        /// -1 means no schedule known yet. It is filled from the first record of this employee that
        /// LoadDay or UpdateDay finds, or by the ScdId setter.
        /// </summary>
        private int _scdId = -1;
        /// <summary>
        /// A day value stays null when the employee was not employed that day. Null days are
        /// skipped by UpdateDay and ResetDay and are read-only.
        /// </summary>
        private FbkTypeEmployeeValue _monday = null;
        private FbkTypeEmployeeValue _tuesday = null;
        private FbkTypeEmployeeValue _wednesday = null;
        private FbkTypeEmployeeValue _thursday = null;
        private FbkTypeEmployeeValue _friday = null;
        private FbkTypeEmployeeValue _saturday = null;
        private FbkTypeEmployeeValue _sunday = null;
        /// <summary>
        /// Each day maps a feedback type id to the record standing for that type on that date.
        /// UpdateDay uses it to tell new types from existing ones and to find records to delete.
        /// </summary>
        private Dictionary<int, EmployeeFbkTyp_Row> _mondayRows = null;
        private Dictionary<int, EmployeeFbkTyp_Row> _tuesdayRows = null;
        private Dictionary<int, EmployeeFbkTyp_Row> _wednesdayRows = null;
        private Dictionary<int, EmployeeFbkTyp_Row> _thursdayRows = null;
        private Dictionary<int, EmployeeFbkTyp_Row> _fridayRows = null;
        private Dictionary<int, EmployeeFbkTyp_Row> _saturdayRows = null;
        private Dictionary<int, EmployeeFbkTyp_Row> _sundayRows = null;

        /// <summary>
        /// Translated prefix for the over-time message built by GetMaxTimeError.
        /// </summary>
        private string _maxTimeText = string.Empty;

        /// <summary>
        /// Fallback schedule id that ScdId returns while _scdId is below 1, used only when it is
        /// positive.
        /// </summary>
        private int _defaultScdId = -1;

        public event PropertyChangedEventHandler PropertyChanged;

        public FbkEmployeeRow(Employee_Row employeeRow, DateTime startWeek, EmployeeFbkTyp_Table employeeFbkTypTable, ScheduleDet_Table scheduleDetTable, Feedback_Type_Table feedbackTypeTable, Ws_Table wsTable, int defaultScdId)
        {
            _scheduleDetTable = scheduleDetTable;

            _feedbackTypeTable = feedbackTypeTable;

            _employeeRow = employeeRow;

            _startWeek = startWeek;

            _employeeFbkTypTable = employeeFbkTypTable;

            _wsTable = wsTable;

            _maxTimeText = Traduction.TradWord("MaxTimeText");

            _defaultScdId = defaultScdId;

            // The day dictionaries must exist before LoadWeek runs, because LoadDay and the day
            // setters fill them.
            _mondayRows = new Dictionary<int, EmployeeFbkTyp_Row>();

            _tuesdayRows = new Dictionary<int, EmployeeFbkTyp_Row>();

            _wednesdayRows = new Dictionary<int, EmployeeFbkTyp_Row>();

            _thursdayRows = new Dictionary<int, EmployeeFbkTyp_Row>();

            _fridayRows = new Dictionary<int, EmployeeFbkTyp_Row>();

            _saturdayRows = new Dictionary<int, EmployeeFbkTyp_Row>();

            _sundayRows = new Dictionary<int, EmployeeFbkTyp_Row>();

            // Runs last because loading reads every table and field assigned above.
            LoadWeek();
        }

        /// <summary>
        /// Loads a day only when EMP_DAT_IN is on or before it and EMP_DAT_OUT is empty or on or
        /// after it. For example, with EMP_DAT_IN on the week's Wednesday, Monday and Tuesday stay
        /// null.
        /// </summary>
        private void LoadWeek()
        {
            if (_employeeRow.EMP_DAT_IN.ToDateTime() <= _startWeek)
            {
                if (_employeeRow.EMP_DAT_OUT.IsNullOrDbNull() || _employeeRow.EMP_DAT_OUT.ToDateTime() >= _startWeek)
                {
                    // Assigning through the property runs the setter, so UpdateDay sets the
                    // defaults and reconciles records right after loading.
                    Monday = LoadDay(_monday, 0, _mondayRows);
                }
            }
            if (_employeeRow.EMP_DAT_IN.ToDateTime() <= _startWeek.AddDays(1))
            {
                if (_employeeRow.EMP_DAT_OUT.IsNullOrDbNull() || _employeeRow.EMP_DAT_OUT.ToDateTime() >= _startWeek.AddDays(1))
                {
                    Tuesday = LoadDay(_tuesday, 1, _tuesdayRows);
                }
            }
            if (_employeeRow.EMP_DAT_IN.ToDateTime() <= _startWeek.AddDays(2))
            {
                if (_employeeRow.EMP_DAT_OUT.IsNullOrDbNull() || _employeeRow.EMP_DAT_OUT.ToDateTime() >= _startWeek.AddDays(2))
                {
                    Wednesday = LoadDay(_wednesday, 2, _wednesdayRows);
                }
            }
            if (_employeeRow.EMP_DAT_IN.ToDateTime() <= _startWeek.AddDays(3))
            {
                if (_employeeRow.EMP_DAT_OUT.IsNullOrDbNull() || _employeeRow.EMP_DAT_OUT.ToDateTime() >= _startWeek.AddDays(3))
                {
                    Thursday = LoadDay(_thursday, 3, _thursdayRows);
                }
            }
            if (_employeeRow.EMP_DAT_IN.ToDateTime() <= _startWeek.AddDays(4))
            {
                if (_employeeRow.EMP_DAT_OUT.IsNullOrDbNull() || _employeeRow.EMP_DAT_OUT.ToDateTime() >= _startWeek.AddDays(4))
                {
                    Friday = LoadDay(_friday, 4, _fridayRows);
                }
            }
            if (_employeeRow.EMP_DAT_IN.ToDateTime() <= _startWeek.AddDays(5))
            {
                if (_employeeRow.EMP_DAT_OUT.IsNullOrDbNull() || _employeeRow.EMP_DAT_OUT.ToDateTime() >= _startWeek.AddDays(5))
                {
                    Saturday = LoadDay(_saturday, 5, _saturdayRows);
                }
            }
            if (_employeeRow.EMP_DAT_IN.ToDateTime() <= _startWeek.AddDays(6))
            {
                if (_employeeRow.EMP_DAT_OUT.IsNullOrDbNull() || _employeeRow.EMP_DAT_OUT.ToDateTime() >= _startWeek.AddDays(6))
                {
                    Sunday = LoadDay(_sunday, 6, _sundayRows);
                }
            }
        }

        /// <summary>
        /// Scans all of the employee's records and keeps those dated exactly on the requested day,
        /// collecting them both as FTEValue entries and in the day dictionary.
        /// </summary>
        private FbkTypeEmployeeValue LoadDay(FbkTypeEmployeeValue valueDay, int day, Dictionary<int, EmployeeFbkTyp_Row> dictionaryDay)
        {
            valueDay = new FbkTypeEmployeeValue();
            EmployeeFbkTyp_Row[] rows = _employeeFbkTypTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32());
            if (rows != null && rows.Length > 0)
            {
                foreach (EmployeeFbkTyp_Row row in rows)
                {
                    // Takes SCD_ID from the first record of this employee, whatever its date.
                    if (_scdId == -1)
                    {
                        _scdId = row.SCD_ID.ToInt32();
                    }
                    if (row.EFB_DATE.ToDateTime() == _startWeek.AddDays(day))
                    {
                        // Dictionary.Add throws ArgumentException when the same feedback type
                        // occurs twice on one date, so at most one record per type per day is
                        // expected.
                        dictionaryDay.Add(row.FDB_TYP_ID.ToInt32(), row);
                        FTEValue fte = new FTEValue
                        {
                            IdFbt = row.FDB_TYP_ID.ToInt32(),
                            NameFbt = row.FDB_TYP_NAM.ToString(),
                            Time = row.EFB_DUR.ToDouble(0d)
                        };
                        valueDay.Values.Add(fte);
                        // A single entry of any type other than the default marks the whole day as
                        // not default.
                        if (fte.IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            valueDay.IsDefaultValue = false;
                        }
                    }
                }
            }
            return valueDay;
        }
        /// <summary>
        /// Makes the table match valueDay for one day: missing types get new records, changed
        /// durations are written back, and tracked records absent from the value list are deleted
        /// or turned into the default type.
        /// </summary>
        private void UpdateDay(Dictionary<int, EmployeeFbkTyp_Row> dictionaryDay, FbkTypeEmployeeValue valueDay, int day)
        {
            EmployeeFbkTyp_Row row = null;
            if (valueDay != null)
            {
                EmployeeFbkTyp_Row[] rows = _employeeFbkTypTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32());
                if (rows != null && rows.Count() > 0 && _scdId == -1)
                {
                    _scdId = rows[0].SCD_ID.ToInt32();
                }
                // Runs before any record is written so that MaxTimeDefault and the default fields
                // reflect the current ScdId. The conversion branch below writes MaxTimeDefault
                // into the record.
                InitDefaultValue(valueDay, day);

                foreach (FTEValue fTE in valueDay.Values)
                {
                    // Only types with no tracked record get a new row. Existing types are
                    // rewritten only when their duration differs from the record's EFB_DUR.
                    if (!dictionaryDay.ContainsKey(fTE.IdFbt))
                    {
                        dictionaryDay = AddDayRow(fTE, dictionaryDay, day);
                    }
                    else
                    {
                        if (fTE.Time != dictionaryDay[fTE.IdFbt].EFB_DUR.ToDouble(0d))
                        {

                            // The filter narrows to this employee and type, and the loop then
                            // keeps only records dated on this day.
                            EmployeeFbkTyp_Row[] rowsDay = _employeeFbkTypTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32() + "AND FDB_TYP_ID=" + fTE.IdFbt);
                            for (int j = 0; j < rowsDay.Length; j++)
                            {
                                row = rowsDay[j];
                                if (row.EFB_DATE.ToDateTime() == _startWeek.AddDays(day))
                                {
                                    row.EFB_DUR = fTE.Time;
                                    dictionaryDay[fTE.IdFbt].EFB_DUR = fTE.Time;
                                }
                            }
                        }
                    }
                }
                // Keys to drop are gathered here and removed after the loop, since removing from a
                // Dictionary while enumerating it throws InvalidOperationException.
                List<int> Lrow = new List<int>();
                foreach (KeyValuePair<int, EmployeeFbkTyp_Row> entry in dictionaryDay)
                {
                    FTEValue fTE = new FTEValue
                    {
                        IdFbt = entry.Value.FDB_TYP_ID.ToInt32(),
                        NameFbt = entry.Value.FDB_TYP_NAM.ToString(),
                        Time = entry.Value.EFB_DUR.ToDouble(0d)
                    };
                    // List.Contains decides whether a tracked record still has a matching value,
                    // so the match follows FTEValue's own equality.
                    if (valueDay == null || !valueDay.Values.Contains(fTE))
                    {
                        EmployeeFbkTyp_Row[] rowsDay = _employeeFbkTypTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32() + "AND FDB_TYP_ID=" + fTE.IdFbt);
                        for (int j = 0; j < rowsDay.Length; j++)
                        {
                            row = rowsDay[j];
                            if (row.EFB_DATE.ToDateTime() == _startWeek.AddDays(day))
                            {
                                // When this is the employee's only record in the table, it is kept
                                // and turned into the default type with the day's scheduled time
                                // instead of being deleted. For example, a lone 2-hour record
                                // removed by the user becomes a default record of MaxTimeDefault
                                // seconds.
                                if (_employeeFbkTypTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32()).Count() == 1)
                                {
                                    row.FDB_TYP_ID = _feedbackTypeTable[0].FDB_TYP_ID.ToInt32();
                                    row.EFB_DUR = valueDay.MaxTimeDefault;
                                    entry.Value.FDB_TYP_ID = _feedbackTypeTable[0].FDB_TYP_ID.ToInt32();
                                    entry.Value.EFB_DUR = valueDay.MaxTimeDefault;
                                }
                                else
                                {
                                    _employeeFbkTypTable.Remove(row);
                                    Lrow.Add(entry.Key);
                                }
                            }
                        }
                    }
                }
                // The default flag follows only the first value: a default type first, or an empty
                // list, sets it to true.
                if (valueDay.Values.Count > 0 && valueDay.Values[0].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                {
                    valueDay.IsDefaultValue = false;
                }
                else
                {
                    valueDay.IsDefaultValue = true;
                }
                foreach (int item in Lrow)
                {
                    dictionaryDay.Remove(item);
                }
            }
        }

        /// <summary>
        /// Fills valueDay with the employee's allowed feedback types from the Ws table and the
        /// day's scheduled seconds, and builds the default display text from the lowest allowed
        /// type id.
        /// </summary>
        private void InitDefaultValue(FbkTypeEmployeeValue valueDay, int day)
        {
            Feedback_Type_Row feedbackTypeRow = null;
            // SortedSet removes duplicate ids and orders them ascending, so ElementAt(0) below is
            // the smallest id.
            SortedSet<int> LFbk = new SortedSet<int>();
            int j;
            Ws_Row[] LWs = _wsTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32());
            Ws_Row rowWs;
            for (j = 0; j < LWs.Length; j++)
            {
                rowWs = LWs[j];
                LFbk.Add(rowWs[Ws_Table.Description.Fields.FDB_TYP_ID].ToInt32());
            }

            valueDay.FbkTypIds = LFbk;
            valueDay.IdFbtDefault = _feedbackTypeTable[0].FDB_TYP_ID.ToInt32();
            if (feedbackTypeRow == null && LFbk.Count > 0)
            {
                // First throws InvalidOperationException when no feedback type row has that id.
                feedbackTypeRow = _feedbackTypeTable.Select("FDB_TYP_ID= " + LFbk.ElementAt(0)).First();
            }
            // ScdId may supply the fallback schedule, so the default time can come from
            // _defaultScdId.
            valueDay.MaxTimeDefault = GetScheduledSeconds(day, ScdId.ToInt32());
            if (feedbackTypeRow != null)
            {
                valueDay.DefaultToString = FormatDefault(feedbackTypeRow.FDB_TYP_NAM.ToString(), valueDay.MaxTimeDefault);
            }
        }
        /// <summary>
        /// Creates a table record for one new value on the given day and tracks it under its type
        /// id. The same dictionary instance is returned.
        /// </summary>
        private Dictionary<int, EmployeeFbkTyp_Row> AddDayRow(FTEValue fTE, Dictionary<int, EmployeeFbkTyp_Row> dictionaryDay, int day)
        {
            EmployeeFbkTyp_Row row = new EmployeeFbkTyp_Row(_employeeFbkTypTable.GetTable());
            row.EMP_ID = _employeeRow.EMP_ID.ToInt32();
            row.FDB_TYP_ID = fTE.IdFbt.ToInt32();
            row.FDB_TYP_NAM = fTE.NameFbt.ToString();
            // Uses the ScdId getter, so the record receives the fallback schedule when _scdId is
            // below 1.
            row.SCD_ID = ScdId;
            row.EFB_DATE = _startWeek.AddDays(day);
            row.EFB_DUR = fTE.Time;
            _employeeFbkTypTable.NewRow(row);
            dictionaryDay.Add(fTE.IdFbt, row);
            return dictionaryDay;
        }
        /// <summary>
        /// Called only from the ScdId setter. The Monday-to-Sunday order decides which day receives
        /// the single default entry.
        /// </summary>
        private void ResetWeek(int scdId)
        {
            ResetDay(_monday, _mondayRows, 0, scdId);
            ResetDay(_tuesday, _tuesdayRows, 1, scdId);
            ResetDay(_wednesday, _wednesdayRows, 2, scdId);
            ResetDay(_thursday, _thursdayRows, 3, scdId);
            ResetDay(_friday, _fridayRows, 4, scdId);
            ResetDay(_saturday, _saturdayRows, 5, scdId);
            ResetDay(_sunday, _sundayRows, 6, scdId);
        }
        /// <summary>
        /// Deletes every record matching a tracked entry's type and date, even for a null day, then
        /// clears the day and reinitialises its defaults for the new schedule.
        /// </summary>
        private void ResetDay(FbkTypeEmployeeValue valueDay, Dictionary<int, EmployeeFbkTyp_Row> dictionaryDay, int day, int defaultScdId)
        {
            foreach (KeyValuePair<int, EmployeeFbkTyp_Row> entry in dictionaryDay)
            {
                EmployeeFbkTyp_Row[] rowsDay = _employeeFbkTypTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32() + "AND FDB_TYP_ID=" + entry.Value.FDB_TYP_ID.ToInt32());
                for (int j = 0; j < rowsDay.Length; j++)
                {
                    EmployeeFbkTyp_Row row = rowsDay[j];
                    if (row.EFB_DATE.ToDateTime() == entry.Value.EFB_DATE.ToDateTime())
                    {

                        _employeeFbkTypTable.Remove(row);
                    }
                }
            }
            if (valueDay != null)
            {
                valueDay.Values.Clear();
                dictionaryDay.Clear();
                InitDefaultValue(valueDay, day);
                valueDay.IsDefaultValue = true;
                // Because the flag is shared, within one ResetWeek only the first loaded day with
                // positive scheduled time gets a default entry covering its full time; later days
                // stay empty and default.
                if (!_defaultValueAdded && valueDay.MaxTimeDefault > 0)
                {
                    FTEValue fte = new FTEValue
                    {
                        IdFbt = _feedbackTypeTable[0].FDB_TYP_ID.ToInt32(),
                        NameFbt = _feedbackTypeTable[0].FDB_TYP_NAM.ToString(),
                        Time = valueDay.MaxTimeDefault
                    };
                    valueDay.Values.Add(fte);
                    // UpdateDay writes the seeded entry into the table at once, since the
                    // dictionary was just cleared.
                    UpdateDay(dictionaryDay, valueDay, day);
                    _defaultValueAdded = true;
                }
            }
        }
        /// <summary>
        /// Sums the scheduled seconds for a day index of the week on one schedule. Index 0..5
        /// becomes 1..6 and index 6 becomes 0, so Sunday is looked up as SCDD_JOUR 0.
        /// </summary>
        private int GetScheduledSeconds(int dayOfWeek, int idScd)
        {
            int totalSeconds = 0;
            if (dayOfWeek < 6)
            {
                dayOfWeek += 1;
            }
            else
            {
                dayOfWeek = 0;
            }
            ScheduleDet_Row[] scheduleDetRows = _scheduleDetTable.Select("SCD_ID=" + idScd + "AND SCDD_JOUR=" + dayOfWeek);
            if (scheduleDetRows != null)
            {
                foreach (ScheduleDet_Row row in scheduleDetRows)
                {
                    // Hour and minute differences are taken separately. For example, 08:30 to
                    // 12:15 gives (12-8)*3600 + (15-30)*60 = 14400 - 900 = 13500 seconds, which is
                    // 3h45.
                    totalSeconds += ((row.SCDD_HUR_FIN.ToInt32() - row.SCDD_HUR_DEB.ToInt32()) * 3600) + ((row.SCDD_MIN_FIN.ToInt32() - row.SCDD_MIN_DEB.ToInt32()) * 60);
                }
            }
            return totalSeconds;
        }
        /// <summary>
        /// Returns an empty string for zero or negative seconds. Otherwise 13500 seconds with a
        /// type name of Work gives "Work(03:45)" followed by a newline.
        /// </summary>
        private string FormatDefault(string feedbackTypeName, int secondes)
        {
            TimeSpan timeSpan;
            StringBuilder sb = new StringBuilder(string.Empty);
            if (secondes > 0)
            {
                timeSpan = TimeSpan.FromSeconds(secondes);
                sb.Append(feedbackTypeName + "(" + timeSpan.ToString(@"hh\:mm") + ")" + "\n");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Removes this employee's default-type records dated on the given day's tracked default
        /// record, and drops the default key from the given day's dictionary.
        /// </summary>
        private void RemoveDefaultRows(Dictionary<int, EmployeeFbkTyp_Row> dayGetter)
        {
            EmployeeFbkTyp_Row row = null;
            EmployeeFbkTyp_Row[] rows = _employeeFbkTypTable.Select("EMP_ID=" + _employeeRow.EMP_ID.ToInt32() + "AND FDB_TYP_ID=" + _feedbackTypeTable[0].FDB_TYP_ID.ToInt32());
            if (rows != null && rows.Length > 0)
            {
                for (int j = 0; j < rows.Length; j++)
                {
                    row = rows[j];
                    if (dayGetter.TryGetValue(_feedbackTypeTable[0].FDB_TYP_ID.ToInt32(), out EmployeeFbkTyp_Row dayDefaultRow) && row.EFB_DATE.ToDateTime() == dayDefaultRow.EFB_DATE.ToDateTime())
                    {
                        _employeeFbkTypTable.Remove(row);
                    }
                }
            }
            dayGetter.Remove(_feedbackTypeTable[0].FDB_TYP_ID.ToInt32());
        }
        /// <summary>
        /// Returns an error when the day's values add up to more than its scheduled seconds, and
        /// null otherwise, including for a null or empty day.
        /// </summary>
        private string GetMaxTimeError(FbkTypeEmployeeValue valueDay)
        {
            TimeSpan span;
            double totalTime = 0d;
            if (valueDay != null)
            {
                if (valueDay.Values.Count > 0)
                {
                    totalTime = 0.0;
                    foreach (FTEValue fTEValue in valueDay.Values)
                    {
                        totalTime += fTEValue.Time;
                    }
                    if (totalTime > valueDay.MaxTimeDefault)
                    {
                        span = TimeSpan.FromSeconds((double)valueDay.MaxTimeDefault);
                        // TimeSpan.ToString uses the constant format, so a limit of 28800 seconds
                        // shows as "(08:00:00)" after the translated prefix.
                        return _maxTimeText + "(" + span.ToString() + ")";
                    }
                }
            }
            return null;
        }

        protected internal virtual void OnPropertyChanged(String PropertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        /// <summary>
        /// Read directly from the employee record on every call.
        /// </summary>
        public string EmployeeName { get { return _employeeRow.FULL_NAME; } }

        /// <summary>
        /// The getter prefers the fallback while _scdId is below 1. With _scdId -1 and fallback 4
        /// it returns 4, with -1 and fallback 0 it returns null, and with 0 and fallback 0 it
        /// returns 0.
        /// </summary>
        public object ScdId
        {
            get
            {
                if (_scdId < 1 && _employeeRow != null && _defaultScdId > 0) { return _defaultScdId; }
                if (_scdId == -1) { return null; }
                return _scdId;
            }
            // A changed id clears the default flag before ResetWeek, so the week can seed a fresh
            // default entry. Setting the same id does nothing.
            set
            {
                if (_scdId != value.ToInt32(0))
                {
                    _scdId = value.ToInt32(0);
                    _defaultValueAdded = false;
                    ResetWeek(value.ToInt32(0));
                    OnPropertyChanged("ScdId");
                }
            }
        }

        /// <summary>
        /// Null and the same instance are ignored. A new value runs UpdateDay to write the day's
        /// records and then raises PropertyChanged.
        /// </summary>
        public FbkTypeEmployeeValue Monday
        {
            get { return _monday; }
            set
            {
                if (value != null)
                {
                    if (_monday != value)
                    {
                        // When the last entry is not the default type, the default records for the
                        // day are deleted and a leading default entry is dropped. For example,
                        // [default 8h, Overtime 2h] becomes [Overtime 2h].
                        if (value.Values.Count > 0 && value.Values[value.Values.Count - 1].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            RemoveDefaultRows(_mondayRows);
                            if (value.Values[0].IdFbt == _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                            {
                                value.Values.RemoveAt(0);
                            }
                        }
                        _monday = value;
                        UpdateDay(_mondayRows, _monday, 0);
                        OnPropertyChanged("Monday");
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as Monday, applied to Tuesday's field and dictionary with day index 1.
        /// </summary>
        public FbkTypeEmployeeValue Tuesday
        {
            get { return _tuesday; }
            set
            {
                if (value != null)
                {
                    if (_tuesday != value)
                    {
                        if (value.Values.Count > 0 && value.Values[value.Values.Count - 1].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            RemoveDefaultRows(_tuesdayRows);
                            if (value.Values[0].IdFbt == _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                            {
                                value.Values.RemoveAt(0);
                            }
                        }
                        _tuesday = value;
                        UpdateDay(_tuesdayRows, _tuesday, 1);
                        OnPropertyChanged("Tuesday");
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as Monday, applied to Wednesday with day index 2.
        /// </summary>
        public FbkTypeEmployeeValue Wednesday
        {
            get { return _wednesday; }
            set
            {
                if (value != null)
                {
                    if (_wednesday != value)
                    {
                        if (value.Values.Count > 0 && value.Values[value.Values.Count - 1].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            RemoveDefaultRows(_wednesdayRows);
                            if (value.Values[0].IdFbt == _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                            {
                                value.Values.RemoveAt(0);
                            }
                        }
                        _wednesday = value;
                        UpdateDay(_wednesdayRows, _wednesday, 2);
                        OnPropertyChanged("Wednesday");
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as Monday, applied to Thursday with day index 3.
        /// </summary>
        public FbkTypeEmployeeValue Thursday
        {
            get { return _thursday; }
            set
            {
                if (value != null)
                {
                    if (_thursday != value)
                    {
                        if (value.Values.Count > 0 && value.Values[value.Values.Count - 1].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            RemoveDefaultRows(_thursdayRows);
                            if (value.Values[0].IdFbt == _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                            {
                                value.Values.RemoveAt(0);
                            }
                        }
                        _thursday = value;
                        UpdateDay(_thursdayRows, _thursday, 3);
                        OnPropertyChanged("Thursday");
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as Monday, applied to Friday with day index 4.
        /// </summary>
        public FbkTypeEmployeeValue Friday
        {
            get { return _friday; }
            set
            {
                if (value != null)
                {
                    if (_friday != value)
                    {
                        if (value.Values.Count > 0 && value.Values[value.Values.Count - 1].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            RemoveDefaultRows(_fridayRows);
                            if (value.Values[0].IdFbt == _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                            {
                                value.Values.RemoveAt(0);
                            }
                        }
                        _friday = value;
                        UpdateDay(_fridayRows, _friday, 4);
                        OnPropertyChanged("Friday");
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as Monday with the null and same-instance checks joined into one condition,
        /// applied to Saturday with day index 5.
        /// </summary>
        public FbkTypeEmployeeValue Saturday
        {
            get { return _saturday; }
            set
            {
                if (value != null && _saturday != value)
                {
                    if (value.Values.Count > 0 && value.Values[value.Values.Count - 1].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                    {
                        RemoveDefaultRows(_saturdayRows);
                        if (value.Values[0].IdFbt == _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            value.Values.RemoveAt(0);
                        }
                    }
                    _saturday = value;
                    UpdateDay(_saturdayRows, _saturday, 5);
                    OnPropertyChanged("Saturday");
                }
            }
        }
        /// <summary>
        /// Same rules as Monday, applied to Sunday with day index 6.
        /// </summary>
        public FbkTypeEmployeeValue Sunday
        {
            get { return _sunday; }
            set
            {
                if (value != null && _sunday != value)
                {
                    if (value.Values.Count > 0 && value.Values[value.Values.Count - 1].IdFbt != _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                    {
                        RemoveDefaultRows(_sundayRows);
                        if (value.Values[0].IdFbt == _feedbackTypeTable[0].FDB_TYP_ID.ToInt32())
                        {
                            value.Values.RemoveAt(0);
                        }
                    }
                    _sunday = value;
                    UpdateDay(_sundayRows, _sunday, 6);
                    OnPropertyChanged("Sunday");
                }
            }
        }

        /// <summary>
        /// No error is reported for the row as a whole; errors exist only per day.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// Each day name is checked against its scheduled time by GetMaxTimeError. Any other
        /// column, or a null name, has no error.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName != null)
                {
                    switch (columnName)
                    {
                        case "Monday":
                            return GetMaxTimeError(Monday);
                        case "Tuesday":
                            return GetMaxTimeError(Tuesday);
                        case "Wednesday":
                            return GetMaxTimeError(Wednesday);
                        case "Thursday":
                            return GetMaxTimeError(Thursday);
                        case "Friday":
                            return GetMaxTimeError(Friday);
                        case "Saturday":
                            return GetMaxTimeError(Saturday);
                        case "Sunday":
                            return GetMaxTimeError(Sunday);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A day is read-only when it was not loaded or has less than one scheduled second. Any
        /// other property name is editable.
        /// </summary>
        public bool IsReadOnlyProperty(string propertyName)
        {
            if (propertyName != null)
            {
                switch (propertyName)
                {
                    case "Monday":
                        return (Monday == null ? true : Monday.MaxTimeDefault < 1);
                    case "Tuesday":
                        return (Tuesday == null ? true : Tuesday.MaxTimeDefault < 1);
                    case "Wednesday":
                        return (Wednesday == null ? true : Wednesday.MaxTimeDefault < 1);
                    case "Thursday":
                        return (Thursday == null ? true : Thursday.MaxTimeDefault < 1);
                    case "Friday":
                        return (Friday == null ? true : Friday.MaxTimeDefault < 1);
                    case "Saturday":
                        return (Saturday == null ? true : Saturday.MaxTimeDefault < 1);
                    case "Sunday":
                        return (Sunday == null ? true : Sunday.MaxTimeDefault < 1);
                }
            }
            return false;
        }

        /// <summary>
        /// The answer does not depend on any state, so every row object reports that it cannot be
        /// deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return false;
        }
    }
}
