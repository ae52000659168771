/*
 * Turns one semicolon-separated feedback line into typed values and copies them onto a
 * FeedbackTALLALOR_Row. A new instance starts with zeros, empty strings and the current time.
 * ReadFromString then fills every value except WS_ID, ASS_ID and the three Fdb properties, which
 * the caller has to set. Because WS_ID stays 0 unless the caller assigns it, HasValidData is false
 * until then, and a caller can use it to decide whether to call AssignDataRow.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Feedback;
using Jalvavel.Interfaces.Feedback.DstvPlus.Import;
using System;
using System.Data.SqlTypes;

namespace Jalvavel.Interfaces.Feedback.TALLALOR
{
    public class ImportData
    {
        #region Properties

        public String FdbFileName { get; set; }

        public String FdbGarlaVel { get; set; }

        public Int32 FdbRowNumber { get; set; }

        public Int32 WS_ID { get; set; }

        public Int32 ASS_ID { get; set; }

        public DateTime DateTime { get; set; }

        public Int16 Status { get; set; }

        public String BeamID { get; set; }

        public Int32 WorkOrderID { get; set; }

        public String ProductionZone { get; set; }

        public Int32 ArcOnTime { get; set; }

        public Int32 TouchSensingTime { get; set; }

        public Int32 BeamRotationTime { get; set; }

        public Int32 AirMoveTime { get; set; }

        public Int32 FullCycleTime { get; set; }

        public Int32 OperationFactor { get; set; }

        public Int32 ProgramRunTime { get; set; }

        public Int32 CortexEstimatedRunTime { get; set; }

        public Int32 WeldCounter { get; set; }

        public Int32 CortexEstimatedWeldCounter { get; set; }

        public Int32 TotalWeldLength { get; set; }

        public Int32 CortexEstimatedTotalWeldLength { get; set; }

        public Int32 CollisionCounter { get; set; }

        public Int32 TotalTimeinCollision { get; set; }

        public Int32 NumOfStopsTouch { get; set; }

        public Int32 TotalTimeStopsTouch { get; set; }

        public Int32 NumOfStopsHuman { get; set; }

        public Int32 TotalTimeStopsHuman { get; set; }

        public Int32 NumOfStopsMachine { get; set; }

        public Int32 TotalTimeStopsMachine { get; set; }

        #endregion

        #region Construction

        public ImportData()
        {
            FdbFileName = string.Empty;
            FdbGarlaVel = string.Empty;
            FdbRowNumber = 0;
            WS_ID = 0;
            ASS_ID = 0;
            // The current time is only a default: it stays if ReadFromString returns false before
            // the date is parsed.
            DateTime=DateTime.Now;
            Status = 0;
            BeamID=String.Empty;
            WorkOrderID=0;
            ProductionZone=String.Empty;
            ArcOnTime=0;
            TouchSensingTime=0;
            BeamRotationTime=0;
            AirMoveTime=0;
            FullCycleTime=0;
            OperationFactor=0;
            ProgramRunTime=0;
            CortexEstimatedRunTime=0;
            WeldCounter=0;
            CortexEstimatedWeldCounter=0;
            TotalWeldLength=0;
            CortexEstimatedTotalWeldLength=0;
            CollisionCounter=0;
            TotalTimeinCollision=0;
            NumOfStopsTouch=0;
            TotalTimeStopsTouch=0;
            NumOfStopsHuman=0;
            TotalTimeStopsHuman=0;
            NumOfStopsMachine=0;
            TotalTimeStopsMachine=0;
        }

        #endregion

        #region Functions

        /// <summary>
        /// Returns false on null or empty input or on fewer than 26 fields, and true once all 26
        /// fields have been assigned. A date that DateTime.Parse cannot read throws instead of
        /// returning false.
        /// </summary>
        public bool ReadFromString(string data)
        {
            if (string.IsNullOrEmpty(data))
                return false;

            // Quotes are stripped and the text is uppercased before splitting. So "normal" and
            // "Normal" both pass the status test, and BeamID and ProductionZone are stored
            // uppercased.
            data = data.Trim().Replace("\"", "").ToUpper();

            // Empty fields are kept, so a blank column does not shift any later value
            // to a lower index.
            var sd = data.Split(new char[] { ';' }, StringSplitOptions.None);

            // Indices 0 through 25 are read below, so a shorter line is rejected, and any fields
            // after the 26th are ignored.
            if (sd == null || sd.Length < 26)
                return false;

            // The first two fields hold the date and the time. They are joined with a space and
            // slashes are turned into dashes, so "yyyy/MM/dd" plus "HH:mm:ss" becomes "yyyy-MM-dd
            // HH:mm:ss" for DateTime.Parse, which reads it under the current culture.
            string s = string.Format("{0} {1}", sd[0], sd[1]).Replace("/", "-");

            DateTime = DateTime.Parse(s);

            // Only the exact text NORMAL gives 1; any other value, including an empty field, gives
            // 0.
            Status =  sd[2]=="NORMAL" ? (Int16)1 : (Int16)0;

            BeamID= sd[3].ToTrim();

            WorkOrderID = sd[4].ToInt32(0);

            ProductionZone= sd[5].ToTrim();

            ArcOnTime = sd[6].ToInt32(0);

            TouchSensingTime = sd[7].ToInt32(0);

            BeamRotationTime = sd[8].ToInt32(0);

            AirMoveTime = sd[9].ToInt32(0);

            FullCycleTime = sd[10].ToInt32(0);

            OperationFactor=sd[11].ToInt32(0);

            ProgramRunTime=sd[12].ToInt32(0);

            CortexEstimatedRunTime = sd[13].ToInt32(0);

            WeldCounter = sd[14].ToInt32(0);

            CortexEstimatedWeldCounter=sd[15].ToInt32(0);

            TotalWeldLength=sd[16].ToInt32(0);

            CortexEstimatedTotalWeldLength=sd[17].ToInt32(0);

            CollisionCounter=sd[18].ToInt32(0);

            TotalTimeinCollision=sd[19].ToInt32(0);

            NumOfStopsTouch=sd[20].ToInt32(0);

            TotalTimeStopsTouch = sd[21].ToInt32(0);

            NumOfStopsHuman=sd[22].ToInt32(0);

            TotalTimeStopsHuman=sd[23].ToInt32(0);

            NumOfStopsMachine=sd[24].ToInt32(0);

            TotalTimeStopsMachine=sd[25].ToInt32(0);

            return true;
        }

        public bool HasValidData()
        {
            // Validity rests only on the workstation id; none of the parsed fields are checked.
            return WS_ID > 0;
        }

        public void AssignDataRow(FeedbackTALLALOR_Row dataRow)
        {
            dataRow.WS_ID = WS_ID;
            // ASS_ID is written only when positive, so a zero or negative value leaves whatever
            // the row already holds.
            if(ASS_ID>0)
                dataRow.ASS_ID = ASS_ID;
            dataRow.FAG_DATE=DateTime;
            // The time is cut to hours and minutes by formatting and parsing it back, so seconds
            // are dropped: 14:20:45 becomes a TimeSpan of 14 h 20 min.
            dataRow.FAG_TIME=TimeSpan.Parse(DateTime.ToString("HH:mm"));
            dataRow.FAG_STATUS=Status;
            dataRow.FAG_BEAM_ID=BeamID;
            dataRow.FAG_WRK_ORD_ID=WorkOrderID;
            dataRow.FAG_PROD_ZONE=ProductionZone;
            dataRow.FAG_ARC_ON_TIME=ArcOnTime;
            dataRow.FAG_TCH_SENS_ZONE=TouchSensingTime;
            dataRow.FAG_BEAM_ROT_TIME=BeamRotationTime;
            dataRow.FAG_AIR_MOV_TIME=AirMoveTime;
            dataRow.FAG_FULL_CYC_TIME=FullCycleTime;
            dataRow.FAG_OPE_FACTOR=OperationFactor;
            dataRow.FAG_PRG_RUN_TIME=ProgramRunTime;
            dataRow.FAG_EST_CRT_RUN_TIME=CortexEstimatedRunTime;
            dataRow.FAG_WLD_CNT=WeldCounter;
            dataRow.FAG_EST_CRT_WLD_CNT=CortexEstimatedWeldCounter;
            dataRow.FAG_WLD_LEN_TOT=TotalWeldLength;
            dataRow.FAG_EST_CRT_TOT_WLD_LEN=CortexEstimatedTotalWeldLength;
            dataRow.FAG_COL_CNT=CollisionCounter;
            dataRow.FAG_COL_TOT_TIME=TotalTimeinCollision;
            dataRow.FAG_STP_TCH_NUM=NumOfStopsTouch;
            dataRow.FAG_STP_TCH_TIME=TotalTimeStopsTouch;
            dataRow.FAG_STP_HUM_NUM=NumOfStopsHuman;
            dataRow.FAG_STP_HUM_TIME=TotalTimeStopsHuman;
            dataRow.FAG_STP_WS_NUM=NumOfStopsMachine;
            dataRow.FAG_STP_WS_TIME=TotalTimeStopsMachine;
        }

        #endregion
    }
}
