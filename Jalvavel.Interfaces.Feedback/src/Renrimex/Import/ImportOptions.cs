/*
 * Holds the serializable settings for importing the machine's CSV files: connection string,
 * database name, workstation name, unit, the last imported part and alarm times, and whether the
 * first line is a header. It also maps CSV field codes to column indexes through the csvFldNN
 * properties. A code that was never set reads back as the code itself, the same convention
 * DateTimeFromFile.dctCsvFld follows.
 */
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Feedback.Renrimex.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        public const string DefaultWorkstationName = "RENRIMEX";
        public const string DefaultMachineConnexionString = @"Data Source={Server};Initial Catalog=ProductionDataV100;User ID=sa;Password=<password>";

        /// <summary>
        /// Taken from Param.Unite when the object is created.
        /// </summary>
        private Unite unit = Param.Unite;

        /// <summary>
        /// Both start at DateTime.MinValue, which is earlier than any real timestamp.
        /// </summary>
        private DateTime lastPartImported = DateTime.MinValue;
        private DateTime lastAlarmDate = DateTime.MinValue;

        private string dataBaseName;
        private string workstationName = DefaultWorkstationName;
        private string machineConnectionString = DefaultMachineConnexionString;

        private bool csvFirstLineIsTitle = true;
        private Dictionary<int, int> fieldCsv = null;

        public ImportOptions() : base()
        {
            // The map starts empty, so every csvFldNN getter returns its own code until a value is
            // set.
            fieldCsv = new Dictionary<int, int>();
        }

        public string MachineConnectionString { get { return this.machineConnectionString; } set { this.machineConnectionString = value; } }
        public string DataBaseName { get { return this.dataBaseName; } set { dataBaseName = value; } }
        public string WorkstationName { get { return this.workstationName; } set { this.workstationName = value; } }
        public DateTime LastPartImported { get { return this.lastPartImported; } set { this.lastPartImported = value; } }
        public DateTime LastAlarmDate { get { return this.lastAlarmDate; } set { this.lastAlarmDate = value; } }
        /// <summary>
        /// Always false, whatever the base class would allow.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }

        public Unite Unit { get => unit; set => unit = value; }
        public bool CsvFirstLineIsTitle { get => csvFirstLineIsTitle; set => csvFirstLineIsTitle = value; }

        //01;02;03;04;05;10;11;12;20;21;22;31;32;33;35;36;37
        //01;YEAR;MONTH;DAY;CLIENT;REF_NL;REF_UK;MATERIAL;LENGTH;PROFILE;SIZE;START_HOUR;START_MINUTES;SEC;END_HOUR;END_MINUTES;SEC_2
        // csv field definition
        public int csvFld02 { get => GetCsvField(02); set => SetCsvField(02, value); }
        /// <summary>
        /// Each property reads or writes the column index for the code in its name; for example,
        /// setting csvFld11 = 3 stores {11→3}. A negative value makes DateTimeFromFile.HasColumn
        /// skip that field.
        /// </summary>
        public int csvFld03 { get => GetCsvField(03); set => SetCsvField(03, value); }
        public int csvFld04 { get => GetCsvField(04); set => SetCsvField(04, value); }
        public int csvFld05 { get => GetCsvField(05); set => SetCsvField(05, value); }
        public int csvFld10 { get => GetCsvField(10); set => SetCsvField(10, value); }
        public int csvFld11 { get => GetCsvField(11); set => SetCsvField(11, value); }
        public int csvFld12 { get => GetCsvField(12); set => SetCsvField(12, value); }
        public int csvFld20 { get => GetCsvField(20); set => SetCsvField(20, value); }
        public int csvFld21 { get => GetCsvField(21); set => SetCsvField(21, value); }
        public int csvFld22 { get => GetCsvField(22); set => SetCsvField(22, value); }
        public int csvFld31 { get => GetCsvField(31); set => SetCsvField(31, value); }
        public int csvFld32 { get => GetCsvField(32); set => SetCsvField(32, value); }
        public int csvFld33 { get => GetCsvField(33); set => SetCsvField(33, value); }
        public int csvFld35 { get => GetCsvField(35); set => SetCsvField(35, value); }
        public int csvFld36 { get => GetCsvField(36); set => SetCsvField(36, value); }
        public int csvFld37 { get => GetCsvField(37); set => SetCsvField(37, value); }

        /// <summary>
        /// With no entry for 20, GetCsvField(20) returns 20.
        /// </summary>
        private int GetCsvField(int k) { return (this.fieldCsv.ContainsKey(k) ? this.fieldCsv[k] : k); }
        /// <summary>
        /// Adds the entry or overwrites it, so each code has at most one entry.
        /// </summary>
        private void SetCsvField(int k, int value) { if (this.fieldCsv.ContainsKey(k)) fieldCsv[k] = value; else fieldCsv.Add(k, value); }
        /// <summary>
        /// Returns the live dictionary rather than a copy, so changes made through it also change
        /// these options.
        /// </summary>
        public Dictionary<int, int> GetFieldCsv() { return this.fieldCsv; }
    }
}
