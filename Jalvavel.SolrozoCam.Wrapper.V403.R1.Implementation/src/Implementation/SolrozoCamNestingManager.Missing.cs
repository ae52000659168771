using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The name tables the 4.0.3 nesting manager's pieces read and no part holds (the engine's record, field and file names
    /// of this version). Values are chosen unless a comment says otherwise: a field name is its own name, as the pieces
    /// write "NEST_File" beside PlateNestingTableFieldNames and show each nesting field under its own name.
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        /// <summary>The plate nesting record's fields.</summary>
        internal static class PlateNestingTableFieldNames
        {
            public const string NEST_Code = "NEST_Code";
            public const string NEST_Date = "NEST_Date";
            public const string NEST_File = "NEST_File";
            public const string NEST_FileBoards = "NEST_FileBoards";
            public const string NEST_FileCsv = "NEST_FileCsv";
            public const string NEST_FileData = "NEST_FileData";
            public const string NEST_FileEps = "NEST_FileEps";
            public const string NEST_FileError = "NEST_FileError";
            public const string NEST_FileResult = "NEST_FileResult";
            public const string NEST_FileText = "NEST_FileText";
            public const string NEST_FileThumbnail = "NEST_FileThumbnail";
            public const string NEST_BoardFileRotated = "NEST_BoardFileRotated";
            public const string NEST_CsvFileRotated = "NEST_CsvFileRotated";
            public const string NEST_DataFileRotated = "NEST_DataFileRotated";
            public const string NEST_EpsFileRotated = "NEST_EpsFileRotated";
            public const string NEST_ResultFileRotated = "NEST_ResultFileRotated";
            public const string NEST_ThumbnailFileRotate = "NEST_ThumbnailFileRotate";
            public const string NEST_LeadTime = "NEST_LeadTime";
            public const string NEST_LeadTimeDaily = "NEST_LeadTimeDaily";
            public const string NEST_Met = "NEST_Met";
            public const string NEST_NestPerSheet = "NEST_NestPerSheet";
            public const string NEST_PartCountPerSheet = "NEST_PartCountPerSheet";
            public const string NEST_Parts = "NEST_Parts";
            public const string NEST_RequiredSheets = "NEST_RequiredSheets";
            public const string NEST_ResultFile = "NEST_ResultFile";
            public const string NEST_SheetProduct = "NEST_SheetProduct";
            public const string NEST_WasteRatio = "NEST_WasteRatio";
            public const string NEST_WeightGross = "NEST_WeightGross";
            public const string NEST_WeightLoss = "NEST_WeightLoss";
        }

        /// <summary>The field names of a sheet's block (the stock plate's data written on the nesting).</summary>
        internal static class EnumManager
        {
            internal static class MFField
            {
                public const string Alloy = "_ALLOY";
                public const string Casting = "_CASTING";
                public const string Comment3 = "_COMMENT3";
                public const string DefaultPlateWidth = "_DEFAULT_PLATE_WIDTH";
                public const string Index = "_INDEX";
                public const string NbCuts = "_NB_CUTS";
                public const string Offcut = "_OFFCUT";
                public const string PlateLot = "_PLATE_LOT";
                public const string Reference = "_REFERENCE";
                public const string Shift = "_SHIFT";
                public const string Type = "_TYPE";
            }
        }

        /// <summary>The nesting record's fields the wrapper reads and writes.</summary>
        internal static class CAMFieldsConstants
        {
            public const string MaterialIdField = "_MATERIAL_ID";
            public const string NestingApacsMaterialField = "_APACS_MATERIAL";
            public const string NestingBarIdField = "_BAR_ID";
            // The class's own name field.
            public const string NestingNameField = FieldName;
            public const string NestingPictureField = "_PICTURE";
            public const string NestingV2MaterialField = "_V2_MATERIAL";
            public const string NestingV2VersionField = "_V2_VERSION";
        }

        /// <summary>The record the nesting's custom fields are created on.</summary>
        internal static class CAMFieldsDefintionsConstants
        {
            public const string NestingDefinitionName = "_NESTING";
        }

        /// <summary>The engine's result, workshop and format records and their fields.</summary>
        internal static class GlobalCache
        {
            public const string CNestingResultTableEntityName = "_NESTING_RESULT";
            public const string CNestingWorkshopTableEntityName = "_NESTING_WORKSHOP";
            public const string CECFormatTableEntityName = "_FORMAT";
            public const string CCEFARSC_Referenced = "_REFERENCED";
            public const string CCEFFMT_Material = "_MATERIAL";
            // The class's own name field; the id field as the siblings read it ("ID").
            public const string CCEFName = FieldName;
            public const string CCEFId32 = "ID";
        }

        /// <summary>The job (bon) records' names.</summary>
        internal static class Constant
        {
            public const string AGI_FIELD_RDV = "_RDV";
            public const string AGI_FIELD_RESSOURCE = "_RESSOURCE";
            public const string BON_MODE_FIELD = "_BON_MODE";
            public const string CTN_ENTITY_NAME = "_CTN";
            public const string PRV_FIELD_FILE = "_PRV_FILE";
            public const string RES_FIELD_PROCESSING = "_PROCESSING";
        }

        /// <summary>The nesting result file's extension.</summary>
        internal static class SolrozoCFileExtensions
        {
            public const string ResultFileExtension = ".res";
        }

        /// <summary>The prefix of a nesting record's default value.</summary>
        internal static class CoreEntityDefgroup
        {
            public const string ASP_DEFAULTVALUE_NESTING_PREFIX = "NEST_";
        }

        /// <summary>
        /// The engine's nesting stage names a nesting result gives (the 4.0.3 engine's own table, read as
        /// SolrozoConstants.Nesting.*; none of them 018's).
        /// </summary>
        internal static class SolrozoConstants
        {
            internal static class Nesting
            {
                public const string Forced = "Forced";
                public const string Finished = "Finished";
                public const string Processing = "Processing";
                public const string Processed = "Processed";
            }
        }

        /// <summary>What separates a root nesting's name from its sub-nesting's (the 4.1.1 wrapper names them root@n).</summary>
        private const string NESTINGS_SUBAGI_DELIMITER = "@";

        /// <summary>The records of one engine table that belong to the AGI file, by the AGI name the pieces write on them
        /// (NEST_File); a plain lookup.</summary>
        private IEntityList GetNestingEntities(string entityType, string agiName)
        {
            IEntityList list = SolrozoCamHelper.ToContext(SolrozoCamContext.Context).EntityManager.GetEntityList(entityType, PlateNestingTableFieldNames.NEST_File, ConditionOperator.Equal, agiName);
            list.Fill(false);
            return list;
        }

        /// <summary>The same lookup, as the job's nesting kinds are read one after the other.</summary>
        private IEnumerable<IEntity> GetNestingEntityCommon(string entityType, string agiName)
        {
            return GetNestingEntities(entityType, agiName).Cast<IEntity>();
        }
    }
}
