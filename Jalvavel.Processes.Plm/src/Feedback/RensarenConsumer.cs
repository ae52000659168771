/*
 * Pulls production feedback, alarm and message history and RTM backlogs from one machine's HMI and
 * turns each record into a row of the matching raw feedback table. Each Consume method clamps its
 * query start against lastLog and startDate, fetches newer records through the shared HmiHelper,
 * and builds rows through its Create helper. It saves the table once at the end and returns the
 * latest record time seen, which the caller can pass back as lastLog on the next call. The
 * constructor creates the helper and reads status and configuration; Dispose releases the helper,
 * and later Consume calls cannot work. Production rows may also get profile and material ids from
 * nest bar data when the program name matches one of two patterns.
 */
using System;
using System.Text.RegularExpressions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Feedback.FeedbackAlrRaw;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Feedback.FeedbackRtmRaw;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Hmi.Logs.Model;
using Jalvavel.Hmi.Machine.Model;
using Jalvavel.Hmi.Models;
using MachineStatus = Jalvavel.Hmi.Models.MachineStatus;

namespace Jalvavel.Processes.Plm.Feedback
{
    /// <summary>
    /// Owns one HmiHelper per machine address and must be disposed to release it.
    /// </summary>
    internal class RensarenConsumer : IDisposable
    {
        /// <summary>
        /// Used only to build the helper in the constructor.
        /// </summary>
        private string _ip;
        /// <summary>
        /// Shared by all Consume calls; set to null by Dispose.
        /// </summary>
        private HmiHelper _helper;

        public RensarenConsumer(string ip)
        {
            _ip = ip;
            _helper = new HmiHelper(_ip);
            // Status and configuration are read once at construction. RensarenTang and
            // MachineSerialNumber reflect that snapshot for the whole lifetime of this object.
            _status = _helper.GetMachineStatus();
            _machineConfiguration = _helper.GetMachineConfiguration();
        }

        public void Dispose()
        {
            // After Dispose, RensarenVersion returns null, and the Consume methods throw because
            // they dereference _helper.
            _helper?.Dispose();
            _helper = null;
        }

        public Version RensarenVersion => _helper?.RensarenVersion;
        /// <summary>
        /// Null when the configuration or its Machine is null. This is a machine-side type; the
        /// type used when building rows comes from wsRow.WS_TYP instead.
        /// </summary>
        internal int? RensarenTang => _machineConfiguration?.Machine?.Type.ToInt32();

        internal string MachineSerialNumber => _machineConfiguration?.SerialNumber;

        /// <summary>
        /// Chooses the comparison operator: normally only records strictly after lastLog are asked
        /// for, so the record that set lastLog is not imported twice. When lastLog is earlier than
        /// startDate, the query starts at startDate inclusive. For example, with lastLog 08:00 and
        /// startDate 09:00, the query is records at or after 09:00.
        /// </summary>
        internal DateTime ConsumeProductionFeedback(DateTime lastLog, DateTime startDate, Ws_Row wsRow)
        {
            var mode = HmiHelper.ODataOperator.GreaterThan;
            if (lastLog < startDate)
            {
                lastLog = startDate;
                mode = HmiHelper.ODataOperator.GreaterOrEqual;
            }

            // Starts at the query start, so with no records the caller gets back lastLog or
            // startDate, never an earlier time.
            var retour = lastLog;

            var arr = _helper.GetProductionFeedback(lastLog, mode, HmiHelper.ParentTypeEnum.BarWorkPieceOrientation);
            if (arr != null && arr.Count > 0)
            {
                // All rows of this call collect in this table and are saved together below.
                var tab = FeedbackFbkRaw_Factory.GetById(-1);

                // Ascending end date fixes the order in which rows are added; the returned time is
                // tracked as a maximum, so it does not depend on this sort.
                arr.Sort((a, b) => a.Informations.EndProductionDate.CompareTo(b.Informations.EndProductionDate));

                foreach (var o in arr)
                {
                    // One guid is shared by a record and all its children, so their rows can be
                    // grouped later; child rows are added before the parent row.
                    var guid = Guid.NewGuid();
                    if (o.Children != null && o.Children.Count > 0)
                        foreach (var o1 in o.Children)
                            CreateProductionFeedback(o1, guid, tab, wsRow);
                    CreateProductionFeedback(o, guid, tab, wsRow);
                    if (retour < o.Informations.EndProductionDateTime) retour = o.Informations.EndProductionDateTime;
                }

                // Saves only when at least one row was added.
                if (tab.Count > 0)
                    tab.FactorySave();
            }

            return retour;
        }

