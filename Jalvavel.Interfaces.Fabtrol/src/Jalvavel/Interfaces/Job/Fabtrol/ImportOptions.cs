/*
 * Holds the settings for importing a job file, as a serializable options object derived from
 * LinkImportFilesOptions. StartRowIndex gives the first row to read. Each column index property is
 * a plain get/set over a private field, and that field's initializer supplies the default position
 * of one value in a row. The unit is taken from Param.Unite when the instance is constructed,
 * while the file format starts at its enum's default value. No setter checks its input, so
 * overlapping, negative or out-of-range indexes are stored as given.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ElnoRa.Link;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Job.Fabtrol
{
    #region Class ImportOptions
    /// <seealso cref="ElnoRa.Link.LinkImportFilesOptions" />
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Always reports false, whatever the other settings on the instance are.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;
        /// <summary>
        /// Param.Unite is read once, when the instance is created, so later changes to it do not
        /// reach an existing options object; only the Unit setter changes this value.
        /// </summary>
        private ValvoNia.Base.Enums.Unite unit = Param.Unite;
        /// <summary>
        /// Has no initializer, so Format starts as the enum's zero value until it is set.
        /// </summary>
        private ValvoNia.Base.Enums.FabtrolJobImportFileFormat format;
        /// <summary>
        /// Defaults to 1 and is stored unchecked, so a value of 0 or below is accepted as is.
        /// </summary>
        private int startRowIndex = 1;

        /// <summary>
        /// These default column positions are neither contiguous nor checked for duplicates, so
        /// changing one default can make two properties point at the same column without any error.
        /// </summary>
        private int barLenColumnIndex = 2;
        private int barQuanColumnIndex = 3;
        private int quanColumnIndex = 4;
        private int linearColumnIndex = 5;
        private int uniqueKeyColumnIndex = 6;
        private int partColumnIndex = 11;
        private int profileTypeColumnIndex = 13;
        private int dimColumnIndex = 14; 
        private int metricColumnIndex = 15;
        private int notesColumnIndex = 17;
        private int drawingColumnIndex = 21;
        private int areaColumnIndex = 22;
        private int heatcertColumnIndex = 23;
        private int ponumberColumnIndex = 24;
        private int phaseColumnIndex = 25;
        private int gradeNameColumnIndex = 26;
        private int scColumnIndex = 30; 
        private int spColumnIndex = 31; 
        private int slColumnIndex = 32;
        private int pphNameColumnIndex = 46;
        private int lotNameColumnIndex = 49;
        private int remntColumnIndex = 55;
        private int assemblageColumnIndex = 63;
        private int nestIdColumnIndex = 70;
        private int nestNameColumnIndex = 72;
        private int affaireColumnIndex = 74;
        private int projNameColumnIndex = 75;
        private int barUniqueColumnIndex = 76;
        private int nestBarColumnIndex = 77;

        /// <summary>
        /// Starts as an empty list, but the ProjectCorrespondences setter accepts any reference,
        /// null included.
        /// </summary>
        private List<ProjectCorrespondence> projectCorrespondences = new List<ProjectCorrespondence>();

        /// <summary>
        /// Auto-property that defaults to false, like UsePhasesAndJobs.
        /// </summary>
        public bool EditImbrication { get; set; }

        public bool UsePhasesAndJobs { get; set; }

        /// <summary>
        /// Format and Unit wrap the fields above directly, so reading them returns the last value
        /// set or the field default.
        /// </summary>
        public FabtrolJobImportFileFormat Format { get => format; set => format = value; }
        public Unite Unit { get => unit; set => unit = value; }

        #region Column Indexes
        /// <summary>
        /// Each property in this region exposes its backing field directly, so a setter stores any
        /// int, negative values included.
        /// </summary>
        public int StartRowIndex { get => startRowIndex; set => startRowIndex = value; }
        public int BarLenColumnIndex { get => barLenColumnIndex; set => barLenColumnIndex = value; }
        public int BarQuanColumnIndex { get => barQuanColumnIndex; set => barQuanColumnIndex = value; }
        public int QuanColumnIndex { get => quanColumnIndex; set => quanColumnIndex = value; }
        public int LinearColumnIndex { get => linearColumnIndex; set => linearColumnIndex = value; }
        public int PartColumnIndex { get => partColumnIndex; set => partColumnIndex = value; }
        public int ProfileTypeColumnIndex { get => profileTypeColumnIndex; set => profileTypeColumnIndex = value; }
        public int DimColumnIndex { get => dimColumnIndex; set => dimColumnIndex = value; }
        public int MetricColumnIndex { get => metricColumnIndex; set => metricColumnIndex = value; }
        public int NotesColumnIndex { get => notesColumnIndex; set => notesColumnIndex = value; }
        public int DrawingColumnIndex { get => drawingColumnIndex; set => drawingColumnIndex = value; }
        public int AreaColumnIndex { get => areaColumnIndex; set => areaColumnIndex = value; }
        public int HeatcertColumnIndex { get => heatcertColumnIndex; set => heatcertColumnIndex = value; }
        public int PonumberColumnIndex { get => ponumberColumnIndex; set => ponumberColumnIndex = value; }
        public int PhaseColumnIndex { get => phaseColumnIndex; set => phaseColumnIndex = value; }
        public int GradeNameColumnIndex { get => gradeNameColumnIndex; set => gradeNameColumnIndex = value; }
        public int SCColumnIndex { get => scColumnIndex; set => scColumnIndex = value; }
        public int SPColumnIndex { get => spColumnIndex; set => spColumnIndex = value; }
        public int SLColumnIndex { get => slColumnIndex; set => slColumnIndex = value; }
        public int PphNameColumnIndex { get => pphNameColumnIndex; set => pphNameColumnIndex = value; }
        public int RemntColumnIndex { get => remntColumnIndex; set => remntColumnIndex = value; }
        public int AssemblageColumnIndex { get => assemblageColumnIndex; set => assemblageColumnIndex = value; }
        public int NestIdColumnIndex { get => nestIdColumnIndex; set => nestIdColumnIndex = value; }
        public int NestNameColumnIndex { get => nestNameColumnIndex; set => nestNameColumnIndex = value; }
        public int AffaireColumnIndex { get => affaireColumnIndex; set => affaireColumnIndex = value; }
        public int ProjNameColumnIndex { get => projNameColumnIndex; set => projNameColumnIndex = value; }
        public int BarUniqueColumnIndex { get => barUniqueColumnIndex; set => barUniqueColumnIndex = value; }
        public int NestBarColumnIndex { get => nestBarColumnIndex; set => nestBarColumnIndex = value; }
        public int UniqueKeyColumnIndex { get => uniqueKeyColumnIndex; set => uniqueKeyColumnIndex = value; }
        public int LotNameColumnIndex { get => lotNameColumnIndex; set => lotNameColumnIndex = value; }
        /// <summary>
        /// Stores the given list itself rather than a copy, so later changes made through the
        /// caller's reference show up here too.
        /// </summary>
        public List<ProjectCorrespondence> ProjectCorrespondences { get => projectCorrespondences; set => projectCorrespondences = value; }

        // flag pour savoir si on est en mode Plaque ou pas
        public bool IsPlate { get; set; } = false;

        #endregion
    }
    #endregion
}
