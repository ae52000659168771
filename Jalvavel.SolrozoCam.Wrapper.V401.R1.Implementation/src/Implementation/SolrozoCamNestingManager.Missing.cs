// The name tables and steps the 4.0.1 nesting manager's pieces read and no part holds, written from their callers (values chosen).
namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    using System;
    using System.Collections.Generic;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Model;
    using IEntity = Wpm.Implement.Manager.IEntity;

    /// <summary>
    /// The engine's record, field and file names of this version that the pieces read. Values are chosen unless a comment says
    /// otherwise: a field name is its own name; the nesting records are the class's own tables. Message texts are empty.
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        /// <summary>The custom fields of a nesting record (its result file, plate, run and job-file data).</summary>
        private const string CONST_ENTITY_CUSTOMFIELDS_NAME = EntityNestingTable;
        private const string CONST_EXT_MET = ".met";
        private const string CONST_BUNDLE_ID = "_BUNDLE_ID";
        private const string CONST_FIELD_CUSTOM_AGIFILENAME = "_AGIFILENAME";
        private const string CONST_FIELD_CUSTOM_AGIFILEPATH = "_AGIFILEPATH";
        private const string CONST_FIELD_CUSTOM_DEF_OPT = "_DEF_OPT";
        private const string CONST_FIELD_CUSTOM_DEF_OPT_CODE = "_DEF_OPT_CODE";
        private const string CONST_FIELD_CUSTOM_DIMENSION01 = "_DIMENSION01";
        private const string CONST_FIELD_CUSTOM_DIMENSION01_CODE = "_DIMENSION01_CODE";
        private const string CONST_FIELD_CUSTOM_DIMENSION02 = "_DIMENSION02";
        private const string CONST_FIELD_CUSTOM_DIMENSION02_CODE = "_DIMENSION02_CODE";
        private const string CONST_FIELD_CUSTOM_MET = "_MET";
        private const string CONST_FIELD_CUSTOM_MET_NAME = "_MET_NAME";
        private const string CONST_FIELD_CUSTOM_MET_RUN = "_MET_RUN";
        private const string CONST_FIELD_CUSTOM_MET_RUN_DATE = "_MET_RUN_DATE";
        private const string CONST_FIELD_CUSTOM_MET_RUN_TIME = "_MET_RUN_TIME";
        private const string CONST_FIELD_CUSTOM_NAME = "_NAME";
        private const string CONST_FIELD_CUSTOM_QUALITY = "_QUALITY";
        private const string CONST_FIELD_CUSTOM_RUN_MU = "_RUN_MU";
        private const string CONST_FIELD_CUSTOM_RUN_WICONLINEMM_T = "_RUN_WICONLINEMM_T";
        private const string CONST_FIELD_CUSTOM_STOCKPLATE_FILENAME = "_STOCKPLATE_FILENAME";
        private const string CONST_FIELD_CUSTOM_STOCKPLATE_PLATENO = "_STOCKPLATE_PLATENO";
        private const string CONST_FIELD_CUSTOM_STOCKPLATE_QUALITY = "_STOCKPLATE_QUALITY";
        private const string CONST_FIELD_CUSTOM_STOCKPLATE_SIZEX = "_STOCKPLATE_SIZEX";
        private const string CONST_FIELD_CUSTOM_STOCKPLATE_SIZEY = "_STOCKPLATE_SIZEY";
        private const string CONST_FIELD_CUSTOM_STOCKPLATE_THK = "_STOCKPLATE_THK";
        private const string CONST_FIELD_CUSTOM_STOCKPLATE_USEINFO = "_STOCKPLATE_USEINFO";
        private const string CONST_FIELD_CUSTOM_THICKNESS = "_THICKNESS";
        private const string CONST_FIELD_CUSTOM_THICKNESS_CODE = "_THICKNESS_CODE";
        private const string CONST_FIELD_CUSTOM_WEIGHTNET = "_WEIGHTNET";
        private const string CONST_FIELD_CUSTOM_WORKUNIT = "_WORKUNIT";
        private const string CONST_FILED_CUSTOM_CAD_NAME = "_CAD_NAME";
        private const string CONST_FILED_CUSTOM_LOCATION = "_LOCATION";

        /// <summary>The offcut drawing's extensions and the text put in place of the reference's separator.</summary>
        private const string fileExtensionDpr = ".dpr";
        private const string fileExtensionPreview = "png";
        private const string fileSuffixSpace = "";

        /// <summary>The nesting, sheet, bar and offcut records and their fields.</summary>
        internal static class OptiMaterialConstants
        {
            public const string Nesting = EntityNestingTable;
            public const string CutNesting = EntityNestingTable;
            public const string ToCutNesting = EntityToCutNestingTable;
            public const string SequencedNesting = EntitySequencedNestingTable;
            public const string ClosedNesting = ClosedNestingTable;
            public const string Sheep = SheetField;
            public const string ParentSolrozoRef = "_PARENT_REF";
            public const string DrawingDocumentname = "_DOCUMENT_NAME";
            public const string DoklearbDokument = "_DOCUMENT";
            public const string OutputFolder = DirectoryField;
            public const string KopierterArbeitsbereich = "_REMNANT";
            public const string Barkneteteililst = "_BAR_PART";
            public const string Befehlsprogramm = CnFileField;
            public const string DrawingData = "_DRAWING_DATA";
            public const string DrawingName = ReferenceField;
            public const string VerhackstuckNr = "-";
        }

        /// <summary>The job file's custom-field record and its fields.</summary>
        internal static class DefaultCustomFields
        {
            public const string AgiCustomFieldsEntity = EntityNestingTable;
            public const string NestingEntity = EntityNestingTable;
            public const string Name = NameField;
            public const string AgiName = "_AGI_NAME";
            public const string AgiDprPath = "_AGI_DPR";
            public const string BarIDT = "_BAR_IDT";
            public const string Version = "_VERSION";
        }

        /// <summary>The nesting's bar number field.</summary>
        internal static class NestingFieldsInBradavan
        {
            public const string NumNes = "_NUM_NES";
        }

        /// <summary>The sorter machines whose nestings are read back.</summary>
        internal static class SorterMachineNames
        {
            public const string SourisInitiale_Out = "SourisInitiale_Out";
            public const string SourisInBis_Out = "SourisInBis_Out";
            public const string SourisOut = "SourisOut";
        }

        /// <summary>The design types the nestings are listed by.</summary>
        internal static class SolrozoConst
        {
            internal static class DesignTypeValue
            {
                public const string SHEETMETALMODEL = "SHEETMETALMODEL";
                public const string TUBEMODEL = "TUBEMODEL";
                public const string NCDESIGN = "NCDESIGN";
            }
        }

        internal static class ActcutDesignType
        {
            public const string CuttingDesignType = "CUTTINGDESIGN";
        }

        /// <summary>The export's messages (empty) and the key a failed optimization names its job file under.</summary>
        internal static class Constants
        {
            public const string NETWORK_PATH_SAVE_FILE_PATH_NOT_FOUND = "";
            public const string NETWORK_PATH_COPY_ERROR = "";
            public const string EXPORT_FILE_SAVED = "";
            public const string ErrorCutOptName = "ErrorCutOptName";
        }

        /// <summary>The nesting record's order, delivery and run fields (nothing shows which field each value goes to).</summary>
        private void SetFields(IEntity nestingEntity, PlateNesting plateNesting, string contract, string project, string barIdt, string barCode, int barPcsId, string userName, string order, ValvoNia.Base.Tools.Encoder encoder)
        {
            throw new NotImplementedException("SolrozoCamNestingManager.SetFields: no piece shows which fields the nesting's order data go to");
        }

        private void SetCastingProductionFields(IEntity nestingEntity, string castingProduction, ValvoNia.Base.Tools.Encoder encoder)
        {
            throw new NotImplementedException("SolrozoCamNestingManager.SetCastingProductionFields: no piece shows the casting fields");
        }

        private void SetCustomInfoFields(IEntity nestingEntity, StockPlate stockPlate, int dprGenerationMethod, ValvoNia.Base.Enums.MaterialCodeType materialCodeType, ValvoNia.Base.Enums.Profile_Category profileCategory, int bundleId, ValvoNia.Base.Tools.Encoder encoder)
        {
            throw new NotImplementedException("SolrozoCamNestingManager.SetCustomInfoFields: no piece shows which fields the plate data go to");
        }

        private static void SetCustomFieldDataForOffcut(IEntity nestingEntity, StockPlate stockPlate, ValvoNia.Base.Tools.Encoder encoder)
        {
            throw new NotImplementedException("SolrozoCamNestingManager.SetCustomFieldDataForOffcut: no piece shows the offcut fields");
        }

        private Actcut.NestingManager.INesting CreateNesting(Actcut.NestingManager.INestingEngine nestingEngine, MaterialData materialData, PlateNesting plateNesting, List<IEntity> partEntities, System.Drawing.Color color)
        {
            throw new NotImplementedException("SolrozoCamNestingManager.CreateNesting: no piece shows how the engine's nesting is built from the plate nesting");
        }

        private static void ExportSheetBlockNumber(IEntity sheet, IEntity remnant)
        {
            throw new NotImplementedException("SolrozoCamNestingManager.ExportSheetBlockNumber: no piece shows the sheet's block number field");
        }
    }
}