        /// <summary>
        /// Builds one row, appends it to tab and returns it. Every foreign id starts as DBNull and
        /// every *_MM flag starts at 1; the nest bar lookup below fills PRF_ID and MAT_ID and sets
        /// the matching flags to 0.
        /// </summary>
        FeedbackFbkRaw_Row CreateProductionFeedback(ProductionFeedback obj, Guid guid, FeedbackFbkRaw_Table tab,
            Ws_Row wsRow)
        {
            var wsId = wsRow.WS_ID.ToInt32();
            var cpyId = wsRow.CPY_ID.ToInt32();
            var tang = wsRow.WS_TYP.ToInt32();
            // isCnc changes the type mapping in GetType, opens the enrichment block for every
            // profile type, and makes bar and nest ids replace FFR_RP and FFR_RS.
            var isCnc = wsRow.IsRensarenCnc();

            var row = new FeedbackFbkRaw_Row(tab.GetTable())
            {
                FFR_GUID = guid, FFR_PRF_MM = 1, FFR_ASS_MM = 1,
                FFR_TRT_MM = 1, FFR_BAR_MM = 1, FFR_EMP_MM = 1,
                FFR_MAT_MM = 1, FFR_PCE_MM = 1, FFR_COM_MM = 1,
                FFR_DWG_MM = 1, FFR_MEF_MM = 1,
                FFR_TYP = GetType(obj, tang, isCnc), CPY_ID = cpyId,
                PCE_ID = DBNull.Value,
                PRF_ID = DBNull.Value,
                ASS_ID = DBNull.Value,
                EMP_ID = DBNull.Value,
                DWG_ID = DBNull.Value,
                COM_ID = DBNull.Value,
                WS_ID = wsId,
                MEF_ID = DBNull.Value,
                BAR_ID = DBNull.Value,
                NES_ID = DBNull.Value,
                MAT_ID = DBNull.Value,
                TRT_ID = DBNull.Value
            };

            // End times earlier than the fixed floor date are raised to it before encoding. The
            // date becomes an eight-digit yyyyMMdd integer and the time an HHmmss integer, so
            // 14:05:09 is stored as 140509.
            var realEndDate = obj.Informations.EndProductionDateTime;
            if (realEndDate < new DateTime(2000, 1, 1))
                realEndDate = new DateTime(2000, 1, 1);
            row.FFR_DAT = int.Parse(realEndDate.ToString("yyyyMMdd"));
            row.FFR_TIM = int.Parse(realEndDate.ToString("HHmmss"));
            // The variable is reused here for the start time, which gets the same floor and
            // encoding into FFR_DATD and FFR_TIMD.
            realEndDate = obj.Informations.StartProductionDateTime;
            if (realEndDate < new DateTime(2000, 1, 1))
                realEndDate = new DateTime(2000, 1, 1);
            row.FFR_DATD = int.Parse(realEndDate.ToString("yyyyMMdd"));
            row.FFR_TIMD = int.Parse(realEndDate.ToString("HHmmss"));
            row.FFR_QI = obj.Informations.InitialQuantity;
            // Length limits differ by field: 32 for supplier, material and heat number, 31 for
            // part, assembly, project and drawing, and 16 for program name.
            row.FFR_FO = obj.Informations.Supplier.SP_Substring(0, 32);
            row.FFR_WDT = obj.Informations.Width;
            row.FFR_SRF = obj.Informations.Surface;
            row.FFR_TYPE_G = ExtractGeneralProgramId(obj.Informations.ProgramType);
            row.FFR_THK = obj.Informations.Thickness;
            row.FFR_MAT = obj.Informations.MaterialCode.SP_Substring(0, 32);
            row.FFR_RS = obj.Informations.Part.SP_Substring(0, 31);
            row.FFR_RP = obj.Informations.Assembly.SP_Substring(0, 31);
            row.FFR_CAT = obj.Informations.ProfileType;
            row.FFR_CL = obj.Informations.HeatNumber.SP_Substring(0, 32);
            row.FFR_NP = obj.Informations.PieceQuantity;
            // Remnant is written both here and to FFR_CHU below.
            row.FFR_ECR = obj.Informations.Remnant;
            row.FFR_COM = obj.Informations.Project.SP_Substring(0, 31);
            row.FFR_OPE = obj.Informations.Operator;
            row.FFR_CNC = obj.Informations.CNC;
            row.FFR_LEN = obj.Informations.Length;
            row.FFR_PDS = obj.Informations.Weight;
            row.FFR_NEST = obj.Informations.ProgramName.SP_Substring(0, 16);
            row.FFR_CHU = obj.Informations.Remnant;
            row.FFR_DWG = obj.Informations.Drawing.SP_Substring(0, 31);
            // Enrichment runs for Rail, Profile and Plate records, and for any record on a non-CNC
            // workstation; other profile types on a CNC skip it.
            if (obj.Informations.ProfileType == HmiHelper.ProfileType.Rail
                || obj.Informations.ProfileType == HmiHelper.ProfileType.Profile
                || obj.Informations.ProfileType == HmiHelper.ProfileType.Plate
                || !isCnc)
            {
                // _regex1 is matched for every record reaching this block, but its result is used
                // only for Rail. The Rail path needs a successful match with exactly three capture
                // groups, since Groups.Count includes group 0.
                var m = _regex1.Match(obj.Informations.ProgramName);
                if (obj.Informations.ProfileType == HmiHelper.ProfileType.Rail &&
                    m.Success &&
                    m.Groups.Count == 4)
                {
                    var no = m.Groups[1].Value.ToInt32();
                    var l2 = m.Groups[2].Value.ToInt32();
                    var l3 = m.Groups[3].Value.ToInt32();

                    // Joins the three group values, each converted to an int, with dots; the
                    // result replaces the assembly text in FFR_RP and is the key for the bar
                    // lookup.
                    var guid2 = $"{no}.{l2}.{l3}";
                    row.FFR_RP = guid2;
                    var t = NestBar_Factory.GetBarInfosForBarGuid(guid2);
                    // Only the first returned row is used. FFR_MAT_MM is cleared even when MAT_ID
                    // is DBNull and MAT_ID stays unset.
                    if (t.Rows.Count > 0)
                    {
                        var r = t.Rows[0];
                        row.FFR_PRF = r[BarFields.BAR_PRF.ToText()].ToStringValue(string.Empty).Trim();
                        row.PRF_ID = r[BarFields.PRF_ID.ToText()].ToInt32();
                        row.FFR_PRF_MM = 0;
                        if (r[BarFields.MAT_ID.ToText()] != DBNull.Value) row.MAT_ID = r[BarFields.MAT_ID.ToText()].ToInt32();
                        row.FFR_MAT_MM = 0;
                    }
                }
                else if (obj.Informations.ProfileType != HmiHelper.ProfileType.Rail)
                {
                    var m3 = _regex2.Match(obj.Informations.ProgramName);
                    if (m3.Success && m3.Groups.Count == 3)
                    {
                        var profileId = m3.Groups[1].Value.ToInt32();
                        var nestId = m3.Groups[2].Value.ToInt32();
                        var t = NestBar_Factory.GetBarInfosForBarNesBon(profileId, nestId);
                        if (t.Rows.Count > 0)
                        {
                            var r = t.Rows[0];
                            row.FFR_PRF = r[BarFields.BAR_PRF.ToText()].ToStringValue(string.Empty).Trim();
                            row.PRF_ID = r[BarFields.PRF_ID.ToText()].ToInt32();
                            row.FFR_PRF_MM = 0;
                            if (r[BarFields.MAT_ID.ToText()] != DBNull.Value) row.MAT_ID = r[BarFields.MAT_ID.ToText()].ToInt32();
                            row.FFR_MAT_MM = 0;
                            // On non-CNC workstations, the bar id and nest id replace the
                            // truncated assembly and part text set above.
                            if (!isCnc)
                            {
                                row.FFR_RP = r[BarFields.BAR_ID.ToText()].ToInt32();
                                row.FFR_RS = r[BarFields.NES_ID.ToText()].ToInt32();
                            }
                        }
                    }
                }
            }


            // FFR_PER is the sum of the eight drill counters, and FFR_CUT adds the oxy and plasma
            // cutting lengths.
            row.FFR_PER = obj.Informations.DrillHolesCounter + obj.Informations.DrillPointsCounter +
                          obj.Informations.DrillTapsCounter +
                          obj.Informations.DrillDeburrsCounter + obj.Informations.DrillBoresCounter +
                          obj.Informations.DrillFlaresCounter +
                          obj.Informations.DrillDHoleCounter +
                          obj.Informations.DrillFHoleCounter;
            row.FFR_CUT = obj.Informations.CuttingOxyLength + obj.Informations.CuttingPlaLength;

            row.FFR_PUN = obj.Informations.PunchingsCounter;
            row.FFR_MAR = obj.Informations.MarkingsCounter;

            // RTM1 to RTM30 are copied one to one.
            row.FFR_RMT1 = obj.Informations.RTM1;
            row.FFR_RMT2 = obj.Informations.RTM2;
            row.FFR_RMT3 = obj.Informations.RTM3;
            row.FFR_RMT4 = obj.Informations.RTM4;
            row.FFR_RMT5 = obj.Informations.RTM5;
            row.FFR_RMT6 = obj.Informations.RTM6;
            row.FFR_RMT7 = obj.Informations.RTM7;
            row.FFR_RMT8 = obj.Informations.RTM8;
            row.FFR_RMT9 = obj.Informations.RTM9;
            row.FFR_RMT10 = obj.Informations.RTM10;
            row.FFR_RMT11 = obj.Informations.RTM11;
            row.FFR_RMT12 = obj.Informations.RTM12;
            row.FFR_RMT13 = obj.Informations.RTM13;
            row.FFR_RMT14 = obj.Informations.RTM14;
            row.FFR_RMT15 = obj.Informations.RTM15;
            row.FFR_RMT16 = obj.Informations.RTM16;
            row.FFR_RMT17 = obj.Informations.RTM17;
            row.FFR_RMT18 = obj.Informations.RTM18;
            row.FFR_RMT19 = obj.Informations.RTM19;
            row.FFR_RMT20 = obj.Informations.RTM20;
            row.FFR_RMT21 = obj.Informations.RTM21;
            row.FFR_RMT22 = obj.Informations.RTM22;
            row.FFR_RMT23 = obj.Informations.RTM23;
            row.FFR_RMT24 = obj.Informations.RTM24;
            row.FFR_RMT25 = obj.Informations.RTM25;
            row.FFR_RMT26 = obj.Informations.RTM26;
            row.FFR_RMT27 = obj.Informations.RTM27;
            row.FFR_RMT28 = obj.Informations.RTM28;
            row.FFR_RMT29 = obj.Informations.RTM29;
            row.FFR_RMT30 = obj.Informations.RTM30;
            row.FFR_PRC_CNT = 0;
            row.FFR_WS_MM = 0;
            // Only appends to the table; nothing is stored until the caller runs FactorySave.
            tab.NewRow(row);
            return row;
        }

