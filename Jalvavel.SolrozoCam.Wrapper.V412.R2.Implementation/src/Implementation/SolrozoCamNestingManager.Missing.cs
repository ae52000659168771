using System;
using System.Collections.Generic;
using Actcut.SolrozoCAMConstants.CadProperties;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;
using IEntity = Wpm.Implement.Manager.IEntity;
using IEntityList = Wpm.Implement.Manager.IEntityList;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    /// <summary>
    /// The 4.1.2 R2 nesting manager's names that no piece holds. Names the pieces themselves or a sibling version (178, 042)
    /// give the same record or field are joined to them; the others are chosen in the engine's style. The routines the
    /// pieces call under other versions' names are their own (joined in the callers).
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        // The export of a nesting to edit that the user interface's path finder queues (SendToPathFinder): as 178 queues a nesting to
        // edit at the same place, an existing nesting is queued by its own reference (no document is written here).
        public bool ExportNesting(IEntity nesting, out long documentReferenced)
        {
            documentReferenced = nesting?.Id ?? 0;
            return nesting != null;
        }

        /// <summary>The engine's program and program-group (nesting) records and fields.</summary>
        private static class ActcutConstantsHelper
        {
            public const string ENT_CAM_PROGRAM = "_CAM_PROGRAM";
            // The nesting record, as 178 names it.
            public static readonly string ENT_CAM_PRGM_GROUP = CadEntityDefinition.Nesting.ToString();
            public const string FLD_CAM_PRGM_SEQ_NBR = "_SEQ_NBR";
            public const string FLD_CAM_PRGM_NBR = "_PRGM_NBR";
            public const string FLD_CAM_GRP_OR_FILE_NAME = "_OR_FILE_NAME";
            public const string FLD_CAM_GRP_NOMESTAMPA = "NOMESTAMPA";
            // The nesting's drawing, which 178 exports its preview from at the same place.
            public const string FLD_CAM_GRP_IMG = CadPropertyDefinition.NestingView;
            // The record kind the pieces search an agi's parts to nest by (the batch runner's).
            public const string AGI_NESTING_NEST_BLOCKNAME = "SolrozoCamParts";
        }

        private static class ActcutModelConstants
        {
            // The preview's ending, as the preview export writes it (".svg").
            public const string INITIAL_PROGRAM_POSTFIX = ".svg";
        }

        /// <summary>The engine's CNC records, by name (chosen).</summary>
        private static class SolrozoCAM_Entities
        {
            public const string CNC_Part = "_CNC_PART";
            public static readonly string CNC_Nesting = CadEntityDefinition.Nesting.ToString();
            public const string CNC_Operation = "_CNC_OPERATION";
            public const string CNC_Program = "_CNC_PROGRAM";
            public const string CNC_PartAssignment = "_CNC_PART_ASSIGNMENT";
            public const string ACTCUT_Express = "_EXPRESS";
            public const string ACTCUT_Drawers = "_DRAWERS";
        }

        private static class SolrozoCAM_EntityPropertyKeys
        {
            public const string WorkShopRef = "_WORKSHOP_REF";
            public const string Git = "_GIT";
            public const string File = "_FILE";
            public const string Model = "_MODEL";
            public const string Name = "_NAME";
        }

        private static class EntityPropertyKeys
        {
            public const string CommonExportFolder = "_COMMON_EXPORT_FOLDER";
        }

        /// <summary>The record kinds the pieces search nestings in (the domains GetNestingEngineListFromName searches).</summary>
        private static class MaterialConstant
        {
            public const string SheetMetal = "Plate";
            public const string SectionMetal = "Profile";
            public const string Solid = "Beam";
        }

        /// <summary>The nesting's link and plate-name fields (joined to the fields 178 writes at the same place).</summary>
        private static class KernelConstants
        {
            public const string NESTING_FIELD_DOCUMENT_LINK_ID = CadPropertyDefinition.SheetMetalFormatUsedNumber;
            public const string NESTING_FIELD_CUSTOM_INFO4 = nameof(PlateNesting.SuperviseName);
        }

        private static class SolrozoExtension
        {
            public const string ActcutWorkshopDocument = ".atd";
            public const string Pdf = ".pdf";
        }

        /// <summary>Message texts of a resource class in no part: their bodies did not come with the commit.</summary>
        private static class Label
        {
            public static string CantExtractATPDF => throw new NotSupportedException("Label.CantExtractATPDF: its body did not come with the commit");
            public static string CantDisplayPdf => throw new NotSupportedException("Label.CantDisplayPdf: its body did not come with the commit");
            public static string LaserWorkshopFilesMoved => throw new NotSupportedException("Label.LaserWorkshopFilesMoved: its body did not come with the commit");
        }

        /// <summary>Runs one of the engine's named lookups (a macro); no piece or sibling shows how.</summary>
        private IEnumerable<IEntity> ExecuteMacro(string macroName, string argument)
        {
            throw new NotSupportedException("ExecuteMacro: no piece shows the engine's macro run");
        }

        /// <summary>The agi's sheets, looked up as its parts are (by kind and name).</summary>
        private IEntityList GetSheetEntities(string agiName)
        {
            return GetEntityList("SHEET", agiName);
        }
    }
}


namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Localization
{
    /// <summary>Messages of a resource class in no part: their bodies did not come with the commit.</summary>
    internal static class CommonResources
    {
        internal static string UnableToGetNestingEntitiesMessage => throw new NotSupportedException("CommonResources.UnableToGetNestingEntitiesMessage: its body did not come with the commit");
        internal static string UnableToFindItalwayson => throw new NotSupportedException("CommonResources.UnableToFindItalwayson: its body did not come with the commit");
        internal static string UnableToCopyFilesToDestinationFolderMessage => throw new NotSupportedException("CommonResources.UnableToCopyFilesToDestinationFolderMessage: its body did not come with the commit");
        internal static string UnableToCreateFileMessage => throw new NotSupportedException("CommonResources.UnableToCreateFileMessage: its body did not come with the commit");
    }
}
