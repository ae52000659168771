// The name tables the 4.0.2 nesting manager's pieces read and no part holds, written from their callers (values chosen).
namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    /// <summary>
    /// The engine's record, field and file names of this version that the pieces read. Values are chosen unless a comment says
    /// otherwise: a field name is its own name; the nesting record is the class's own EntityNestingTable.
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        /// <summary>The plate nesting classes the nestings are listed by, and the work set field.</summary>
        internal static class DbDefinition
        {
            internal static class VBAName
            {
                public const string PlateNesting_classname = EntityNestingTable;
                public const string PlateNesting_Plan_classname = "_NESTING_PLAN";
            }

            internal static class Keyname
            {
                public const string PlateNesting_WorkSetUsed = "_WORK_SET_USED";
            }
        }

        /// <summary>The nesting record and its fields (a nesting is found by any of its names).</summary>
        internal static class NestingField
        {
            public const string Name = EntityNestingTable;
            public const string ExportName = "_EXPORT_NAME";
            public const string TubeName = "_TUBE_NAME";
            public const string Time = "_TIME";
            public const string PreventOffcutDprFile = "_PREVENT_OFFCUT_DPR_FILE";

            /// <summary>The nesting's sheets record and its fields.</summary>
            internal static class Sheets
            {
                public const string Name = "_NESTING_SHEET";
                public const string Bar = "_BAR";
                public const string StandardName = "_STANDARD_NAME";
            }
        }

        /// <summary>The workshop's name field.</summary>
        internal static class WorkshopField
        {
            public const string Name = "_WORKSHOP_NAME";
        }

        /// <summary>The document record of a nesting and its fields.</summary>
        internal static class DocumentField
        {
            public const string Name = "_DOCUMENT";
            public const string Almaref = "_ALMAREF";
            public const string DocumentFileName = "_DOCUMENT_FILE_NAME";
            public const string DocumentFileValue = "_DOCUMENT_FILE_VALUE";
            public const string DocumentInspectionDirectoryName = "_DOCUMENT_INSPECTION_DIRECTORY_NAME";
            public const string TaskRscVignetteName = "_TASK_RSC_VIGNETTE";

            /// <summary>The document's link to its nesting.</summary>
            internal static class Nesting
            {
                public const string Name = "_NESTING";
            }
        }

        /// <summary>The vignette (a remnant's label) record's fields, as the offcut DPR's lines name them.</summary>
        internal static class VignetteField
        {
            public const string Name = "_VIGNETTE";
            public const string Dimensions = "_DIMENSIONS";
            public const string NativeUintRef = "_NATIVE_UINT_REF";
            public const string SheetThumbnail = "_SHEET_THUMBNAIL";
            public const string StockPoint = "_STOCK_POINT";
        }

        /// <summary>The manual remnant record's fields.</summary>
        internal static class ManualRemnantField
        {
            public const string Name = "_MANUAL_REMNANT";
            public const string Length = "_LENGTH";
            public const string Width = "_WIDTH";
            public const string NativeUintRef = "_NATIVE_UINT_REF";
            public const string Vignette = "_VIGNETTE";
        }

        /// <summary>The stock point's sheet field.</summary>
        internal static class StockPointField
        {
            public const string Sheet = "_SHEET";
        }

        /// <summary>The offcut DPR's file extensions and the vignette lines it writes ("name.value", as the pieces write the
        /// other lines; the added line on a line of its own).</summary>
        internal static class Constants
        {
            public const string DOCUMENT_EXT_DPR = ".dpr";
            public const string DOCUMENT_EXT_PREVIEW = ".prv";
            public const string VIGNETTE_DIMENSIONS_LINE_WRITE = "{0}{1} {2}";
            public const string VIGNETTE_LINE_WRITE = "\n{0}{1}\n";
        }

        /// <summary>The nesting record and the fields the renaming and the plate data write.</summary>
        internal static class SolrozoCamConsts
        {
            internal static class Entities
            {
                public const string MetalPlateAndProfile = EntityNestingTable;
            }

            internal static class Fields
            {
                public const string AgiName = "_AGI_NAME";
                public const string Analysis = "_ANALYSIS";
                public const string AnalysisFile = "_ANALYSIS_FILE";
                public const string MefComtatoBundle = "_MEF_COMTATO_BUNDLE";
                public const string MefComtatoTot = "_MEF_COMTATO_TOT";
                public const string MefExec = "_MEF_EXEC";
                public const string MefNomeOrigineAgp = "_MEF_NOME_ORIGINE_AGP";
                public const string MefScarto = "_MEF_SCARTO";
                public const string MefTitle = "_MEF_TITLE";
                public const string MetDimension = "_MET_DIMENSION";
                public const string MetQuality = "_MET_QUALITY";
                public const string MetThickness = "_MET_THICKNESS";
                public const string MetTitle = "_MET_TITLE";
            }

            internal static class FileExtensions
            {
                public const string Wmr = ".wmr";
            }
        }

        /// <summary>The stock plate's data fields written on a nesting's sheet.</summary>
        internal static class ValdevikSolrozoCamCustomFields
        {
            public const string CasConvArt = "_CAS_CONV_ART";
            public const string CasSteel = "_CAS_STEEL";
            public const string MaterialCode = "_MATERIAL_CODE";
            public const string MaterialCodeType = "_MATERIAL_CODE_TYPE";
            public const string OF_FileName = "_OF_FILE_NAME";
            public const string OF_NBultNorma = "_OF_NBULT_NORMA";
            public const string OF_NPaqSolrozo = "_OF_NPAQ_SOLROZO";
            public const string OF_NSerie = "_OF_NSERIE";
            public const string OffcutIndex = "_OFFCUT_INDEX";
            public const string SourceMaterial = "_SOURCE_MATERIAL";
            public const string UtilQty = "_UTIL_QTY";
        }

        /// <summary>The record the nestings of a job are found in.</summary>
        internal static class SolrozoCamModelType
        {
            public const string ProfileAGI = EntityNestingTable;
        }

        /// <summary>The format fields a batch's stock plate is matched by (read by their names).</summary>
        internal enum SolrozoCamAttributeTypeValue
        {
            SolrozoCamNestFormatId,
            SolrozoCamNestMaterialRef
        }

        /// <summary>The nesting format record and its link to a nesting.</summary>
        internal static class NestingFormatTransactScheme
        {
            public const string TableName = "_NESTING_FORMAT";
            public const string NstIDName = "_NST_ID";
        }

        /// <summary>The log texts (empty, as the part's message texts did not come).</summary>
        internal static class Msg
        {
            public const string NestPartNotFound = "";
        }
    }
}