        /// <summary>
        /// An Assembly profile, tang 1 or a non-CNC workstation gives a two-way mapping: RecordType
        /// 256 gives Assembly and anything else gives Profile. Otherwise 1024 gives Assembly, 256
        /// gives Rail and anything else gives Profile. For example, RecordType 256 on a CNC with
        /// tang 2 gives Rail, but with tang 1 it gives Assembly.
        /// </summary>
        string GetType(ProductionFeedback informations, int tang, bool isCnc)
        {
            if (informations.Informations.ProfileType == HmiHelper.ProfileType.Assembly || tang == 1 ||
                !isCnc)
                return informations.RecordType == 256
                    ? HmiHelper.ProfileType.Assembly
                    : HmiHelper.ProfileType.Profile;
            switch (informations.RecordType)
            {
                case 1024:
                    return HmiHelper.ProfileType.Assembly;
                case 256:
                    return HmiHelper.ProfileType.Rail;
                default:
                    return HmiHelper.ProfileType.Profile;
            }
        }

        /// <summary>
        /// Parses the last two characters of the program type: "PRG12" gives 12. Null or shorter
        /// input gives 0, and a non-numeric tail such as "1B" also gives 0 because TryParse writes
        /// 0 on failure.
        /// </summary>
        private int ExtractGeneralProgramId(string s)
        {
            var retour = 0;
            if (s != null && s.Length >= 2) int.TryParse(s.Substring(s.Length - 2), out retour);

            return retour;
        }

