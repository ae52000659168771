/*
 * Holds one semicolon-separated feedback record for a bar. FromString splits the line into the
 * public fields and derives start and end times. The computed properties turn those fields into
 * numeric IDs and packed date and time integers. RenameFileAsResult moves the file named in
 * fileName into a result folder. Reset runs in the constructor and in FromString, so a record that
 * fails a later check still holds the fields already read.
 */
namespace Jalvavel.Interfaces.Mivifen.Import
{
    using System;
    using System.IO;
    using ValvoNia.Base.Extensions;

    internal class BhDataElement
    {
        public int xlsPortType;
        public int xlsFunction;
        public int xlsEnable;
        public int xlsResponse;
        public int xlsError;
        public string xlsErrorText;
        public string xlsOrderID;
        public string xlsOrderName;
        public string xlsCommText;
        public string xlsInfo1;
        public string xlsMachineID;
        public int xlsOrderPos;
        public int xlsPcsSoll;
        public int xlsPoleID;
        public int xlsPcsNumber;
        public double xlsMatUsed;
        public string xlsChargeOut;
        public double xlsOffCut;
        public int xlsOptionOut;
        public int xlsCountOut;
        /// <summary>
        /// FromString never fills this; the caller sets it, and RenameFileAsResult does nothing
        /// while it is null or empty.
        /// </summary>
        public string fileName;
        public DateTime xlsDateEnd;
        public DateTime xlsDateStart;
        public string MefName => xlsOrderName;
        public int NestingID
        {
            get
            {
                return xlsCommText.ToInt32(0);
            }
        }
        public int BarOrder
        {
            get
            {
                return xlsInfo1.ToInt32(0);
            }
        }
        public string BarId
        {
            get
            {
                // Joins the two numbers as text with no separator, so NestingID 12 and BarOrder 3
                // give "123", the same as NestingID 1 and BarOrder 23.
                return string.Format("{0}{1}", NestingID, BarOrder);
            }
        }
        /// <summary>
        /// Packs digits into an int, so a time of 09:15:00 becomes 91500 because the leading zero
        /// is lost; StartDate uses a two-digit year, EndDate a four-digit one.
        /// </summary>
        public int StartDate => xlsDateStart.ToString("yyMMdd").ToInt32(0);
        public int StartTime => xlsDateStart.ToString("HHmmss").ToInt32(0);
        public int EndDate => xlsDateEnd.ToString("yyyyMMdd").ToInt32(0);
        public int EndTime => xlsDateEnd.ToString("HHmmss").ToInt32(0);
        public BhDataElement()
        {
            Reset();
        }
        public void Reset()
        {
            xlsPortType = 0;
            xlsFunction = 0;
            xlsEnable = 0;
            xlsResponse = 0;
            xlsError = 0;
            xlsErrorText = string.Empty;
            xlsOrderID = string.Empty;
            xlsOrderName = string.Empty;
            xlsCommText = string.Empty;
            xlsInfo1 = string.Empty;
            xlsMachineID = string.Empty;
            xlsOrderPos = 0;
            xlsPcsSoll = 0;
            xlsPoleID = 0;
            xlsPcsNumber = 0;
            xlsMatUsed = 0.0;
            xlsChargeOut = string.Empty;
            xlsOffCut = 0.0;
            xlsOptionOut = 0;
            xlsCountOut = 0;
            xlsDateEnd = DateTime.Now;
            xlsDateStart = DateTime.Now;
        }
        public bool FromString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // Doubled separators are collapsed before splitting, so "a;;b" gives two fields; a run
            // of three still leaves one empty field, because Replace does not rescan its output.
            string[] strArray = str.Replace(";;", ";").Split(new char[1] { ';' });
            // Fields 0 to 22 are read below, so shorter lines are rejected before Reset runs and
            // the current values stay as they were.
            if (strArray.Length < 23)
            {
                return false;
            }
            try
            {
                Reset();
                xlsPortType = strArray[0].ToInt32(0);
                xlsFunction = strArray[1].ToInt32(0);
                xlsEnable = strArray[2].ToInt32(0);
                xlsResponse = strArray[3].ToInt32(0);
                xlsError = strArray[4].ToInt32(0);
                xlsErrorText = strArray[5].ToTrim();
                xlsOrderID = strArray[8].ToTrim();
                xlsOrderName = strArray[9].ToTrim();
                xlsCommText = strArray[10].ToTrim();
                xlsInfo1 = strArray[11].ToTrim();
                xlsMachineID = strArray[12];
                xlsOrderPos = strArray[13].ToInt32(0);
                xlsPcsSoll = strArray[14].ToInt32(0);
                xlsPoleID = strArray[15].ToInt32(0);
                xlsPcsNumber = strArray[16].ToInt32(0);
                // Field 17 is the run duration as a TimeSpan string; fields 6 and 7 hold the end
                // date and end time.
                string str2 = strArray[17].ToTrim();
                xlsMatUsed = strArray[18].ToInt32(0);
                xlsChargeOut = strArray[19].ToTrim();
                xlsOffCut = strArray[20].ToDouble(0.0);
                xlsOptionOut = strArray[21].ToInt32(0);
                xlsCountOut = strArray[22].ToInt32(0);
                string str3 = strArray[6].ToTrim();
                string str4 = strArray[7].ToTrim();
                // These checks run only after every field has been copied, so a rejected line
                // still carries its machine ID, which DalvezoFile uses to recognise this machine's
                // files.
                if (xlsResponse != 12 && xlsResponse != 13)
                {
                    return false;
                }
                // A missing or zero duration is rejected, since the start time is derived from it.
                if (string.IsNullOrEmpty(str2) || str2 == "00:00:00")
                {
                    return false;
                }
                if (string.IsNullOrEmpty(str3) || string.IsNullOrEmpty(str4))
                {
                    return false;
                }
                if (str3.Length != 8)
                {
                    return false;
                }
                if (str4.Length != 8)
                {
                    return false;
                }
                string str5 = str3.Left(4);
                string mm = str3.Substring(4, 2);
                string dd = str3.Right(2);
                str3 = str5 + "" + mm + "" + dd;
                // End is parsed from date plus time, and start is end minus the duration: end
                // 10:30:00 with duration 01:15:00 gives start 09:15:00. Any parse error falls into
                // the catch and returns false.
                xlsDateEnd = DateTime.Parse(str3 + " " + str4);
                TimeSpan span = TimeSpan.Parse(str2);
                xlsDateStart = xlsDateEnd - span;
                return true;
            }
            catch
            {
            }
            return false;
        }
        public void AddSecondAndSplitDate(double numOfSec, out int newDate, out int newTime)
        {
            DateTime time = xlsDateStart.AddSeconds(numOfSec);
            newTime = time.ToString("{HHmmss").ToInt32(0);
            newDate = time.ToString("{yyMMdd").ToInt32(0);
        }
        /// <summary>
        /// An empty own ID never matches, not even an empty argument; the comparison is ordinal,
        /// case-sensitive and against the untrimmed ID.
        /// </summary>
        public bool MachineIdIsTheSame(string strMachineId)
        {
            if (string.IsNullOrEmpty(xlsMachineID) == true)
            {
                return false;
            }
            return xlsMachineID.Equals(strMachineId);
        }
        public void RenameFileAsResult(RenameFileFlag flgRen)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }
            // Paths are upper-cased. Files flagged as lacking valid data go to BH\NON_TRATTABILI
            // under the source folder; every other flag goes to ORDINI_ESEGUITI.
            string str = Path.GetFullPath(fileName).ToUpper();
            string path = Path.GetDirectoryName(str);
            if (flgRen == RenameFileFlag.ThisMachineButNoValidData)
            {
                path = path + @"\BH\NON_TRATTABILI\";
            }
            else
            {
                path = path + @"\ORDINI_ESEGUITI\";
            }
            path = path + Path.GetFileName(str);
            path = path.ToUpper();
            if (flgRen == RenameFileFlag.ThisMachineOk)
            {
                // Only ThisMachineOk gets a .txt extension; other flags keep the original one.
                path = Path.ChangeExtension(path, ".txt");
            }
            // An existing target is deleted first because File.Move throws when the destination
            // exists; the target folder is not created here.
            if ( File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(str, path);
        }
    }
}
