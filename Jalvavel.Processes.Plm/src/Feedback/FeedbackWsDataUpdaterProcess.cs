/*
 * Reads a workstation's data from the GardaVan.ini file in a working directory and writes any
 * changed values onto that workstation's database record. Run stores the arguments in a static
 * field and opens an SP_Database. LoadData then fetches the workstation table by id and registers
 * it with the database. UpdateData parses the INI section into a ParsedData holder and copies each
 * value onto the first record. Save runs only after all of this succeeds. The static _args and
 * _workstationsTable are shared state, so Run must set _args before any other method reads it.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using NormeLin;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Ws;

namespace Jalvavel.Processes.Plm.Feedback
{
    public class FeedbackWsDataUpdaterProcess
    {
        #region FIELDS

        /// <summary>
        /// Filled by LoadData and read by UpdateWorkstation; it keeps its value between runs until
        /// the next LoadData replaces it.
        /// </summary>
        private static Ws_Table _workstationsTable;
        private static FeedbackWsDataUpdaterProcessArgs _args;
        private const string TIME_FILE_NAME = "GardaVan.ini";

        #endregion FIELDS

        #region METHODS

        public static void Run(FeedbackWsDataUpdaterProcessArgs args)
        {
            _args = args;

            // If loading, parsing or updating throws, control leaves the using block before Save,
            // so nothing is written.
            using (SP_Database db = new SP_Database(null))
            {
                LoadData(db);
                UpdateData();
                db.Save(null);
            }
        }

        private static void UpdateData()
        {
            UpdateWorkstationData();
        }

        private static ParsedData ParseWorkstationData()
        {
            var parsedData = new ParsedData();

            // This check runs after LoadData has already queried the workstation, because
            // UpdateData comes after LoadData in Run.
            if (_args.WorkingDirectory == null)
                throw new ArgumentNullException(nameof(_args.WorkingDirectory));

            var iniFile = new IniFile();

            var iniPath = Path.Combine(_args.WorkingDirectory.FullName, TIME_FILE_NAME);

            if (!File.Exists(iniPath))
                throw new FileNotFoundException("File " + iniPath + " non trovato. Operazione Abortita");

            try
            {
                // Opening happens inside the try so that Clear in the finally block runs even when
                // a validation below throws.
                iniFile.Open(iniPath, (TrimValueStyle)0);

                // The default for a missing SEC key can never pass validation. If TangEnum has no
                // member equal to int.MaxValue, ToString gives "2147483647", which parses to
                // int.MaxValue and is rejected below. If it does have such a member, ToString
                // gives its name, which TryParse rejects.
                string numberToParseString = iniFile.GetString("DATAWS", "SEC", ((TangEnum)int.MaxValue).ToString());
                // Missing keys default to "", so the three empty-string checks below reject a
                // missing version or CNC type. The serial is never checked, so it is optional.
                string wincnVersion = iniFile.GetString("DATAWS", "wincn_ver", "");
                string cncType = iniFile.GetString("DATAWS", "CN_TYPE", "");
                string pegasoVersion = iniFile.GetString("DATAWS", "pegaso_ver", "");
                string wincnSerial = iniFile.GetString("DATAWS", "wincn_serial", "");

                int numberParsed;
                // A value that is not a valid integer is rejected.
                if (!int.TryParse(numberToParseString, out numberParsed))
                    throw new InvalidDataException("Il file " + iniPath + " non è un file valido. Operazione Abortita");

                if (numberParsed == int.MaxValue)
                    throw new InvalidDataException("Il file " + iniPath + " non è un file valido. Operazione Abortita");

                if (wincnVersion == "")
                    throw new InvalidDataException("Il file " + iniPath + " non è un file valido. Operazione Abortita");

                if (pegasoVersion == "")
                    throw new InvalidDataException("Il file " + iniPath + " non è un file valido. Operazione Abortita");

                if (cncType == "")
                    throw new InvalidDataException("Il file " + iniPath + " non è un file valido. Operazione Abortita");

                // Any integer is cast to TangEnum without checking that it is a defined member.
                parsedData.Tang = (TangEnum)numberParsed;
                // An unrecognised CNC type becomes WorkstationCnc.Undefined instead of failing
                // validation.
                parsedData.WorkstationTypeCnc = GetWorkstationCncTypeFrom(cncType);
                parsedData.WinCNVersion = wincnVersion;
                parsedData.PegasoVersion = pegasoVersion;
                parsedData.WinCNSerial = wincnSerial;
            }
            finally
            {
                iniFile.Clear();
            }

            return parsedData;
        }

        private static void UpdateWorkstationData()
        {
            var parsedData = ParseWorkstationData();
            UpdateWorkstation(parsedData);
        }

        private static void UpdateWorkstation(ParsedData parsedData)
        {
            if (_workstationsTable == null || _workstationsTable.Count() == 0)
                throw new Exception("Non esiste alcun record. Operazione Abortita");

            // Only the first record is updated, whatever the table holds beyond it.
            var workstation = _workstationsTable.First();
            // Each field is assigned only when it is null/DBNull or differs from the parsed value,
            // so fields that already match are left untouched.
            if (workstation.WS_CN_TANG.IsNullOrDbNull() || workstation.WS_CN_TANG.ToInt32(0) != (int)parsedData.Tang)
                workstation.WS_CN_TANG = parsedData.Tang;

            // Stored strings are compared after trimming trailing whitespace, so a stored "5.2  "
            // matches a parsed "5.2" and is not rewritten.
            if (workstation.WS_WINCN_VER.IsNullOrDbNull() || workstation.WS_WINCN_VER.ToString().TrimEnd() != parsedData.WinCNVersion)
                workstation.WS_WINCN_VER = parsedData.WinCNVersion;

            if (workstation.WS_TYP_CNC.IsNullOrDbNull() || workstation.WS_TYP_CNC.ToInt32(0) != (int)parsedData.WorkstationTypeCnc)
                workstation.WS_TYP_CNC = parsedData.WorkstationTypeCnc;

            if (workstation.WS_PEGASO_VER.IsNullOrDbNull() || workstation.WS_PEGASO_VER.ToString().TrimEnd() != parsedData.PegasoVersion)
                workstation.WS_PEGASO_VER = parsedData.PegasoVersion;

            // The brand is always set to Bridelix, whatever the file contains.
            if (workstation.WS_BRAND.ToEnumType(WorkstationBrand.Undefined) != WorkstationBrand.Bridelix)
                workstation.WS_BRAND = WorkstationBrand.Bridelix;

            // An empty or missing serial in the file leaves the stored serial as it is, rather
            // than clearing it.
            if (!string.IsNullOrEmpty(parsedData.WinCNSerial))
            {
                if (workstation.WS_CN_SERIAL.IsNullOrDbNull() || workstation.WS_CN_SERIAL.ToString().TrimEnd() != parsedData.WinCNSerial)
                    workstation.WS_CN_SERIAL = parsedData.WinCNSerial;
            }
        }

        private static void LoadData(SP_Database db)
        {
            _workstationsTable = Ws_Factory.GetById(_args.WorkstationId, null);
            // Registering the table with db is what lets db.Save in Run persist the changes that
            // UpdateWorkstation makes.
            db.Add(_workstationsTable);
        }

        private static WorkstationCnc GetWorkstationCncTypeFrom(string cncType)
        {
            // Matching is exact and case-sensitive, so "ex400" or "EX400 " map to Undefined.
            switch (cncType)
            {
                case "ERM":
                    return WorkstationCnc.Erm;

                case "EX400L":
                    return WorkstationCnc.Ex400l;

                case "EX400":
                    return WorkstationCnc.Ex400;

                case "EX300L":
                    return WorkstationCnc.Ex300l;

                case "EX300":
                    return WorkstationCnc.Ex300;

                case "SAW":
                    return WorkstationCnc.Saw;

                default:
                    return WorkstationCnc.Undefined;
            }
        }

        #endregion METHODS

        #region

        /// <summary>
        /// Carries the validated INI values from ParseWorkstationData to UpdateWorkstation.
        /// </summary>
        internal class ParsedData
        {
            #region FIELDS

            private TangEnum _tang;
            private WorkstationCnc _workstationTypeCnc;
            private string _winCNVersion;
            private string _pegasoVersion;
            private string _winCNSerial;

            #endregion FIELDS

            #region PROPERTIES

            public TangEnum Tang
            {
                get { return _tang; }
                set { _tang = value; }
            }

            public WorkstationCnc WorkstationTypeCnc
            {
                get { return _workstationTypeCnc; }
                set { _workstationTypeCnc = value; }
            }

            public string WinCNVersion
            {
                get { return _winCNVersion; }
                set { _winCNVersion = value; }
            }

            public string PegasoVersion
            {
                get { return _pegasoVersion; }
                set { _pegasoVersion = value; }
            }

            public string WinCNSerial
            {
                get { return _winCNSerial; }
                set { _winCNSerial = value; }
            }

            #endregion PROPERTIES
        }

        #endregion
    }

    public class FeedbackWsDataUpdaterProcessArgs
    {
        #region PROPERTIES

        /// <summary>
        /// Percorso contenente i file .ini
        /// </summary>
        public DirectoryInfo WorkingDirectory { get; set; }

        /// <summary>
        /// Id used by LoadData to fetch the workstation record that receives the parsed values.
        /// </summary>
        public int WorkstationId { get; set; }

        #endregion PROPERTIES
    }
}
