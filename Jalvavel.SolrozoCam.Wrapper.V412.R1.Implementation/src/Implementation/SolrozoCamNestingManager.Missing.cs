using System;
using System.Collections.Generic;
using System.Drawing;
using Actcut.ActcutModelManager;
using Actcut.NestingManager;
using Actcut.SolrozoCAMConstants.CadProperties;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using StockTypeCollection = ValvoNia.Base.TradCombos.StockTypeCollection;
using Wpm.Implement.Manager;
using IEntity = Wpm.Implement.Manager.IEntity;
using INesting = Actcut.NestingManager.INesting;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>Fills a message's place holders (the form the 4.1.2 nesting manager writes its messages in).</summary>
    internal static class SolrozoMessageFormat
    {
        /// <summary>The message with its place holders filled.</summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }

    /// <summary>
    /// The 4.1.2 nesting manager's names that no 4.1.2 piece holds.
    /// Names the 4.1.3 manager (042) writes the same records with are joined to its names; the others are chosen in the
    /// engine's _UPPER_CASE style. The routines the pieces call under other versions' names are their own (joined in the callers).
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        /// <summary>The nesting record and its fields (joined to the 4.1.3 manager's where it writes the same).</summary>
        private static class NestingsFields
        {
            public static readonly string ConstTableName = CadEntityDefinition.Nesting.ToString();
            public const string NestingFileName = CadPropertyDefinition.SheetMetalFormatUsedNumber;
            public const string MetName = CadPropertyDefinition.NestingTitle;
            public const string ResultInfo = CadPropertyDefinition.NestingView;
            public const string Pallet = "_PALLET";
            public const string Stage = "_STAGE";
            public const string DirectorySuffix = "_DIRECTORY_SUFFIX";
            public const string DirectoryInfo = "_DIRECTORY_INFO";
            public const string TotalPieceCount = "_TOTAL_PIECE_COUNT";
            public const string PunchPieceCount = "_PUNCH_PIECE_COUNT";
            public const string Weight = "_WEIGHT";
            public const string ExTime = "_EX_TIME";
            public const string Date = "_DATE";
            public const string Name = "_NAME";
            public const string NestingIndex = "_NESTING_INDEX";
            public const string MachinableSizeMinimumEdge = "_MACHINABLE_SIZE_MINIMUM_EDGE";
        }

        /// <summary>Captions of the nesting custom fields: the member's name in words.</summary>
        private static class NestingLocalizeConstant
        {
            public const string NestingPallet = "Nesting pallet";
            public const string NestingStage = "Nesting stage";
            public const string NestingDirectorySuffix = "Nesting directory suffix";
            public const string NestingDirectoryInfo = "Nesting directory info";
            public const string NestingTotalPieceCount = "Nesting total piece count";
            public const string NestingPunchPieceCount = "Nesting punch piece count";
            public const string NestingWeight = "Nesting weight";
            public const string NestingExTime = "Nesting execution time";
            public const string NestingDate = "Nesting date";
            public const string NestingName = "Nesting name";
        }

        /// <summary>Engine record types the manager reads.</summary>
        private static class EntityName
        {
            public static readonly string NestingInfo = CadEntityDefinition.Nesting.ToString();
            public const string NestingList = "_NESTING_LIST";
            public const string NestingInfoList = "_NESTING_INFO_LIST";
            public const string NestingSettingsList = "_NESTING_SETTINGS_LIST";
            public const string CutDir = "_CUT_DIR";
            public const string GeometryDrawing = "_GEOMETRY_DRAWING";
            public const string OffcutStock = "_OFFCUT_STOCK";
        }

        /// <summary>Engine record fields the manager reads.</summary>
        private static class EntityField
        {
            public const string ExternalId = "_EXTERNAL_ID";
            public const string FileData = "_FILE_DATA";
            public const string FileName = "_FILE_NAME";
            public const string OutputPath = "_OUTPUT_PATH";
            public const string FkAlgorithm = "_ALGORITHM";
            public const string FkFather = "_FATHER";
            public const string FkParow = "_PAROW";
            public const string FkBasetype = "_BASETYPE";
        }

        private static class FieldName
        {
            public const string FkObjectRef = "_OBJECT_REF";
            public const string PgmName = "_PGM_NAME";
        }

        private static class PropertyNames
        {
            public const string PartGuid = "_PART_GUID";
        }

        /// <summary>Keys of the agi's records and of the offcut drawing's lines.</summary>
        private static class AgiField
        {
            public const string BarId = "BarId";
            public const string Layer15Position = "Layer15Position";
            public const string NestingIdString = "_NESTING_ID_STRING";
            public const string OffcutsWidth = "OffcutsWidth";
            public const string ParentStockBasetypeExtId = "ParentStockBasetypeExtId";
            public const string ParentStockInstanceExtId = "ParentStockInstanceExtId";
            public const string ParentStockInstanceId = "ParentStockInstanceId";
            public const string Profile = "_PROFILE";
            public const string Profn = "PROFN";
            public const string SectionHeader = "[";
            public const string Version = "_VERSION";
            public const string dPrData = "_DPR_DATA";
        }

        /// <summary>The nesting lists the manager searches, by state (chosen).</summary>
        private static class SolrozoCamCndDefine
        {
            public const string ROOT = "_ROOT_NESTING";
            public const string CUTNESTING = "_CUT_NESTING";
            public const string CLOSEDNESTING = "_CLOSED_NESTING";
            public const string SEQUENCEDNESTING = "_SEQUENCED_NESTING";
            public const string TOCUTNESTING = "_TO_CUT_NESTING";
            public const string TOPRODUCENESTING = "_TO_PRODUCE_NESTING";
        }

        private static class ParserConstants
        {
            public static class Character
            {
                public const string Period = ".";
            }

            public static class DefaultParameterValues
            {
                public const string SvgExtension = "svg";
            }
        }

        /// <summary>The stock kinds whose nestings are searched, by name.</summary>
        private static class PlateParameters
        {
            public const string Plate = "_PLATE";
        }

        private static class TubeParameters { }

        private static class SectionParameters { }

        /// <summary>The nesting-file records of the three stock kinds, by name.</summary>
        private static class Entities
        {
            public static class TAJ55Entity { public const string CommonNestingFileId = "_COMMON_NESTING_FILE_ID"; }
            public static class TAJ55WSEntity { public const string CommonNestingFileId = "_WS_COMMON_NESTING_FILE_ID"; }
            public static class TAJ55CentralDepotEntity { public const string CommonNestingFileId = "_CENTRAL_DEPOT_COMMON_NESTING_FILE_ID"; }
        }

        private static class SolrozoMessage
        {
            public const string SolrozoCAM_NESTING_REASSIGN_INSPECT = "Nesting reassign inspect failed for {0}";
        }

        /// <summary>The offcut profile's markers (chosen).</summary>
        private static class Constants
        {
            public const string cProfn = "PROFN";
            public const string cOFF = "OFF";
        }
    }
}