        /// <summary>
        /// Both fields are set once in the constructor.
        /// </summary>
        private MachineStatus _status;
        private MachineConfiguration _machineConfiguration;

        /// <summary>
        /// Adds one second to lastLog so the alarm already stored at that time is skipped, then
        /// clamps the result to startDate. For example, lastLog 10:00:00 queries from 10:00:01. The
        /// returned value is the latest notification start time, not its end plus duration.
        /// </summary>
        internal DateTime ConsumeAlarmMessageHistory(DateTime lastLog, DateTime startDate,
            HmiHelper.NotificationType kind, Ws_Row wsRow)
        {
            lastLog = lastLog.AddSeconds(1);
            if (lastLog < startDate) lastLog = startDate;
            var retour = lastLog;

            var arr = _helper.GetAlarmHistory(lastLog, kind);
            if (arr != null)
            {
                // Logs the count whenever the list is not null, including zero.
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information, $@"Got {arr.Count} Alarms");
                if (arr.Count > 0)
                {
                    var tab = FeedbackAlrRaw_Factory.GetById(-1);

                    foreach (var a in arr)
                    {
                        CreateAlarmMessageHistory(a, tab, wsRow);
                        if (retour < a.NotifiedDateTime) retour = a.NotifiedDateTime;
                    }

                    if (tab.Count > 0)
                        tab.FactorySave();
                }
            }

            return retour;
        }

        /// <summary>
        /// int.Parse throws FormatException on non-numeric text, and codes other than 1, 2 and 4
        /// throw InvalidCastException. Either error leaves ConsumeAlarmMessageHistory before
        /// FactorySave, so none of that batch's alarms are saved.
        /// </summary>
        static char GetAlarmType(string str)
        {
            switch (int.Parse(str))
            {
                case 0x1:
                    return 'A';
                case 0x2:
                    return 'M';
                case 0x4:
                    return 'I';
                default:
                    throw new InvalidCastException();
            }
        }

        /// <summary>
        /// The D columns hold the notification time, and FAR_DAT and FAR_TIM hold that time plus
        /// Duration seconds. For example, 23:59:50 with a duration of 20 gives an end on the next
        /// day at 000010.
        /// </summary>
        private void CreateAlarmMessageHistory(PLMNotification a
            , FeedbackAlrRaw_Table tab,
            Ws_Row wsRow)
        {
            var wsId = wsRow.WS_ID.ToInt32();

            var row = new FeedbackAlrRaw_Row(tab.GetTable())
            {
                WS_ID = wsId, CPY_ID = wsRow.CPY_ID.ToInt32()
            };
            row.FAR_PRC_CNT = 0;
            row.FAR_WS_MM = 0;
            // FAR_CNC gets the workstation name, not a value from the alarm.
            var str = wsRow.WS_NAM.ToString();
            var dtBackLogEnd = a.NotifiedDateTime;
            row.FAR_DATD = int.Parse(dtBackLogEnd.ToString("yyyyMMdd"));
            row.FAR_TIMD = int.Parse(dtBackLogEnd.ToString("HHmmss"));
            dtBackLogEnd = dtBackLogEnd.AddSeconds(a.Duration);
            row.FAR_DAT = int.Parse(dtBackLogEnd.ToString("yyyyMMdd"));
            row.FAR_TIM = int.Parse(dtBackLogEnd.ToString("HHmmss"));
            row.FAR_CNC = str;
            row.FAR_OPE = a.LoggedUser;
            row.FAR_TYP = GetAlarmType(a.NotificationType);
            row.FAR_RMT1 = a.Duration;
            row.FAR_AL1 = a.Number;
            row.FAR_AL2 = a.Parameter;
            tab.NewRow(row);
        }

        /// <summary>
        /// Uses the same one-second step and startDate clamp as the alarm import, and returns the
        /// latest backlog end date; unlike the alarm import it writes no log entry.
        /// </summary>
        internal DateTime ConsumeRTM(DateTime lastLog, DateTime startDate, Ws_Row wsRow)
        {
            lastLog = lastLog.AddSeconds(1);
            if (lastLog < startDate) lastLog = startDate;
            var retour = lastLog;

            var arr = _helper.GetRTMBackLogs(HmiHelper.RTMBackLogType.DateTimeStart, lastLog);
            if (arr != null)
            {
                if (arr.Count > 0)
                {
                    var tab = FeedbackRtmRaw_Factory.GetById(-1);

                    foreach (var a in arr)
                    {
                        CreateRTMBackLog(a, tab, wsRow);
                        if (retour < a.BackLogEndDate) retour = a.BackLogEndDate;
                    }

                    if (tab.Count > 0)
                        tab.FactorySave();
                }
            }

            return retour;
        }

        /// <summary>
        /// Values is read at indexes 0 to 19 into RMT1 to RMT20; a shorter collection throws on
        /// indexing. Only the backlog end time is stored, as yyyyMMdd and HHmmss integers.
        /// </summary>
        private void CreateRTMBackLog(RTMRecord a, FeedbackRtmRaw_Table tab, Ws_Row wsRow)
        {
            var str = wsRow.WS_NAM.ToString();
            var wsId = wsRow.WS_ID.ToInt32();
            var cpyId = wsRow.CPY_ID.ToInt32();
            var row = new FeedbackRtmRaw_Row(tab.GetTable())
            {
                WS_ID = wsId, CPY_ID = cpyId, FRR_WS_MM = 0,
                FRR_RMT1 = a.Values[0], FRR_RMT2 = a.Values[1],
                FRR_RMT3 = a.Values[2], FRR_RMT4 = a.Values[3],
                FRR_RMT5 = a.Values[4], FRR_RMT6 = a.Values[5],
                FRR_RMT7 = a.Values[6], FRR_RMT8 = a.Values[7],
                FRR_RMT9 = a.Values[8], FRR_RMT10 = a.Values[9],
                FRR_RMT11 = a.Values[10], FRR_RMT12 = a.Values[11],
                FRR_RMT13 = a.Values[12], FRR_RMT14 = a.Values[13],
                FRR_RMT15 = a.Values[14], FRR_RMT16 = a.Values[15],
                FRR_RMT17 = a.Values[16], FRR_RMT18 = a.Values[17],
                FRR_RMT19 = a.Values[18], FRR_RMT20 = a.Values[19],
                FRR_CNC = str, FRR_PRC_CNT = 0
            };

            var dtBackLogEnd = a.BackLogEndDate;
            row.FRR_DAT = int.Parse(dtBackLogEnd.ToString("yyyyMMdd"));
            row.FRR_TIM = int.Parse(dtBackLogEnd.ToString("HHmmss"));
            tab.NewRow(row);
        }

        /// <summary>
        /// Static and shared by every instance; both are read only by CreateProductionFeedback.
        /// </summary>
        private static Regex _regex1 = new Regex(string.Empty);
        private static Regex _regex2 = new Regex(string.Empty);
    }
}
